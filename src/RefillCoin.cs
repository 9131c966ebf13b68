/*
 * Works as a reusable pickup for the NyahControl body. On contact it refills FriendScript energy
 * by 1, plays a randomly pitched sound, spawns a prefab parented to the body and bumps the body
 * upward. The coroutine then swaps child 0 for child 1 and keeps the collider off until the
 * cooldown has passed.
 */
using System.Collections;
using UnityEngine;

public class RefillCoin : MonoBehaviour
{
   public float _coolDownTime;
   public float _nyahBumpForce;

   bool _triggered;

   void Start()
   {
      // Size varies from 75% to 125% of the placed size, and roll is a whole-degree angle from
      // -180 to 179.
      transform.localScale = transform.localScale * Random.Range(0.75f, 1.25f);
      transform.localRotation = Quaternion.Euler(0f, 0f, Random.Range(-180, 180));
   }
   void OnTriggerEnter(Collider _col)
   {
      if(NyahControl.Instance != null) {
      if(_col.gameObject == NyahControl.Instance.gameObject && !_triggered) {
         StartCoroutine(Triggered(_col.gameObject));
      }
      }
   }

   IEnumerator Triggered(GameObject _nyah)
   {
      _triggered = true;
      Collider _thisCol = GetComponent<Collider>();
      _thisCol.enabled = false;
      GameObject _regSprite = transform.GetChild(0).gameObject;
      _regSprite.SetActive(false);
      GameObject _ghostSprite = transform.GetChild(1).gameObject;
      _ghostSprite.SetActive(true);
      FriendScript.Instance.EnergyRefill(1f);
      MakeSound();
      GetComponent<InstantiatePrefab>().MakeParentedPrefab(0, _nyah.transform.position, Quaternion.Euler(0f, -90f, 0f), _nyah.transform, 2f);
      Rigidbody _nyahRb = NyahControl.Instance.GetComponent<Rigidbody>();
      // The bump fires only while upward speed is below _nyahBumpForce, and a faster fall is
      // halved first. With a value of 5, a y-velocity of -12 becomes -6 before the impulse is
      // added.
      if(_nyahRb.velocity.y < _nyahBumpForce) {
         if(_nyahRb.velocity.y < -_nyahBumpForce) {
            _nyahRb.velocity = new Vector3(_nyahRb.velocity.x, _nyahRb.velocity.y * 0.5f, 0f);
         }
         _nyahRb.AddForce(Vector3.up * _nyahBumpForce, ForceMode.Impulse);
      }
      float t = 0f;
      while(t < _coolDownTime && _nyah != null) {
         t += Time.deltaTime;
         yield return null;
      }
      _ghostSprite.SetActive(false);
      _regSprite.SetActive(true);
      _thisCol.enabled = true;
      _triggered = false;
   }

   void MakeSound()
   {
      AudioSource _aud = GetComponent<AudioSource>();
      _aud.pitch = Random.Range(1.15f, 1.55f);
      _aud.Play();
   }
}
