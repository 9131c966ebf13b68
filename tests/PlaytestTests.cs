/*
 * Builds a fade image, a main menu and a playtest menu by hand. It then steps time, taps Start and
 * holds UICancel to check when the playtest text shows, how the hold bar fills and resets, and
 * that a full hold reloads scene 0 once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PlaytestTests : SceneTest
{
    [Fact]
    public void AfterTheFadeInStartShowsTheTextAndHoldingCancelRestartsTheDemo()
    {
        CameraFade _fade = Make<Image>("Fade", Vector3.zero).gameObject.AddComponent<CameraFade>();
        _fade._fadeImage = _fade.GetComponent<Image>();
        _fade._fadeInTime = 0.5f;
        Make<MenuManager>("MainMenu", Vector3.zero);
        PlaytestMenu _playtest = Make<PlaytestMenu>("Playtest", Vector3.zero);
        _playtest._playtestText = new GameObject("Text");
        _playtest._playtestText.SetActive(false);
        _playtest._timeBar = new GameObject("Bar").transform;
        EngineHost.Step();
        // This tap comes before the 0.5 s fade-in ends, so the text must stay hidden. After 0.6 s
        // the image is clear and taps toggle the text.
        Tap("Start");
        Assert.False(_playtest._playtestText.activeSelf);

        EngineHost.StepSeconds(0.6f);
        Assert.Equal(0, _fade._fadeImage.color.a);
        Tap("Start");
        Assert.True(_playtest._playtestText.activeSelf);
        EngineHost.StepSeconds(0.3f);
        Tap("Start");
        Assert.False(_playtest._playtestText.activeSelf);

        Tap("Start");
        EngineHost.StepSeconds(0.3f);
        Input.SetButton("UICancel", true);
        EngineHost.StepSeconds(1.5f);
        // After 1.5 s of holding, the bar's x scale is expected between 0.5 and 0.6. Releasing
        // resets it to 0.025, and a 3.1 s hold loads build index 0 once and hides the text.
        Assert.InRange(_playtest._timeBar.localScale.x, 0.5f, 0.6f);
        Input.SetButton("UICancel", false);
        EngineHost.Step();
        Assert.Equal(0.025f, _playtest._timeBar.localScale.x);

        Input.SetButton("UICancel", true);
        EngineHost.StepSeconds(3.1f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.Single(SceneManager._loaded);
        Assert.False(_playtest._playtestText.activeSelf);
    }
}
