/*
 * On each entry by an object on the "player" layer, this gradually moves the player character's z
 * toward _newZ, advancing only on frames with horizontal input.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoveNyahTrigger : MonoBehaviour
{
    public float _newZ;
    public float _translateSpeed = 0.1f;

    Transform _nyah;

    private void OnTriggerEnter(Collider _col)
    {
        if(_col.gameObject.layer == LayerMask.NameToLayer("player"))
        {
            _nyah = NyahControl.Instance.transform;
            StartCoroutine(LerpZposWhileMoving());
        }
    }

    IEnumerator LerpZposWhileMoving()
    {
        float _currentZ = _nyah.position.z;
        float _duration = 0;

        //only adjust until time reaches max
        while(_duration < 1)
        {
            //when any movement input is pressed
            if (NyahControl.Instance._h != 0)
            {
                // Each input frame adds _translateSpeed to _duration and lerps from the
                // already-moved z, so the approach speeds up; at the default 0.1 this takes about
                // ten input frames, and Lerp clamping t at 1 puts z exactly on _newZ. Without
                // input only the null yield runs, so progress pauses.
                _duration += _translateSpeed;
                _currentZ = Mathf.Lerp(_currentZ, _newZ, _duration);
                Vector3 _newPos = new Vector3(_nyah.position.x, _nyah.position.y, _currentZ);
                _nyah.position = _newPos;

                yield return new WaitForFixedUpdate();
            }
            yield return null;
        }

        Debug.Log("nyah moved to z: " + _currentZ);
    }
}
