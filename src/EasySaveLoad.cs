/*
 * Wraps PlayerPrefs for one shared instance. Awake loads vsync, windowed mode, longest air time
 * and spirits awakened into fields, and each Save method updates a field and its key together.
 * Screen resolution and volume live only in PlayerPrefs and are read on demand, while the
 * checkpoint is handed to SaveInfo. DeleteGameData clears all keys, the settings keys, the
 * progress keys or any mix, and leaves the in-memory fields as they were.
 */
using UnityEngine;

/// <summary>
/// Keeps the settings, the progress and the run's stats in PlayerPrefs, read back in Awake.
/// </summary>
public class EasySaveLoad : MonoBehaviour
{
    private static EasySaveLoad _instance;

    public int _vSyncCount;
    public bool _windowedMode;
    public int _longestAirTime;
    public int _spiritsAwakened;

    public static EasySaveLoad Instance
    {
        get
        {
            return _instance;
        }
    }

    private void Awake()
    {
        //singleton pattern
        if (_instance != null && _instance != this)
        {
            Destroy(this.gameObject);
        }
        else
        {
            _instance = this;
        }

        // With nothing saved yet, the current quality vsync count becomes the value.
        _vSyncCount = PlayerPrefs.GetInt("VSyncCount", QualitySettings.vSyncCount);
        // Stored as 1 or 0; with nothing saved, fullscreen gives 0 and so windowed is false.
        _windowedMode = PlayerPrefs.GetInt("WindowedMode", Screen.fullScreen ? 0 : 1) == 1;
        // Missing stat keys read as 0.
        _longestAirTime = PlayerPrefs.GetInt("LongestAirTime");
        _spiritsAwakened = PlayerPrefs.GetInt("SpiritsAwakened");
    }

    public void SaveVsyncCount(int _count)
    {
        _vSyncCount = _count;
        PlayerPrefs.SetInt("VSyncCount", _count);
    }

    public void SaveWindowedMode(bool _windowed)
    {
        _windowedMode = _windowed;
        PlayerPrefs.SetInt("WindowedMode", _windowed ? 1 : 0);
    }

    //a quality level or screen change can alter vsync, so the saved count is applied again
    public void CheckVsync()
    {
        QualitySettings.vSyncCount = _vSyncCount;
    }

    public void SaveScreenResolution(int _resolutionId)
    {
        PlayerPrefs.SetInt("ScreenResolution", _resolutionId);
    }

    public int GetSavedScreenResolution()
    {
        return PlayerPrefs.GetInt("ScreenResolution", 0);
    }

    public void SaveVolume()
    {
        PlayerPrefs.SetFloat("Volume", OptionsMenu.Instance._volume);
    }

    public float SavedVolume()
    {
        return PlayerPrefs.GetFloat("Volume", 1);
    }

    public void SaveSceneAndCheckpoint(string _sceneName, Vector3 _checkpoint)
    {
        PlayerPrefs.SetString("SavedScene", _sceneName);
        SaveInfo.Instance.SaveCheckpoint(_checkpoint);
    }

    public void CheckAirTime(int _seconds)
    {
        // Only a strictly longer time is kept and written, so 5 after a record of 5 changes
        // nothing.
        if (_seconds > _longestAirTime)
        {
            _longestAirTime = _seconds;
            PlayerPrefs.SetInt("LongestAirTime", _seconds);
        }
    }

    public void SpiritAwakened()
    {
        _spiritsAwakened++;
        PlayerPrefs.SetInt("SpiritsAwakened", _spiritsAwakened);
    }

    public void DeleteGameData(bool _all, bool _settings, bool _progress)
    {
        if (_all)
        {
            // DeleteAll already clears every key, end game stats included, so the other flags then
            // add nothing.
            PlayerPrefs.DeleteAll();
        }

        if (_settings)
        {
            DeleteKeys("VSyncCount", "WindowedMode", "ScreenResolution", "Volume");
        }

        //the stats stay in memory so they can still be saved as end game stats
        if (_progress)
        {
            DeleteKeys("SavedScene", "_lastCheckPointX", "_lastCheckPointY", "_lastCheckPointZ", "LongestAirTime", "SpiritsAwakened");
        }
    }

    void DeleteKeys(params string[] _keys)
    {
        foreach (string _key in _keys)
        {
            PlayerPrefs.DeleteKey(_key);
        }
    }

    /// <summary>
    /// The EndGame_ keys are not in the progress list, so they survive a progress deletion.
    /// </summary>
    public void SaveEndGameStats()
    {
        PlayerPrefs.SetInt("EndGame_LongestAirTime", _longestAirTime);
        PlayerPrefs.SetInt("EndGame_SpiritsAwakened", _spiritsAwakened);
    }
}
