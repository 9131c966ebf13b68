/*
 * Tells the dialogue helper once that the player character has entered this trigger; entries made
 * while Instance is still null are ignored.
 */
using UnityEngine;

public class NyahDialogueReady : MonoBehaviour
{
    public StartDialogueHelper _dialogueHelperScript;

    bool _triggered;

    private void OnTriggerEnter(Collider _col)
    {
        if(NyahControl.Instance != null)
        {
            if (_col.gameObject == NyahControl.Instance.gameObject)
            {
                if (!_triggered)
                {
                    _triggered = true;
                    _dialogueHelperScript.NyahReady();
                }
            }
        }                
    }
}
