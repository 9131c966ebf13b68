/*
 * One-shot trigger: on the first player entry the paper airplane is activated unless the
 * collectable manager lists "Paper Airplane" as inactive.
 */
using UnityEngine;

public class PaperAirplaneTrigger : MonoBehaviour
{
    public GameObject _paperAirplane;
    bool _triggered;

    private void OnTriggerEnter(Collider _col)
    {
        if(!_triggered)
        {
            if (_col.gameObject == NyahControl.Instance.gameObject)
            {
                _triggered = true;
                CheckWithCollectableManager();
            }
        }        
    }

    void CheckWithCollectableManager()
    {
        if(!CollectableManager.Instance._inActiveCollectables.Contains("Paper Airplane"))
        {
            _paperAirplane.SetActive(true);
        }
    }
}
