/*
 * Keeps one shared instance and drives the alpha of a full-screen image with coroutines. Start
 * fades the image from opaque to clear over _fadeInTime and then raises FadeInComplete.
 * FadeOutAndLoadLevel fades it back to opaque, waits _delay seconds and loads the scene by build
 * index. Both paths run the same Fade loop, which changes only the alpha and keeps the image's
 * colour.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Fades a full screen image in when the scene starts, and out before another level loads.
/// </summary>
public class CameraFade : MonoBehaviour
{
    private static CameraFade _instance;

    public Image _fadeImage;
    public float _fadeInTime = 1;

    public static event Action FadeInComplete;

    public static CameraFade Instance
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
            // A duplicate removes its whole GameObject, not just this component.
            Destroy(this.gameObject);
        }
        else
        {
            _instance = this;
        }
    }

    void Start()
    {
        StartCoroutine(FadeIn());
    }

    IEnumerator FadeIn()
    {
        yield return StartCoroutine(Fade(1, 0, _fadeInTime));

        if (FadeInComplete != null)
        {
            FadeInComplete();
        }
    }

    public void FadeOutAndLoadLevel(float _fadeTime, int _level, float _delay)
    {
        StartCoroutine(FadeOutAndLoad(_fadeTime, _level, _delay));
    }

    IEnumerator FadeOutAndLoad(float _fadeTime, int _level, float _delay)
    {
        yield return StartCoroutine(Fade(0, 1, _fadeTime));
        yield return new WaitForSeconds(_delay);

        SceneManager.LoadScene(_level);
    }

    IEnumerator Fade(float _from, float _to, float _time)
    {
        float t = 0;
        Color _color = _fadeImage.color;

        while (t < _time)
        {
            t += Time.deltaTime;
            _color.a = Mathf.Lerp(_from, _to, t / _time);
            _fadeImage.color = _color;

            yield return null;
        }

        // Ends at exactly _to, which also covers a _time of zero, where the loop never runs.
        _color.a = _to;
        _fadeImage.color = _color;
    }
}
