/*
 * Starts a chase animation on the monster's Animator the first time the player character enters
 * this trigger, then restarts the chase whenever the respawn manager reports a respawn. On that
 * first entry it stores the monster's position and allows respawns with hidden firefly
 * positioning. It also subscribes RestartChase to the static NyahRespawned event. OnDestroy
 * removes the subscription so the static event stops calling this component once it is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MomsterChaseTrigger : MonoBehaviour
{
    public Animator _momsterAnim;
    public GameObject _hands;
    public float _delay;

    bool _triggered;
    int _triggeredCount;

    Vector3 _momsterStartPos;

    private void OnTriggerEnter(Collider _col)
    {
        // Instance is null-checked before its gameObject is read; _triggered latches, so
        // _triggeredCount becomes 1 on this entry and the setup block runs once.
        if (NyahControl.Instance != null && !_triggered && _col.gameObject == NyahControl.Instance.gameObject)
        {
            _triggered = true;
            _triggeredCount++;

            if(_triggeredCount == 1)
            {
                // The start position is captured before the Chase trigger begins moving the
                // monster.
                _momsterStartPos = _momsterAnim.transform.position;
                _momsterAnim.SetTrigger("Chase");

                RespawnManagerScript.Instance._noMoreRespawns = false;
                RespawnManagerScript.Instance._fireflyRespawnPositioning = RespawnManagerScript.FireflyPositioning.Hidden;

                RespawnManagerScript.NyahRespawned += RestartChase;
            }
        }
    }

    void RestartChase()
    {
        _momsterAnim.SetTrigger("RestartChase");
    }

    void OnDestroy()
    {
        RespawnManagerScript.NyahRespawned -= RestartChase;
    }

    void TriggerDeActivateChildren()
    {
        _momsterAnim.SetTrigger("DeActivateChildren");
    }

    IEnumerator RepositionAndTriggerChase()
    {
        //manually move the animator position back to starting point (actual game object position gets messed up on the animation
        _momsterAnim.enabled = false;
        yield return null;
        yield return null;

        _momsterAnim.transform.position = _momsterStartPos;

        yield return null;
        _momsterAnim.enabled = true;

        _momsterAnim.SetTrigger("RestartChase");
    }
}
