/*
 * Tests the options menu on the stub engine. The constructor builds a main menu, a camera
 * AudioSource with click sounds, and an options menu whose buttons are plain UI objects. Each test
 * then calls the menu's handlers or taps inputs and steps engine time. Every UI object gets its
 * own x position, so a test tells which button an underline or marker sits on by comparing world
 * positions. MainButtons checks whether all top-level option buttons share one interactable state,
 * which shows that a screen change locks them and later releases them.
 */
using System;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    readonly OptionsMenu _menu;
    readonly MenuManager _main;
    readonly AudioSource _sounds;
    /// <summary>
    /// Gives each object made by Ui the next x position, starting at 0.
    /// </summary>
    int _placed;

    public MenuTests()
    {
        Level.MakeManagers();
        _main = Make<MenuManager>("MainMenu", Vector3.zero);
        _main._firstButton = Ui("Options", null);
        _sounds = Make<AudioSource>("Camera", Vector3.zero);
        // Three clips are given, but the tests only count one-shots played on this source, not
        // which clip was played.
        _sounds.gameObject.AddComponent<CameraSounds>()._clips = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
        _menu = Ui("OptionsMenu", null).AddComponent<OptionsMenu>();
        _menu._buttonParent = Group("Buttons", "Resume", "Controls", "Settings", "Quit");
        // One button per quality name, so the current-level marker can be matched to a button
        // named like "High".
        _menu._graphicsLevelButtons = Group("Levels", QualitySettings.names);
        _menu._resolutionNumberButtons = Group("Resolutions", "1", "2", "3", "4", "5", "6");
        _menu._volumeBar = Ui("VolumeBar", null);
        // Order matters: Fill must be child 1 of the volume bar, after Back, because the settings
        // test reads GetChild(1) for the fill image.
        Ui("Back", _menu._volumeBar.transform);
        Ui("Fill", _menu._volumeBar.transform).AddComponent<Image>();
        _menu._messageText = Ui("Message", null).AddComponent<TMP_Text>();
        // Every public GameObject field of OptionsMenu still unset gets a fresh UI object named
        // after the field. The underlines and back or quit buttons that the tests compare come
        // from here.
        foreach (FieldInfo _field in typeof(OptionsMenu).GetFields())
        {
            if (_field.FieldType == typeof(GameObject) && _field.GetValue(_menu) == null)
            {
                _field.SetValue(_menu, Ui(_field.Name, null));
            }
        }
        EngineHost.Step();
    }

    /// <summary>
    /// The position is set before SetParent, which keeps world placement, so x stays the creation
    /// order: the fifth object made sits at x = 4 even under a group.
    /// </summary>
    GameObject Ui(string _name, Transform _parent)
    {
        GameObject _ui = new GameObject(_name);
        _ui.transform.position = new Vector3(_placed++, 0, 0);
        _ui.AddComponent<Button>();
        _ui.AddComponent<Animator>();
        _ui.transform.SetParent(_parent);
        return _ui;
    }

    /// <summary>
    /// The group object itself gets no Button and stays at the origin; its children are added in
    /// the order given, which is their GetChild order.
    /// </summary>
    GameObject Group(string _name, params string[] _children)
    {
        GameObject _group = new GameObject(_name);
        foreach (string _child in _children)
        {
            Ui(_child, _group.transform);
        }
        return _group;
    }

    /// <summary>
    /// True when every child of the main button parent has interactable equal to the argument, and
    /// false at the first mismatch; an empty parent gives true.
    /// </summary>
    bool MainButtons(bool _interactable)
    {
        for (int i = 0; i < _menu._buttonParent.transform.childCount; i++)
        {
            if (_menu._buttonParent.transform.GetChild(i).GetComponent<Button>().interactable != _interactable)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Returns the world position of a named direct child; an unknown name makes Find return null,
    /// so reading its position throws a NullReferenceException.
    /// </summary>
    Vector3 Button(GameObject _parent, string _name)
    {
        return _parent.transform.Find(_name).position;
    }

    [Fact]
    public void OptionsOpensFromTheMainMenuAndCancelGivesControlBack()
    {
        _main.OptionsButtonPressed();
        Assert.Equal(MenuManager.Menu.Options, _main._currentMenu);
        EngineHost.StepSeconds(0.3f);
        // After 0.3 s the first option button, Resume, is the selection.
        Assert.Same(_menu._buttonParent.transform.GetChild(0).gameObject, _main._currentSelected);

        // Cancel locks the option buttons at once, but control goes back to the main menu only
        // after the next 0.3 s.
        Tap("UICancel");
        Assert.True(MainButtons(false));
        EngineHost.StepSeconds(0.3f);
        Assert.Equal(MenuManager.Menu.Main, _main._currentMenu);
        Assert.Same(_main._firstButton, _main._currentSelected);
        // The whole test gives exactly one one-shot on this source, so the cancel clicked and the
        // main menu's OptionsButtonPressed played nothing here.
        Assert.Single(_sounds._oneShots);
    }

    [Fact]
    public void EveryScreenChangeDisablesThenReenablesAllMainButtons()
    {
        _menu.Activate();
        EngineHost.StepSeconds(0.3f);
        Assert.True(MainButtons(true));

        _menu.ActivateInputMenu();
        Assert.True(MainButtons(false));
        // The controls screen needs the longer 1.1 s before its back button is selected.
        EngineHost.StepSeconds(1.1f);
        Assert.Same(_menu._controlsMenuBackButton, _main._currentSelected);
        _menu.BackToDefaultMenu();
        EngineHost.StepSeconds(0.5f);
        Assert.True(MainButtons(true));

        _menu.QuitButton();
        Assert.True(MainButtons(false));
        EngineHost.StepSeconds(0.3f);
        Assert.Same(_menu._quitNoButton, _main._currentSelected);
        _menu.QuitNoPressed();
        EngineHost.StepSeconds(0.5f);
        Assert.True(MainButtons(true));

        _menu.QuitYesPressed();
        // Yes on quit loads the Altar scene by name.
        Assert.Equal("Altar", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void EachButtonHandlerPlaysOneClick()
    {
        // Twelve handlers run back to back with no time step, each from whatever screen the
        // previous one left open; every one must add exactly one one-shot.
        Action[] _handlers = { _menu.Resume, _menu.ActivateInputMenu, _menu.ActivateSettingsMenu, _menu.SetVolume,
            _menu.ActivateGraphicsButtons, _menu.ActivateResolutionButtons, _menu.QuitButton, _menu.QuitNoPressed,
            _menu.BackToDefaultMenu, _menu.VsyncOn, _menu.WindowedYes, () => _menu.SetGraphicsLevel("Low") };
        foreach (Action _handler in _handlers)
        {
            int _before = _sounds._oneShots.Count;
            _handler();
            Assert.Equal(_before + 1, _sounds._oneShots.Count);
        }
    }

    [Fact]
    public void SettingsScreenShowsTheSavedSettingsAndSetsTheResolution()
    {
        // Saved state is set before the screen opens: vsync 0, windowed, volume 0.4. Resolution
        // and quality keep the stub defaults, which the asserts expect as button 4 and level 3,
        // "High".
        EasySaveLoad.Instance.SaveVsyncCount(0);
        EasySaveLoad.Instance.SaveWindowedMode(true);
        PlayerPrefs.SetFloat("Volume", 0.4f);
        _menu.ActivateSettingsMenu();
        EngineHost.StepSeconds(0.3f);

        // The fill amount shows the saved volume of 0.4.
        Assert.Equal(0.4f, _menu._volumeBar.transform.GetChild(1).GetComponent<Image>().fillAmount);
        Assert.Equal(_menu._vSyncOffButt.transform.position, _menu._vSyncUnderline.transform.position);
        Assert.Equal(_menu._windowedOnButt.transform.position, _menu._windowedUnderline.transform.position);
        Assert.Equal(Button(_menu._resolutionNumberButtons, "4"), _menu._resNumberUnderline.transform.position);
        Assert.Equal(Button(_menu._graphicsLevelButtons, "High"), _menu._graphicsCurrentSprite.transform.position);

        // Resolution 2 is both saved and applied as 1024 by 576, and the underline follows it to
        // button 2.
        _menu.SetResolution(2);
        Assert.Equal(2, EasySaveLoad.Instance.GetSavedScreenResolution());
        Assert.Equal(1024, Screen.width);
        Assert.Equal(576, Screen.height);
        Assert.Equal(Button(_menu._resolutionNumberButtons, "2"), _menu._resNumberUnderline.transform.position);
    }

    [Fact]
    public void VolumeMovesLiveDownToItsFloorAndIsSavedWhenTheScreenCloses()
    {
        _menu.ActivateSettingsMenu();
        EngineHost.StepSeconds(0.3f);
        _menu.SetVolume();
        Input.SetAxis("UIHorizontal", -1);
        EngineHost.StepSeconds(2);

        // While the axis is held, the volume is applied to AudioListener at once but is not yet
        // written to PlayerPrefs.
        Assert.InRange(_menu._volume, 0.075f - 0.02f, 0.075f);
        Assert.Equal(_menu._volume, AudioListener.volume);
        Assert.False(PlayerPrefs.HasKey("Volume"));

        Input.SetAxis("UIHorizontal", 0);
        // The first cancel only leaves volume editing and saves nothing; the second closes the
        // settings screen, and only then is the volume saved.
        Tap("UICancel");
        EngineHost.StepSeconds(0.2f);
        Assert.False(PlayerPrefs.HasKey("Volume"));
        Tap("UICancel");
        EngineHost.StepSeconds(0.3f);
        Assert.Equal(_menu._volume, EasySaveLoad.Instance.SavedVolume());
    }

    [Fact]
    public void QualityByNameVsyncAndWindowedAreSavedAndVsyncIsReappliedAfterTheGraphicsMenu()
    {
        _menu.ActivateSettingsMenu();
        EngineHost.StepSeconds(0.3f);
        _menu.VsyncOff();
        Assert.Equal(0, QualitySettings.vSyncCount);
        _menu.ActivateGraphicsButtons();
        // An unknown quality name leaves the level at 3, its starting value.
        _menu.SetGraphicsLevel("Nope");
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        _menu.SetGraphicsLevel("Ultra");
        Assert.Equal(5, QualitySettings.GetQualityLevel());
        Assert.Equal("Graphics quality set to Ultra", _menu._messageText.text);
        // Setting a level applies that level's own vsync (1 for Ultra); leaving the graphics menu
        // puts back the chosen vsync of 0.
        Assert.Equal(1, QualitySettings.vSyncCount);
        Tap("UICancel");
        EngineHost.StepSeconds(0.2f);
        Assert.Equal(0, QualitySettings.vSyncCount);

        _menu.VsyncOn();
        Assert.Equal(1, QualitySettings.vSyncCount);
        Assert.Equal(1, PlayerPrefs.GetInt("VSyncCount"));
        _menu.WindowedYes();
        Assert.False(Screen.fullScreen);
        // The windowed choice is checked both in EasySaveLoad and in PlayerPrefs, where WindowedNo
        // stores 0.
        Assert.True(EasySaveLoad.Instance._windowedMode);
        _menu.WindowedNo();
        Assert.True(Screen.fullScreen);
        Assert.Equal(0, PlayerPrefs.GetInt("WindowedMode"));
    }

    [Fact]
    public void BonusLevelEndRetriesTheSceneOrGoesToTheAltar()
    {
        // Loading Bonus1 first makes it the active scene, so BonusRetry's load is the second
        // record and repeats that name.
        SceneManager.LoadScene("Bonus1");
        _menu.BonusRetry();
        Assert.Equal(2, SceneManager._loaded.Count);
        Assert.Equal("Bonus1", SceneManager._loaded[1].name);

        // GoToMainMenu ends in the Altar scene.
        _menu.GoToMainMenu();
        Assert.Equal("Altar", SceneManager.GetActiveScene().name);
    }
}
