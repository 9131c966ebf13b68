/*
 * Pushes the FriendScript instance's object straight away from this object while it stays inside
 * the trigger. Entering starts a coroutine that applies an impulse of _pushFireflyForce each
 * physics step, and exiting clears the flag that ends that loop.
 */
using System.Collections;
using UnityEngine;

public class PushableObject : MonoBehaviour
{
   public float _pushFireflyForce;

   bool _triggered;

   void OnTriggerEnter(Collider _col)
   {
      if(_col.gameObject == FriendScript.Instance.gameObject) {
         StartCoroutine(PushAway(_col.gameObject));
      }
   }

   void OnTriggerExit(Collider _col)
   {
      if(_col.gameObject == FriendScript.Instance.gameObject) {
         _triggered = false;
      }
   }

   IEnumerator PushAway(GameObject _ff)
   {
      _triggered = true;
      Rigidbody _ffRb = _ff.GetComponent<Rigidbody>();
      while(_triggered) {
         _ffRb.AddForce((_ff.transform.position - transform.position).normalized * _pushFireflyForce, ForceMode.Impulse);
         yield return new WaitForFixedUpdate();
      }
   }
}
