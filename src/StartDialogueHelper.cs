using UnityEngine;

/// <summary>
/// Starts the dialogue once Nyah is ready for it.
/// </summary>
public class StartDialogueHelper : MonoBehaviour
{
    public GameObject _dialogue;

    public void NyahReady()
    {
        _dialogue.SetActive(true);
    }
}
