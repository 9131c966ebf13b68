/*
 * Shows an overlay on the main menu when Start is released after the camera fade-in has finished.
 * While the overlay is up, holding UICancel for 3 seconds reloads scene 0, and releasing Start
 * closes it. Start subscribes to the static CameraFade.FadeInComplete event and OnDestroy
 * unsubscribes, so the event stops calling this component once it is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Rewired;

public class PlaytestMenu : MonoBehaviour
{
    public GameObject _playtestText;
    public Transform _timeBar;

    Player _rewirePlayer;

    bool _textActive;
    bool _fadeInComplete;

    private void Start()
    {
        _rewirePlayer = ReInput.players.GetPlayer("Player1");
        CameraFade.FadeInComplete += FadeInComplete;
    }

    private void Update()
    {
        //put in fade in complete bool to stop the early trigger of this
        if(_rewirePlayer.GetButtonUp("Start") && !_textActive && _fadeInComplete && MenuManager.Instance._currentMenu == MenuManager.Menu.Main)
        {
            StartCoroutine(ActivateText());
        }
    }

    void FadeInComplete()
    {
        _fadeInComplete = true;
    }

    private void OnDestroy()
    {
        CameraFade.FadeInComplete -= FadeInComplete;
    }

    IEnumerator ActivateText()
    {
        _playtestText.SetActive(true);
        _textActive = true;

        yield return new WaitForSeconds(0.25f);

        float t = 0;

        while (_textActive)
        {
            if(_rewirePlayer.GetButton("UICancel"))
            {
                t += Time.deltaTime;

                // The bar width grows with hold time, e.g. after 1.5 s it is 0.025 + (1.06 -
                // 0.025) x 0.5, about 0.54; releasing UICancel resets both the timer and the bar.
                float _newTimeScale = Mathf.Lerp(0.025f, 1.06f, t / 3);
                _timeBar.localScale = new Vector3(_newTimeScale, 1.66f, 1);

                //restart demo
                if(t > 3)
                {
                    t = 0;

                    SceneManager.LoadScene(0);
                    Debug.Log("restarting demo");

                    break;
                }
            }

            if(_rewirePlayer.GetButtonUp("Start"))
            {
                _textActive = false;
                break;
            }

            if(_rewirePlayer.GetButtonUp("UICancel"))
            {
                t = 0;
                _timeBar.localScale = new Vector3(0.025f, 1.66f, 1);
            }

            yield return null;
        }

        // Runs after either break, so the overlay is hidden and the bar reset whether it was
        // closed or a reload was requested.
        _playtestText.SetActive(false);
        _timeBar.localScale = new Vector3(0.025f, 1.66f, 1);
    }
}
