/*
 * On the first player entry the monster object is activated and scheduled for destruction
 * _destroyTime seconds later; later entries are ignored.
 */
using UnityEngine;

public class MountainMonsterTrigger : MonoBehaviour
{
    public GameObject _mountainMonster;
    public float _destroyTime;

    bool _triggered;

    private void OnTriggerEnter(Collider other)
    {
        if (!_triggered)
        {
            if (other.gameObject == NyahControl.Instance.gameObject)
            {
                _triggered = true;
                ActivateMonster();
            }
        }
    }

    void ActivateMonster()
    {
        _mountainMonster.SetActive(true);
        Destroy(_mountainMonster, _destroyTime);
    }
}
