using UnityEngine;

/// <summary>
/// The looping sound of Nyah sliding on ice.
/// </summary>
public class IceAudio : MonoBehaviour
{
    AudioSource _audioSource;

    private void Awake()
    {
        _audioSource = GetComponent<AudioSource>();
    }

    public void PlayAudio()
    {
        if (!_audioSource.isPlaying)
        {
            _audioSource.Play();
        }
    }

    public void StopAudio()
    {
        _audioSource.Stop();
    }
}
