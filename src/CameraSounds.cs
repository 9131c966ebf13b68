/*
 * Keeps one shared instance with its AudioSource cached in Awake. PlayAudio plays the clip at
 * _index in _clips as a one-shot at the given volume, with the pitch either fixed at 1 or picked
 * between 0.9 and 1.1.
 */
using UnityEngine;

/// <summary>
/// Plays the menu's sounds from the camera.
/// </summary>
public class CameraSounds : MonoBehaviour
{
    private static CameraSounds _instance;

    public AudioClip[] _clips;

    AudioSource _audioSource;

    public static CameraSounds Instance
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

        _audioSource = GetComponent<AudioSource>();
    }

    public void PlayAudio(int _index, float _volume, bool _randomPitch)
    {
        _audioSource.pitch = _randomPitch ? Random.Range(0.9f, 1.1f) : 1;
        _audioSource.PlayOneShot(_clips[_index], _volume);
    }
}
