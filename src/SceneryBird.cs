/*
 * Makes a decorative bird fly off once when the NyahControl body enters its trigger. Physics is
 * enabled, the Fly animation triggers, and a random push is applied every physics step for
 * _flyDuration seconds before the bird is destroyed.
 */
using System.Collections;
using UnityEngine;

public class SceneryBird : MonoBehaviour
{
   public float _flySpeed;
   public float _flyDuration;
   public bool _makeSound;

   bool _triggered;

   void OnTriggerEnter(Collider _col)
   {
      if(!_triggered && NyahControl.Instance != null) {
         if(_col.gameObject == NyahControl.Instance.gameObject) {
            _triggered = true;
            StartCoroutine(FlyAway());
            if(_makeSound)
               Chirp();
         }
      }
   }
   
   IEnumerator FlyAway()
   {
      Rigidbody _rb = GetComponent<Rigidbody>();
      Animator _animator = GetComponentInChildren<Animator>();
      _rb.isKinematic = false;
      _animator.SetTrigger("Fly");
      transform.rotation = Quaternion.Euler(0f, 180f, 0f);
      // X ranges from 1.5 to 3.5 and Y from 0.5 to 1.5. Z uses the int overload, so it is a whole
      // number from -2 to -6.
      Vector3 _flyDir = new Vector3(Random.Range(1.5f, 3.5f), Random.Range(0.5f, 1.5f), Random.Range(-2, -7));
      float _t = 0f;
      while(_t < _flyDuration) {
         _t += Time.deltaTime;
         _rb.AddForce(_flyDir * _flySpeed);
         yield return new WaitForFixedUpdate();
      }
      Destroy(this.gameObject);
   }

   void Chirp()
   {
      AudioSource _aSrc = GetComponent<AudioSource>();
      _aSrc.Play();
   }
}
