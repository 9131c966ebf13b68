/*
 * Drives a dormant enemy that wakes when the NyahControl body enters its trigger, then chases that
 * body along X under physics. It stops when the body strays past _distanceMax, or resets to its
 * start when the NyahRespawned event fires. Attack owns the physics loop and reads _dir, which
 * OtherAttackFunctions updates every frame along with the walk animation and facing. Both loops
 * end when _triggered goes false.
 */
using System.Collections;
using UnityEngine;
using TMPro;

public class Roomba : MonoBehaviour
{
   public float _attackDuration;
   public float _speed;
   public float _cooldownTime;
   public float _extraGravity;
   public float _maxVelocityX;
   public AudioClip _triggeredAudio;
   public AudioClip _activatedAudio;

   bool _triggered;
   bool _vulnerable;
   bool _checkingForNyah;
   RespawnManagerScript _respawnManager;
   Vector3 _startPosition;
   Rigidbody _rb;
   GameObject _tracer;
   GameObject _body;
   GameObject _eyes;
   Animator _bodyAnim;
   Collider _collider;
   AudioSource _audioSource;
   InstantiatePrefab _instPrefab;
   float _screenPosX;
   bool _walking;
   bool _rotatedRight;
   public float _distanceMax = 300f;

   Vector3 _dir;

    void Awake()
    {
        _startPosition = transform.position;
        _rb = GetComponent<Rigidbody>();
        _tracer = transform.GetChild(1).gameObject;
        _body = transform.GetChild(0).gameObject;
        _eyes = _body.transform.GetChild(0).gameObject;
        _bodyAnim = _body.GetComponent<Animator>();
        _instPrefab = GetComponent<InstantiatePrefab>();
        _collider = GetComponent<Collider>();
        _audioSource = GetComponent<AudioSource>();
    }

   void OnTriggerEnter(Collider _col)
   {
      if(!_triggered && NyahControl.Instance != null) {
         if(_col.gameObject == NyahControl.Instance.gameObject) {
         StartCoroutine(Attack(_col.gameObject));
         // The collider is switched off during the attack, so this subscription is added once per
         // wake; ReturnToDefault removes it again.
         RespawnManagerScript.NyahRespawned += ReturnToDefault;
         }
      }
   }

   IEnumerator Attack(GameObject _target)
   {
      EasySaveLoad.Instance.SpiritAwakened();
      _triggered = true;
      _collider.enabled = false;
      _rb.isKinematic = false;
      StartCoroutine(FlickerSprite(false));
      _eyes.SetActive(true);
      _instPrefab.MakePrefab(0, _eyes.transform.position, Quaternion.identity, 2f);
      _audioSource.PlayOneShot(_triggeredAudio, 1.25f);
      // This pause equals the 0.75 s FlickerSprite blink started above, so movement begins as the
      // blink ends.
      yield return new WaitForSeconds(0.75f);
      _audioSource.PlayOneShot(_activatedAudio, 0.85f);
      // The first pass of this coroutine runs immediately, so _dir is set before any force is
      // applied below.
      StartCoroutine(OtherAttackFunctions(_target));
      while(_triggered) {
         // Besides the steering force, a fixed 50 downward plus _extraGravity keeps the body
         // pressed down. X speed is then clamped to plus or minus _maxVelocityX.
         _rb.AddForce(_dir * _speed + Vector3.up * -50f);
         _rb.AddForce(Vector3.up * -_extraGravity);
         Vector3 _clampedVelocity = _rb.velocity;
         _clampedVelocity.x = Mathf.Clamp(_rb.velocity.x, -_maxVelocityX, _maxVelocityX);
         _rb.velocity = _clampedVelocity;
         yield return new WaitForFixedUpdate();
      }
   }

   void ReturnToDefault()
   {
      // Unlike StopAttacking, this also restores the start position, re-enables the collider and
      // drops the event subscription, so the enemy can wake again.
      RespawnManagerScript.NyahRespawned -= ReturnToDefault;
      _triggered = false;
      transform.position = _startPosition;
      _rb.isKinematic = true;
      _bodyAnim.SetBool("Walk", false);
      _eyes.SetActive(false);
      _collider.enabled = true;
      StartCoroutine(FlickerSprite(true));
   }

   void OnDestroy()
   {
      RespawnManagerScript.NyahRespawned -= ReturnToDefault;
   }

   /// <summary>
   /// Leaves the collider off and the respawn subscription in place, so the enemy stays idle until
   /// NyahRespawned calls ReturnToDefault.
   /// </summary>
   void StopAttacking()
   {
      _triggered = false;
      _rb.isKinematic = true;
      _bodyAnim.SetBool("Walk", false);
      _eyes.SetActive(false);
   }

   IEnumerator FlickerSprite(bool _on)
   {
      float t = 0f;
      float _randomElapsed = 0f;
      float _randomWait = 0f;
      // Toggles the child on and off at random intervals of 0.01 to 0.1 s for 0.75 s, then fixes
      // its state to _on.
      while(t < 0.75f) {
         t += Time.deltaTime;
         _randomElapsed += Time.deltaTime;
         if(_randomElapsed > _randomWait) {
            _randomElapsed = 0f;
            _randomWait = Random.Range(0.01f, 0.1f);
            if(_tracer.activeSelf) {
               _tracer.SetActive(false);
            }
            else {
               _tracer.SetActive(true);
            }
         }
         yield return null;
      }
      _tracer.SetActive(_on);
   }

   IEnumerator OtherAttackFunctions(GameObject _target)
   {
      Transform _nyah = null;
      if(_target != null) {
         _nyah = _target.transform;
      }
      while(_triggered) {
         if(_nyah != null) {
            // Only X is used, so _dir is unit length along X, or zero when both X positions match.
            _dir = (new Vector3(_nyah.position.x, 0f, 0f) - new Vector3(transform.position.x, 0f, 0f)).normalized;
            float _dis = Vector3.Distance(_nyah.position, transform.position);
            if(_dis > _distanceMax) {
               StopAttacking();
            }
         }
         if(_walking) {
            // Above 2 units/s the walk animation starts, and at 2 or below it stops. The flag
            // means SetBool runs only on a change.
            if(Mathf.Abs(_rb.velocity.x) <= 2f) {
               _walking = false;
               _bodyAnim.SetBool("Walk", false);
            }
         }
         else {
            if(Mathf.Abs(_rb.velocity.x) > 2f) {
               _walking = true;
               _bodyAnim.SetBool("Walk", true);
            }
         }
         // Facing flips only past plus or minus 2 on X, so slow drift keeps the last facing.
         if(_rb.velocity.x >= 2f) {
            if(!_rotatedRight) {
               _rotatedRight = true;
               _body.transform.localRotation = Quaternion.Euler(0f, -90f, 0f);
            }
         }
         else if(_rb.velocity.x < -2f) {
            if(_rotatedRight) {
               _rotatedRight = false;
               _body.transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
            }
         }
         yield return null;
      }
   }
}
