/*
 * Breaks an object apart when the NyahControl body enters it at _minVelocity or faster. Its own
 * colliders switch off, and each Rigidbody on it or its children turns dynamic and is blasted
 * outward from the body's position.
 */
using UnityEngine;

public class ShatterObject : MonoBehaviour
{
   public float _explodeMult;
   public float _explodeRadius;
   public float _minVelocity;

   void OnTriggerEnter(Collider _col)
   {
      if(_col.gameObject == NyahControl.Instance.gameObject) {
         NyahEntered(_col.gameObject);
      }
   }

   void NyahEntered(GameObject _nyah)
   {
      Rigidbody _nyahRb = _nyah.GetComponent<Rigidbody>();
      float _vel = _nyahRb.velocity.magnitude;
      if(_vel >= _minVelocity) {
         Collider[] _cols = GetComponents<Collider>();
         for(int i = 0; i < _cols.Length; i++) {
            _cols[i].enabled = false;
         }
         Rigidbody[] _rbs = GetComponentsInChildren<Rigidbody>();
         foreach(Rigidbody _rb in _rbs) {
            _rb.isKinematic = false;
            // The force grows with impact speed: a speed of 8 and an _explodeMult of 3 give an
            // impulse of 24, with no upward modifier.
            _rb.AddExplosionForce(_vel * _explodeMult, _nyah.transform.position, _explodeRadius, 0f, ForceMode.Impulse);
         }
      }
   }
}
