using DG.Tweening;
using Rewired;
using TMPro;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Singleton options menu that runs one coroutine per screen; _activeMenu says which screen's loop
/// is still running, and a loop ends as soon as anything sets the state to a different value.
/// </summary>
public class OptionsMenu : MonoBehaviour {

    //Static instance
    private static OptionsMenu _instance;
    public static OptionsMenu Instance { get { return _instance; } }

    /// <summary>
    /// Keep track of the currently active menu
    /// </summary>
    enum ActiveState { Default, ControlsMenu, SettingsMenu, Inactive, QuitSubMenu }
    /// <summary>
    /// Default, ControlsMenu, SettingsMenu and QuitSubMenu each keep their coroutine's while loop
    /// alive. Inactive ends the Default loop without starting another one.
    /// </summary>
    ActiveState _activeMenu;

    //Rewired player= the player
    private Player _rewiredPlayer;
    /// <summary>
    /// The graphics-level and resolution containers are walked by child index, and each child's
    /// name is matched by SetCurrentGraphicsLevelButton and SetResolutionUnderline.
    /// </summary>
    public GameObject _buttonParent, _graphicsButton, _graphicsLevelButtons, _resolutionButton, _resolutionNumberButtons, _graphicsCurrentSprite,
        _resNumberUnderline, _controlsMenuBackButton, _volumeButton, _volumeBar, _quitNoButton, _vSyncButton, _vSyncOffButt, _vSyncOnButt, _vSyncUnderline,
        _windowedButt, _windowedOnButt, _windowedOffButt, _windowedUnderline;
    public TMP_Text _messageText;
    /// <summary>
    /// True while a settings sub-menu (volume, graphics, resolution, vsync, windowed) has input. It
    /// stops Start/Cancel from also closing the whole settings screen in the same press.
    /// </summary>
    bool _settingsSubMenuActive;
    CameraSounds _cameraSounds;
    [Space]
    public float _volume;
    /// <summary>
    /// Cached at Start from Screen.fullScreen. Every resolution change passes the inverse of this
    /// as its fullscreen flag.
    /// </summary>
    private bool _windowedMode;


    

    /// <summary>
    /// Determine the singleton instance. And get rewired player.
    /// </summary>
    void Awake () {
        //Singleton stuff
        if (_instance != null && _instance != this)
        {
            // Only the GameObject is destroyed, so the rest of Awake still runs on the duplicate
            // for this frame.
            Destroy(this.gameObject);
        }
        else
        {
            _instance = this;
        }

        // Menu input always comes from the first Rewired player, index 0.
        _rewiredPlayer = ReInput.players.GetPlayer(0);
    }

    /// <summary>
    /// Get the camera sounds and the current windowed mode.
    /// </summary>
    void Start() {
        _cameraSounds = CameraSounds.Instance;
        // Taken from the live screen state, not from the saved windowed setting, so the two can
        // disagree until WindowedYes or WindowedNo runs.
        _windowedMode = !Screen.fullScreen;
    }

    /// <summary>
    /// Called by Main Menu when button is pressed.
    /// Starts the Default Active coroutine.
    /// </summary>
    public void Activate() {
        StartCoroutine(DefaultActive(true));
    }

    /// <summary>
    /// Menu is active, can navigate options using UI buttons. Can press Start or Cancel
    /// to deactivate the menu.
    /// </summary>
    IEnumerator DefaultActive(bool _easeInAnimation) {
        _activeMenu = ActiveState.Default;

        //If we need to, do the Ease In animation
        if (_easeInAnimation) {
            GetComponent<Animator>().SetTrigger("EaseIn");
        }

        //Delay enabling buttons because of Ease In animation
        yield return new WaitForSeconds(0.2f);
        SetDefaultButtonsInteractable(true);
        // Waiting a frame lets the buttons come back to Normal before the resume button is
        // selected.
        yield return new WaitForEndOfFrame();

        SetResumeButtonHighlighted();

        // Exits when any other screen's coroutine, Resume or DeActivate changes _activeMenu.
        while (_activeMenu == ActiveState.Default) {
            if (_rewiredPlayer.GetButtonUp("Start") || _rewiredPlayer.GetButtonUp("UICancel")) {
                // DeActivate sets the state to Inactive immediately, so this loop ends on its next
                // pass rather than firing twice.
                StartCoroutine(DeActivate());
                _cameraSounds.PlayAudio(2, 0.5f, false);
            }

            yield return null;
        }
    }

    /// <summary>
    /// Just does the de activate animation then returns control to 
    /// Main Menu by calling MenuManager's OptionsMenuDeactivated().
    /// </summary>
    IEnumerator DeActivate() {
        // Setting Inactive first ends the DefaultActive loop, even when this is called from the
        // Resume button.
        _activeMenu = ActiveState.Inactive;
        SetDefaultButtonsInteractable(false);
        GetComponent<Animator>().SetTrigger("EaseOut");

        //Delay returning control to Main Menu
        yield return new WaitForSeconds(0.2f);
        MenuManager.Instance.OptionsMenuDeactivated();
    }

    /// <summary>
    /// Called when Resume button is pressed. Starts the DeActivate coroutine.
    /// </summary>
    public void Resume() {
        StartCoroutine(DeActivate());
        _cameraSounds.PlayAudio(0, 0.5f, false);
    }

    /// <summary>
    /// Called when Controls button is pressed. Starts up the Controls Menu Active coroutine.
    /// </summary>
    public void ActivateInputMenu() {
        StartCoroutine(ControlsMenuActive());
        _cameraSounds.PlayAudio(0, 0.5f, false);
    }

    /// <summary>
    /// Called when Settings button is pressed. Starts up the Settings Menu Active coroutine.
    /// </summary>
    public void ActivateSettingsMenu() {
        StartCoroutine(SettingsMenuActive());
        _cameraSounds.PlayAudio(0, 0.5f, false);
    }

    /// <summary>
    /// Called when Back button next to Controls sub menu is pressed.
    /// Ends the Controls Menu active coroutine.
    /// </summary>
    public void BackToDefaultMenu() {
        // Ends whichever screen loop is currently running, and that loop then starts DefaultActive
        // itself. Here it is used for the Controls screen.
        _activeMenu = ActiveState.Default;
        _cameraSounds.PlayAudio(2, 0.5f, false);
    }

    /// <summary>
    /// Starts the set volume active coroutine.
    /// </summary>
    public void SetVolume() {
        StartCoroutine(SetVolumeActive());
        _cameraSounds.PlayAudio(0, 0.5f, false);
    }

    /// <summary>
    /// Starts the graphics buttons active coroutine.
    /// </summary>
    public void ActivateGraphicsButtons() {
        StartCoroutine(GraphicsButtonsActive());
        _cameraSounds.PlayAudio(0, 0.5f, false);
    }

    /// <summary>
    /// Starts the resolution buttons active coroutine.
    /// </summary>
    public void ActivateResolutionButtons() {
        StartCoroutine(ResolutionButtonsActive());
        _cameraSounds.PlayAudio(0, 0.5f, false);
    }

    public void ActivateVsyncButtons() {
        StartCoroutine(VsyncActive());
    }

    public void ActivateWindowedButtons() {
        StartCoroutine(WindowedActive());
    }

    /// <summary>
    /// In the controls menu. Can press back button to bring back up the main default menu.
    /// </summary>
    IEnumerator ControlsMenuActive() {
        _activeMenu = ActiveState.ControlsMenu;
        SetDefaultButtonsInteractable(false);

        // The back button stays hidden for the 1 second slide-in, so it cannot be pressed before
        // the screen arrives.
        _controlsMenuBackButton.SetActive(false);
        Animator _anim = GetComponent<Animator>();
        _anim.SetTrigger("InputMenu_In");

        yield return new WaitForSeconds(1f);

        _controlsMenuBackButton.SetActive(true);
        yield return new WaitForEndOfFrame();
        MenuManager.Instance.SetFirstSelected(_controlsMenuBackButton);

        while (_activeMenu == ActiveState.ControlsMenu) {
            if (_rewiredPlayer.GetButtonUp("Start") || _rewiredPlayer.GetButtonUp("UICancel")) {
                _activeMenu = ActiveState.Default;
                _cameraSounds.PlayAudio(2, 0.5f, false);
            }

            yield return null;
        }

        // The selection is put into the disabled look before it is cleared, so no button keeps its
        // highlight after the screen leaves.
        MenuManager.Instance._currentSelected.GetComponent<Animator>().SetTrigger("Disabled");
        MenuManager.Instance.SetFirstSelected(null);

        _anim.SetTrigger("InputMenu_Out");
        yield return new WaitForSeconds(0.2f);
        // Passing false skips the ease-in, because the main menu never left the screen.
        StartCoroutine(DefaultActive(false));
    }

    /// <summary>
    /// Settings menu active. Can press Back button to go back to default menu.
    /// Shows the current volume, graphics, vsync, windowed and resolution settings.
    /// </summary>
    IEnumerator SettingsMenuActive() {
        _activeMenu = ActiveState.SettingsMenu;
        SetDefaultButtonsInteractable(false);

        Animator _anim = GetComponent<Animator>();
        _anim.SetTrigger("Settings_In");

        Transform _fill = _volumeBar.transform.GetChild(1);
        Image _fillRenderer = _fill.GetComponent<Image>();
        // The bar is reloaded from the saved value every time, which drops any unsaved changes to
        // _volume.
        _volume = EasySaveLoad.Instance.SavedVolume();
        _fillRenderer.fillAmount = _volume;

        _messageText.text = string.Empty;

        // Run as a coroutine because the underline position is read only at the end of the frame.
        StartCoroutine(SetCurrentGraphicsLevelButton());

        SetCurrentVsyncUnderline();

        SetCurrentWindowedUnderline();

        SetResolutionUnderline();

        //Delay enabling buttons because of Ease In animation
        yield return new WaitForSeconds(0.25f);

        MenuManager.Instance.SetFirstSelected(_graphicsButton);
        yield return new WaitForEndOfFrame();

        while (_activeMenu == ActiveState.SettingsMenu) {
            // While a sub-menu owns input, Start/Cancel only closes that sub-menu.
            if (!_settingsSubMenuActive) {
                if (_rewiredPlayer.GetButtonUp("Start") || _rewiredPlayer.GetButtonUp("UICancel")) {
                    _activeMenu = ActiveState.Default;
                    _cameraSounds.PlayAudio(2, 0.5f, false);
                }
            }

            yield return null;
        }

        MenuManager.Instance._currentSelected.GetComponent<Animator>().SetTrigger("Disabled");
        MenuManager.Instance.SetFirstSelected(null);

        _anim.SetTrigger("Settings_Out");
        // Volume is saved only when the settings screen closes. The volume sub-menu's message text
        // does not save it by itself.
        EasySaveLoad.Instance.SaveVolume();

        //Delay enabling buttons because of animation
        yield return new WaitForSeconds(0.2f);
        StartCoroutine(DefaultActive(false));
    }

    /// <summary>
    /// Activates the set volume bar, can press left and right to change the volume.
    /// </summary>
    IEnumerator SetVolumeActive() {
        bool _returnToSettings = false;
        _settingsSubMenuActive = true;
        // Clearing the selection stops the horizontal axis from also moving the UI focus while the
        // bar is being adjusted.
        MenuManager.Instance.SetFirstSelected(null);

        _volumeButton.GetComponent<Button>().interactable = false;
        Animator _buttonAnim = _volumeButton.GetComponent<Animator>();
        _buttonAnim.SetTrigger("Disabled");

        Transform _fill = _volumeBar.transform.GetChild(1);
        Image _fillRenderer = _fill.GetComponent<Image>();

        Animator _barAnim = _volumeBar.GetComponent<Animator>();
        _barAnim.SetTrigger("Highlighted");
        _barAnim.SetLayerWeight(1, 1f);
        _barAnim.SetLayerWeight(2, 1f);

        while (!_returnToSettings) {
            float _h = _rewiredPlayer.GetAxis("UIHorizontal");
            //Adjust volume and save the volume
            if (_h > 0 && _volume < 1f) {
                _volume += Time.deltaTime;
            }
            // The floor keeps volume from reaching silence: it stops at or just under 0.075.
            if (_h < 0 && _volume > 0.075f) {
                _volume -= Time.deltaTime;
            }
            _fillRenderer.fillAmount = _volume;
            // Applied live, so the level can be heard while adjusting.
            AudioListener.volume = _volume;

            if (_rewiredPlayer.GetButtonUp("Start") || _rewiredPlayer.GetButtonUp("UICancel")) {
                _returnToSettings = true;
                _cameraSounds.PlayAudio(2, 0.5f, false);
            }

            yield return null;
        }

        _barAnim.SetTrigger("Disabled");
        _barAnim.SetLayerWeight(1, 0f);
        _barAnim.SetLayerWeight(2, 0f);

        _volumeButton.GetComponent<Button>().interactable = true;

        SetMessageText("Volume level saved");

        MenuManager.Instance.SetFirstSelected(_volumeButton);

        yield return new WaitForSeconds(0.1f);
        // The short delay means the same Start/Cancel release cannot also close the settings
        // screen.
        _settingsSubMenuActive = false;
    }

    /// <summary>
    /// All of the graphics quality buttons are activated and can be selected.
    /// </summary>
    IEnumerator GraphicsButtonsActive() {
        bool _returnToSettings = false;
        _settingsSubMenuActive = true;
        MenuManager.Instance.SetFirstSelected(null);

        _graphicsButton.GetComponent<Button>().interactable = false;
        Animator _graphicsButtonAnim = _graphicsButton.GetComponent<Animator>();
        _graphicsButtonAnim.SetTrigger("Disabled");

        // Assumes the first child is both the first level button and the first Animator found. The
        // loop below selects that one and resets the rest to Normal.
        MenuManager.Instance.SetFirstSelected(_graphicsLevelButtons.transform.GetChild(0).gameObject);
        Animator[] _levelButtonAnims = _graphicsLevelButtons.GetComponentsInChildren<Animator>();
        Animator _underlineSpriteAnim = _graphicsCurrentSprite.GetComponentInChildren<Animator>();
        _underlineSpriteAnim.SetBool("Active", true);

        for (int a = 0; a < _graphicsLevelButtons.transform.childCount; a++) {
            if (a == 0) {
                MenuManager.Instance.SetFirstSelected(_levelButtonAnims[0].gameObject);
            }
            else {
                _levelButtonAnims[a].SetTrigger("Normal");
            }
        }

        // Waiting for the end of the frame stops the press that opened this sub-menu from counting
        // as a cancel.
        yield return new WaitForEndOfFrame();

        while (!_returnToSettings) {
            if (_rewiredPlayer.GetButtonUp("Start") || _rewiredPlayer.GetButtonUp("UICancel")) {
                _returnToSettings = true;
                _cameraSounds.PlayAudio(2, 0.5f, false);
            }

            yield return null;
        }

        for (int a = 0; a < _graphicsLevelButtons.transform.childCount; a++) {
            _levelButtonAnims[a].SetTrigger("Disabled");
        }

        _graphicsButton.GetComponent<Button>().interactable = true;

        MenuManager.Instance.SetFirstSelected(_graphicsButton);

        _underlineSpriteAnim.SetBool("Active", false);

        yield return new WaitForSeconds(0.1f);

        _settingsSubMenuActive = false;

        // Quality levels in Unity carry their own vsync value, so a quality change may alter
        // vsync; this call is made after changing graphics level.
        EasySaveLoad.Instance.CheckVsync();
    }

    /// <summary>
    /// Activates the resolution buttons.
    /// </summary>
    IEnumerator ResolutionButtonsActive() {
        bool _returnToSettings = false;
        _settingsSubMenuActive = true;
        MenuManager.Instance.SetFirstSelected(null);

        _resolutionButton.GetComponent<Button>().interactable = false;
        Animator _resolutionButtAnim = _resolutionButton.GetComponent<Animator>();
        _resolutionButtAnim.SetTrigger("Disabled");

        MenuManager.Instance.SetFirstSelected(_resolutionNumberButtons.transform.GetChild(0).gameObject);
        Animator[] _numberButtsAnims = _resolutionNumberButtons.GetComponentsInChildren<Animator>();
        Animator _resNumberUnderlineAnim = _resNumberUnderline.GetComponentInChildren<Animator>();
        _resNumberUnderlineAnim.SetBool("Active", true);

        for (int a = 0; a < _resolutionNumberButtons.transform.childCount; a++) {
            if (a == 0) {
                MenuManager.Instance.SetFirstSelected(_numberButtsAnims[0].gameObject);
            }
            else {
                _numberButtsAnims[a].SetTrigger("Normal");
            }
        }

        yield return new WaitForEndOfFrame();

        while (!_returnToSettings) {
            if (_rewiredPlayer.GetButtonUp("Start") || _rewiredPlayer.GetButtonUp("UICancel")) {
                _returnToSettings = true;
                _cameraSounds.PlayAudio(2, 0.5f, false);
            }

            yield return null;
        }

        for (int a = 0; a < _resolutionNumberButtons.transform.childCount; a++) {
            _numberButtsAnims[a].SetTrigger("Disabled");
        }

        _resolutionButton.GetComponent<Button>().interactable = true;

        MenuManager.Instance.SetFirstSelected(_resolutionButton);

        _resNumberUnderlineAnim.SetBool("Active", false);

        yield return new WaitForSeconds(0.1f);

        _settingsSubMenuActive = false;

        EasySaveLoad.Instance.CheckVsync();
    }

    /// <summary>
    /// Enable or disable the main default menu buttons
    /// </summary>
    void SetDefaultButtonsInteractable(bool _interactableState) {
        for (int a = 0; a < _buttonParent.transform.childCount; a++) {
            _buttonParent.transform.GetChild(a).GetComponent<Button>().interactable = _interactableState;
            string _animTrigger;

            if (_interactableState)
                _animTrigger = "Normal";
            else
                _animTrigger = "Disabled";

            _buttonParent.transform.GetChild(a).GetComponent<Animator>().SetTrigger(_animTrigger);
        }
    }

    /// <summary>
    /// Set the resume button as the starting selected button.
    /// </summary>
    void SetResumeButtonHighlighted() {
        MenuManager.Instance.SetFirstSelected(_buttonParent.transform.GetChild(0).gameObject);
    }

    /// <summary>
    /// Called from UI button event. Set the graphics quality level.
    /// </summary>
    public void SetGraphicsLevel(string _name) {
        _cameraSounds.PlayAudio(0, 0.5f, false);

        string[] _qualityNames = QualitySettings.names;

        for (int a = 0; a < _qualityNames.Length; a++) {

            // The button's string must match a QualitySettings name exactly. Any other string
            // changes nothing and shows no message.
            if (_name == _qualityNames[a]) {
                // true applies expensive changes such as anti-aliasing immediately.
                QualitySettings.SetQualityLevel(a, true);
                StartCoroutine(SetCurrentGraphicsLevelButton());
                SetMessageText("Graphics quality set to " + _name);
            }
        }       
    }

    /// <summary>
    /// Check the graphics level, sort out the current graphics level button
    /// and show the underline above it.
    /// </summary>
    IEnumerator SetCurrentGraphicsLevelButton() {
        // Runs after the frame so GetQualityLevel reflects the level that was just set.
        yield return new WaitForEndOfFrame();

        string[] _qualityNames = QualitySettings.names;
        string _currentQuality = _qualityNames[QualitySettings.GetQualityLevel()];

        for (int a = 0; a < _graphicsLevelButtons.transform.childCount; a++) {
            Transform _levelButton = _graphicsLevelButtons.transform.GetChild(a);

            // Button GameObjects must be named exactly like the quality levels for the underline
            // to move.
            if (_levelButton.name == _currentQuality) {
                _graphicsCurrentSprite.transform.position = _levelButton.position;
            }
        }
    }

    void SetCurrentVsyncUnderline() {
        int _vSync = EasySaveLoad.Instance._vSyncCount;

        if (_vSync > 0) {
            _vSyncUnderline.transform.position = _vSyncOnButt.transform.position;
        }
        else {
            _vSyncUnderline.transform.position = _vSyncOffButt.transform.position;
        }
    }

    /// <summary>
    /// Check current windowed mode from Easy Save (player prefs) and put
    /// the underline next to it.
    /// </summary>
    void SetCurrentWindowedUnderline() {
        bool _windowed = EasySaveLoad.Instance._windowedMode;

        if (_windowed) {
            _windowedUnderline.transform.position = _windowedOnButt.transform.position;
        }
        else {
            _windowedUnderline.transform.position = _windowedOffButt.transform.position;
        }
    }

    /// <summary>
    /// Called from UI button event. Set the screen resolution.
    /// </summary>
    public void SetResolution(int _resolutionId) {
        //If windowed mode as true, got to switch to false to set it to a resolution
        //If windowed = false, then Full Screen needs to be true.

        if (_resolutionId == 1) {
            // The fullscreen argument keeps the current windowed mode; for example, in windowed
            // mode this gives a 960x600 window.
            Screen.SetResolution(960, 600, !_windowedMode);
        } else if (_resolutionId == 2) {
            Screen.SetResolution(1024, 576, !_windowedMode);
        }else if (_resolutionId == 3) {
            Screen.SetResolution(1280, 800, !_windowedMode);
        } else if (_resolutionId == 4) {
            Screen.SetResolution(1366, 768, !_windowedMode);
        } else if (_resolutionId == 5) {
            Screen.SetResolution(1600, 900, !_windowedMode);
        } else if (_resolutionId == 6) {
            Screen.SetResolution(1920, 1080, !_windowedMode);
        }

        EasySaveLoad.Instance.SaveScreenResolution(_resolutionId);

        SetResolutionUnderline();
        SetMessageText("new screen resolution set");
    }

    /// <summary>
    /// Check saved resolution settings, and activate appropriate underlines.
    /// </summary>
    void SetResolutionUnderline() {
        int _resId = EasySaveLoad.Instance.GetSavedScreenResolution();

        for (int a = 0; a < _resolutionNumberButtons.transform.childCount; a++) {
            Transform _numberButton = _resolutionNumberButtons.transform.GetChild(a);
            // Each resolution button must be named with its integer id; any other name makes
            // int.Parse throw.
            int _num = int.Parse(_numberButton.name);

            if (_resId == _num) {
                _resNumberUnderline.transform.position = _numberButton.position;
                continue;
            }

            // A saved id of 0 means nothing has been chosen yet, so the underline goes to button 4
            // (1366x768).
            if (_resId == 0 && _num == 4) {
                _resNumberUnderline.transform.position = _numberButton.position;
                continue;
            }
        }
    }

    #region MISC

    /// <summary>
    /// Called from all other triggers. Activate text to show a
    /// message on the Settings screen.
    /// </summary>
    void SetMessageText(string _message) {
        _messageText.text = _message;
        // The trigger replays the message animation even when the text is the same.
        _messageText.transform.GetComponent<Animator>().SetTrigger("ShowMessage");
    }

    /// <summary>
    /// Called by the Quit button. Starts the Quit SubMenu Active coroutine- bringing
    /// up the 'are you sure' screen.
    /// </summary>
    public void QuitButton() {
        _cameraSounds.PlayAudio(0, 0.5f, false);

        StartCoroutine(QuitSubmenuActive());
    }

    /// <summary>
    /// Activate the submenu which will come up when Quit is selected and then clicked
    /// on the Default menu
    /// </summary>
    IEnumerator QuitSubmenuActive() {
        // Changing the state ends the DefaultActive loop, and this coroutine starts a new one when
        // it finishes.
        _activeMenu = ActiveState.QuitSubMenu;
        SetDefaultButtonsInteractable(false);

        Animator _anim = GetComponent<Animator>();
        _anim.SetTrigger("QuitSubMenu_In");

        //Delay enabling buttons because of Ease In animation
        yield return new WaitForSeconds(0.25f);

        // The dialog opens with No selected, so a quick confirm does not quit.
        MenuManager.Instance.SetFirstSelected(_quitNoButton);

        while (_activeMenu == ActiveState.QuitSubMenu) {
            if (_rewiredPlayer.GetButtonUp("Start") || _rewiredPlayer.GetButtonUp("UICancel")) {
                _activeMenu = ActiveState.Default;
                _cameraSounds.PlayAudio(2, 0.5f, false);
            }

            yield return null;
        }

        MenuManager.Instance._currentSelected.GetComponent<Animator>().SetTrigger("Disabled");
        MenuManager.Instance.SetFirstSelected(null);

        _anim.SetTrigger("QuitSubMenu_Out");

        //Delay enabling buttons because of animation
        yield return new WaitForSeconds(0.2f);
        StartCoroutine(DefaultActive(false));
    }

    public void QuitNoPressed() {
        //End the coroutine
        _activeMenu = ActiveState.Default;
        _cameraSounds.PlayAudio(2, 0.5f, false);
    }

    /// <summary>
    /// Called when the quit confirmation is accepted. Loads up the menu level.
    /// </summary>
    public void QuitYesPressed() {
        // Leaves the menu state as it is; loading the scene replaces this object.
        SceneManager.LoadScene("Altar");
    }

    /// <summary>
    /// Called when retry button is pressed at the end of a bonus level. Load the same bonus stage.
    /// </summary>
    public void BonusRetry() {
        string _lvlName = SceneManager.GetActiveScene().name;
        SceneManager.LoadScene(_lvlName);
    }

    /// <summary>
    /// Called when return to main menu button is pressed at the end of a bonus level. Return to altar.
    /// </summary>
    public void GoToMainMenu() {
        SceneManager.LoadScene("Altar");
    }
    #endregion

    #region VSYNC

    /// <summary>
    /// Activates the vsync buttons.
    /// </summary>
    IEnumerator VsyncActive() {
        bool _returnToSettings = false;
        _settingsSubMenuActive = true;
        // The flow follows the graphics and resolution sub-menus, starting on Off with On reset to
        // Normal.
        MenuManager.Instance.SetFirstSelected(null);

        _vSyncButton.GetComponent<Button>().interactable = false;
        Animator _vsyncAnim = _vSyncButton.GetComponent<Animator>();
        _vsyncAnim.SetTrigger("Disabled");

        Animator _underlineSpriteAnim = _vSyncUnderline.GetComponentInChildren<Animator>();
        _underlineSpriteAnim.SetBool("Active", true);

        MenuManager.Instance.SetFirstSelected(_vSyncOffButt);
        _vSyncOnButt.GetComponent<Animator>().SetTrigger("Normal");
        yield return new WaitForEndOfFrame();

        while (!_returnToSettings) {
            if (_rewiredPlayer.GetButtonUp("Start") || _rewiredPlayer.GetButtonUp("UICancel")) {
                _returnToSettings = true;
                _cameraSounds.PlayAudio(2, 0.5f, false);
            }

            yield return null;
        }

        _vSyncOnButt.GetComponent<Animator>().SetTrigger("Disabled");
        _vSyncOffButt.GetComponent<Animator>().SetTrigger("Disabled");
        _vSyncButton.GetComponent<Button>().interactable = true;

        MenuManager.Instance.SetFirstSelected(_vSyncButton);

        _underlineSpriteAnim.SetBool("Active", false);

        yield return new WaitForSeconds(0.1f);

        _settingsSubMenuActive = false;
    }

    /// <summary>
    /// Called from UI button. Sets vsync to on.
    /// </summary>
    public void VsyncOn() {
        EasySaveLoad.Instance.SaveVsyncCount(1);
        // The value is both saved and applied here; SetCurrentVsyncUnderline then reads the saved
        // value back.
        QualitySettings.vSyncCount = 1;
        SetMessageText("v sync on");
        SetCurrentVsyncUnderline();
        _cameraSounds.PlayAudio(0, 0.5f, false);
    }

    /// <summary>
    /// Called from UI button. Sets vsync to off.
    /// </summary>
    public void VsyncOff() {
        EasySaveLoad.Instance.SaveVsyncCount(0);
        QualitySettings.vSyncCount = 0;
        SetMessageText("v sync off");
        SetCurrentVsyncUnderline();
        _cameraSounds.PlayAudio(0, 0.5f, false);
    }
    #endregion

    #region WINDOWED

    /// <summary>
    /// Activates the windowed buttons.
    /// </summary>
    IEnumerator WindowedActive() {
        bool _returnToSettings = false;
        _settingsSubMenuActive = true;
        MenuManager.Instance.SetFirstSelected(null);

        _windowedButt.GetComponent<Button>().interactable = false;
        Animator _windowedAnim = _windowedButt.GetComponent<Animator>();
        _windowedAnim.SetTrigger("Disabled");

        Animator _underlineSpriteAnim = _windowedUnderline.GetComponentInChildren<Animator>();
        _underlineSpriteAnim.SetBool("Active", true);

        MenuManager.Instance.SetFirstSelected(_windowedOnButt);
        _windowedOffButt.GetComponent<Animator>().SetTrigger("Normal");
        yield return new WaitForEndOfFrame();

        while (!_returnToSettings) {
            if (_rewiredPlayer.GetButtonUp("Start") || _rewiredPlayer.GetButtonUp("UICancel")) {
                _returnToSettings = true;
                _cameraSounds.PlayAudio(2, 0.5f, false);
            }

            yield return null;
        }

        _windowedOffButt.GetComponent<Animator>().SetTrigger("Disabled");
        _windowedOnButt.GetComponent<Animator>().SetTrigger("Disabled");
        _windowedButt.GetComponent<Button>().interactable = true;

        MenuManager.Instance.SetFirstSelected(_windowedButt);

        _underlineSpriteAnim.SetBool("Active", false);

        yield return new WaitForSeconds(0.1f);

        _settingsSubMenuActive = false;

        // A screen mode change may disturb vsync, so the saved setting is checked again after this
        // sub-menu closes.
        EasySaveLoad.Instance.CheckVsync();
    }

    
    /// <summary>
    /// Called from UI button. Sets windowed mode to true
    /// </summary>
    public void WindowedYes() {
        // Nothing is saved or switched if already windowed, but the message and underline are
        // still refreshed.
        if (_windowedMode == false) {
            EasySaveLoad.Instance.SaveWindowedMode(true);
            _windowedMode = true;

            int _resWidth = Screen.width;
            int _resHeight = Screen.height;
            // The current size is kept and only the fullscreen flag changes, here to false.
            Screen.SetResolution(_resWidth, _resHeight, !_windowedMode);
        }
        SetMessageText("in windowed mode");
        SetCurrentWindowedUnderline();
     _cameraSounds.PlayAudio(0, 0.5f, false);
    }

    /// <summary>
    /// Called from UI button. Sets windowed mode to false.
    /// </summary>
    public void WindowedNo() {
        if (_windowedMode == true) {
            EasySaveLoad.Instance.SaveWindowedMode(false);
            _windowedMode = false;

            int _resWidth = Screen.width;
            int _resHeight = Screen.height;
            // Switches back to fullscreen at the current window size.
            Screen.SetResolution(_resWidth, _resHeight, !_windowedMode);
        }
        SetMessageText("in fullscreen mode");
        SetCurrentWindowedUnderline();
        _cameraSounds.PlayAudio(0, 0.5f, false);
    }

    #endregion
}
