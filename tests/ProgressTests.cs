/*
 * Checks saved progress through EasySaveLoad, SaveInfo and RespawnManagerScript in a built level.
 * It covers the scene and checkpoint written at the level end, what the end apartment wipes and
 * keeps, and what DeleteGameData removes for each flag. It also checks that a new EasySaveLoad
 * reads stored values back at Awake, and where a respawn puts Nyah and the firefly.
 */
using UnityEngine;
using Xunit;

public class ProgressTests : SceneTest
{
    readonly Level _level;

    public ProgressTests()
    {
        _level = Level.Build();
    }

    [Fact]
    public void ReachingTheCityEndSavesTheDesertWithCheckpointZeroOnce()
    {
        Input.SetAxis("Horizontal_1", 1);
        // Four seconds of running must reach the scene end, saving TheDesert with a zero
        // checkpoint. After that key is deleted, crossing the end again back and forth must not
        // write it a second time.
        EngineHost.StepSeconds(4);

        Assert.Equal("TheDesert", PlayerPrefs.GetString("SavedScene"));
        Assert.True(PlayerPrefs.HasKey("_lastCheckPointX"));
        Assert.Equal(Vector3.zero, SaveInfo.Instance.LastCheckpoint());

        PlayerPrefs.DeleteKey("SavedScene");
        Input.SetAxis("Horizontal_1", -1);
        EngineHost.StepSeconds(2);
        Input.SetAxis("Horizontal_1", 1);
        EngineHost.StepSeconds(2);
        Assert.False(PlayerPrefs.HasKey("SavedScene"));
    }

    [Fact]
    public void TheEndApartmentDeletesProgressKeepsEndStatsAndStopsNyah()
    {
        _level._sceneEnd._scene = SceneEnd.Scene.endApartment;
        PlayerPrefs.SetFloat("Volume", 0.5f);
        EngineHost.Step();
        // Air times of 3 then 2 leave 3 as the longest, and one spirit is awakened. When she
        // reaches the endApartment end, only the EndGame_ keys keep these stats, the progress keys
        // are gone, Volume stays 0.5 and she can no longer move.
        EasySaveLoad.Instance.SaveSceneAndCheckpoint("TheCity", new Vector3(1, 2, 3));
        EasySaveLoad.Instance.CheckAirTime(3);
        EasySaveLoad.Instance.CheckAirTime(2);
        EasySaveLoad.Instance.SpiritAwakened();
        _level._nyah.transform.position = _level._sceneEnd.transform.position;
        EngineHost.Step(2);

        Assert.False(PlayerPrefs.HasKey("SavedScene") || PlayerPrefs.HasKey("_lastCheckPointX") || PlayerPrefs.HasKey("LongestAirTime"));
        Assert.Equal(3, PlayerPrefs.GetInt("EndGame_LongestAirTime"));
        Assert.Equal(1, PlayerPrefs.GetInt("EndGame_SpiritsAwakened"));
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("Volume"));
        Assert.False(_level._nyah._canMove);
    }

    [Fact]
    public void DeleteGameDataWipesTheSettingsOrEverything()
    {
        EngineHost.Step();
        EasySaveLoad _save = EasySaveLoad.Instance;
        _save.SaveVsyncCount(0);
        _save.SaveScreenResolution(2);
        _save.SaveSceneAndCheckpoint("TheCity", Vector3.one);
        // The flags (false, true, false) are expected to reset screen resolution to 0 and remove
        // VSyncCount while keeping the saved scene. The flags (true, false, false) then remove the
        // scene.
        _save.DeleteGameData(false, true, false);
        Assert.Equal(0, _save.GetSavedScreenResolution());
        Assert.False(PlayerPrefs.HasKey("VSyncCount"));
        Assert.Equal("TheCity", PlayerPrefs.GetString("SavedScene"));

        _save.DeleteGameData(true, false, false);
        Assert.False(PlayerPrefs.HasKey("SavedScene"));
    }

    [Fact]
    public void TheNextSceneReadsTheSavedSettingsAndStatsBackAtAwake()
    {
        EngineHost.Step();
        EasySaveLoad.Instance.SaveVsyncCount(0);
        EasySaveLoad.Instance.SaveWindowedMode(true);
        EasySaveLoad.Instance.SpiritAwakened();
        // The first instance is destroyed and a step runs before the new one is made. That lets
        // the new EasySaveLoad become Instance and read back vsync 0, windowed mode and one
        // awakened spirit.
        Object.Destroy(EasySaveLoad.Instance.gameObject);
        EngineHost.Step();
        EasySaveLoad _next = Make<EasySaveLoad>("NextScene", Vector3.zero);

        Assert.Same(_next, EasySaveLoad.Instance);
        Assert.Equal(0, _next._vSyncCount);
        Assert.True(_next._windowedMode);
        Assert.Equal(1, _next._spiritsAwakened);
    }

    [Fact]
    public void RespawnPutsNyahAtTheCheckpointAndTheFireflyByHer()
    {
        int _raised = 0;
        System.Action _count = () => _raised++;
        RespawnManagerScript.NyahRespawned += _count;
        EngineHost.Step();
        SaveInfo.Instance.SaveCheckpoint(new Vector3(30, 3.7f, 0));
        _level._nyah.GetComponent<Rigidbody>().velocity = new Vector3(9, 9, 0);
        // With the checkpoint at (30, 3.7, 0), Nyah is placed there with zero velocity and the
        // firefly 5 units above at (30, 8.7, 0), and NyahRespawned fires once.
        RespawnManagerScript.Instance.RespawnNyah();

        Assert.Equal(new Vector3(30, 3.7f, 0), _level._nyah.transform.position);
        Assert.Equal(Vector3.zero, _level._nyah.GetComponent<Rigidbody>().velocity);
        Assert.Equal(new Vector3(30, 8.7f, 0), _level._firefly.transform.position);
        Assert.Equal(1, _raised);

        // Hidden positioning deactivates the firefly instead, and this second call raises the
        // count to 2. With _noMoreRespawns set, the third call leaves Nyah at the origin and fires
        // no event.
        RespawnManagerScript.Instance._fireflyRespawnPositioning = RespawnManagerScript.FireflyPositioning.Hidden;
        RespawnManagerScript.Instance.RespawnNyah();
        Assert.False(_level._firefly.gameObject.activeSelf);

        RespawnManagerScript.Instance._noMoreRespawns = true;
        _level._nyah.transform.position = Vector3.zero;
        RespawnManagerScript.Instance.RespawnNyah();
        RespawnManagerScript.NyahRespawned -= _count;
        Assert.Equal(Vector3.zero, _level._nyah.transform.position);
        Assert.Equal(2, _raised);
    }
}
