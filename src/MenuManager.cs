using UnityEngine;

/// <summary>
/// The main menu: which menu has control and which UI object is selected.
/// </summary>
public class MenuManager : MonoBehaviour
{
    private static MenuManager _instance;

    public enum Menu
    {
        Main,
        Options,
    }

    public Menu _currentMenu;
    public GameObject _currentSelected;
    public GameObject _firstButton;

    public static MenuManager Instance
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
    }

    void Start()
    {
        SetFirstSelected(_firstButton);
    }

    public void SetFirstSelected(GameObject _selected)
    {
        _currentSelected = _selected;
    }

    //called by the main menu's Options button
    public void OptionsButtonPressed()
    {
        _currentMenu = Menu.Options;
        OptionsMenu.Instance.Activate();
    }

    public void OptionsMenuDeactivated()
    {
        _currentMenu = Menu.Main;
        SetFirstSelected(_firstButton);
    }
}
