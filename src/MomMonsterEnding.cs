/*
 * One-shot ending sequence started the first time the player character enters this trigger. It
 * shakes the cloud transform with DOTween and fades the song in. It also runs a timed chain that
 * plays the lamp sound, starts a camera fade that loads another scene, then restores default
 * lighting. The song fade and the fade-out chain are two independent coroutines started in the
 * same frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class MomMonsterEnding : MonoBehaviour
{
    public Transform _clouds;
    public float _cloudShakeDuration;
    public float _cloudShakeStrength;
    public float _cloudShakeRandomness;
    public int _cloudShakeVibrato;

    [Space]
    public float _fadeOutTime = 1;
    [Space]
    public float _levelLoadDelay = 0.2f;
    [Space]
    public AudioSource _song;
    public int _levelToLoad;

    [Space]
    public AudioSource _lampSound;

    /// <summary>
    /// Latched on the first player entry so later entries do nothing; nothing resets it.
    /// </summary>
    bool _triggered;
    [Space]
    public CloudMonsterManager _cloudMonsterManager;

    private void OnTriggerEnter(Collider _col)
    {
        if(_col.gameObject == NyahControl.Instance.gameObject && !_triggered)
        {
            _triggered = true;

            // The shake and the fade-out chain both use _cloudShakeDuration, so the lamp sound
            // plays as the shake ends.
            ShakeClouds();
            StartCoroutine(PlaySong());
            StartCoroutine(FadeOut());
        }
    }

    void ShakeClouds()
    {
        _clouds.DOShakePosition(_cloudShakeDuration, _cloudShakeStrength, _cloudShakeVibrato, _cloudShakeRandomness);
    }

    IEnumerator PlaySong()
    {
        float t = 0;

        // The inspector volume becomes the fade target and playback starts silent; the volume
        // rises linearly over 3 seconds, e.g. half the stored value at t = 1.5, and Mathf.Lerp
        // clamping makes the last frame past 3 land on full volume.
        float _fullVolume = _song.volume;
        _song.volume = 0;
        _song.Play();

        while (t < 3)
        {
            t += Time.deltaTime;
            _song.volume = Mathf.Lerp(0, _fullVolume, t / 3);

            yield return null;
        }
    }

    IEnumerator FadeOut()
    {
        // Timeline from the trigger: shake duration, lamp sound, 0.2 s, fade-and-load begins,
        // another 0.2 s, default lighting.
        yield return new WaitForSeconds(_cloudShakeDuration);

        _lampSound.Play();

        yield return new WaitForSeconds(0.2f);

        CameraFade.Instance.FadeOutAndLoadLevel(_fadeOutTime, _levelToLoad, _levelLoadDelay);

        yield return new WaitForSeconds(0.2f);

        _cloudMonsterManager.DefaultLighting();
    }
}
