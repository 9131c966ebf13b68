/*
 * Moves and animates the player character. Update reads horizontal input from the Rewired player
 * and, unless connected, raycasts for ground, calling Grounded on landing or starting the Airborne
 * coroutine on takeoff. The connected state is entered when another script sets _isConnected.
 * FixedUpdate then applies gravity and input forces according to those flags. Three rotation
 * coroutines share _meshRotationState and _meshRotation, which LateUpdate applies to the child
 * mesh, while AirTimer reports counted airtime to the save system.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using Rewired;
using DG.Tweening;

public class NyahControl : MonoBehaviour
{

    /// <summary>
    /// Backing field for Instance; Awake keeps the first component and destroys the game object of
    /// any later one.
    /// </summary>
    private static NyahControl _instance;

    /// <summary>
    /// Tags which rotation coroutine currently owns _meshRotation; AirRotation, BouncerRotation and
    /// DefaultRotation loop only while the state equals their own value, so assigning a new state
    /// ends the previous loop on its next frame.
    /// </summary>
    private enum MeshRotation
    {
        none,
        Default,
        Bouncer,
        Air,
        Ground,
        Connected,
    }

    private MeshRotation _meshRotationState;
    public float _rotLerpSpeed;
    /// <summary>
    /// Ground x speed above which FixedUpdate lets input push only against the motion.
    /// </summary>
    public float _grndVelLimit;
    public float _frictionAir;
    public LayerMask _groundedLayers;

    public AudioClip _leftFoot;
    public AudioClip _rightFoot;

    public bool _canMove;
    public bool _isGrounded;
    public bool _isConnected;
    public bool _beamActive;

    /// <summary>
    /// Rigidbody velocity copied at the start of every FixedUpdate; the Airborne loop, FootStep and
    /// BouncerRotation read this copy rather than the live value.
    /// </summary>
    public Vector3 _velocity;
    /// <summary>
    /// Last ground collider handled by SteppedOnObjects; cleared on leaving the ground so landing
    /// again on the same collider counts as new contact.
    /// </summary>
    public Collider _steppedOnCollider;

    Rigidbody _thisRB;
    GameObject _friend;
    GameObject _hiLightParent;
    GameObject _stepOnParticleObject;
    ParticleSystem _steppingOnParticles;
    ParticleSystem _connectedTrailParticles;
    Animator _animator;

    Vector3 _lerpVelocity;
    Vector3 _collisionVel;

    public AnimationCurve _airRotationCurve;
    public AnimationCurve _bouncerRotationCurve;

    float _startRayLength;
    float _velocityY;
    float _distToGround;
    float _turnAmount;
    float _forwardAmount;
    /// <summary>
    /// Horizontal input in -1..1, read in Update and zeroed when _canMove is false; FixedUpdate and
    /// the air loop may clamp it to one sign until the next Update overwrites it, and other trigger
    /// scripts read it as a movement check.
    /// </summary>
    public float _h;
    float _lerpRotY;
    float _lerpRotX;
    float _lerpRotYCurrent;
    float _lerpRotXCurrent;

    RaycastHit _groundHit;

    AudioSource _audioSource;

    CapsuleCollider _thisCollider;

    public float _gravMult = 30;
    public float _groundSpeed = 58;
    public float _iceSpeed = 30;
    public float _airSpeedMin = 25;
    public float _airSpeedMax = 50;
    public float _inputCutoffVelocity = 40;
    public float _connectedSpeed = 0.5f;
    public float _dragGround = 1.5f;
    public float _dragAir = 0.15f;
    public float _dragIce = 0.1f;
    public float _airRotDurationMult = 0.75f;

    public float _airRotMinVelY = 45;
    public float _airRotMinVelX = 15;

    public float _bouncerRotDurationMult = 1.25f;

    public float _frictionGround = 0.2f;
    public float _groundRayLength = 0.5f;
    public float _slopeLimit = 30;

    /// <summary>
    /// Makes Connected run once per connection; cleared when _isConnected goes false and by
    /// Grounded and Airborne.
    /// </summary>
    bool _connectedTriggered;
    /// <summary>
    /// True from the start of Airborne until Grounded or Connected; the loops in Airborne,
    /// AirRotation and BouncerRotation stop once it turns false.
    /// </summary>
    bool _airborne;
    bool _onIce;
    /// <summary>
    /// Shared with AirTimer so only one timer runs; setting it false ends that timer's loop.
    /// </summary>
    bool _airTimerRunning;

    Transform _nyahMesh;

    Player _reWirePlayer;

    ParticleSystem _iceParticles;
    IceAudio _iceAudio;

    EasySaveLoad _easySaveScript;

    /// <summary>
    /// Euler angles written by the rotation coroutines and applied to the mesh in LateUpdate, after
    /// the Animator has updated for the frame.
    /// </summary>
    Vector3 _meshRotation;

    /// <summary>
    /// Handles kept so StartBouncerRotation can stop whichever rotation is running.
    /// </summary>
    Coroutine _bounceRotRoutine;
    Coroutine _defaultRotRoutine;
    Coroutine _airRotRoutine;

    public static NyahControl Instance
    {
        get
        {
            return _instance;
        }
    }

    private void Awake()
    {
        //singleton pattern
        if (_instance != null && _instance != this)
        {
            Destroy(this.gameObject);
        }
        else
        {
            _instance = this;
        }

        _reWirePlayer = ReInput.players.GetPlayer("Player1");
    }

    // Use this for initialization
    void Start()
    {
        transform.rotation = Quaternion.Euler(Vector3.zero);
        _nyahMesh = transform.GetChild(0);
        // Starting mesh yaw in degrees; DefaultRotation writes _lerpRotY to the mesh each frame
        // and changes it only when steering, so this is the facing until the first input.
        _lerpRotY = 134;

        _canMove = true;

        _thisRB = GetComponent<Rigidbody>();
        _thisCollider = GetComponent<CapsuleCollider>();

        _animator = GetComponent<Animator>();

        // Children are found by name and by index, so the hierarchy must keep the mesh first, the
        // trail particle system second, and objects named SteppingOnParticles, IceParticles and
        // IceAudio.
        _stepOnParticleObject = transform.Find("SteppingOnParticles").gameObject;
        _steppingOnParticles = _stepOnParticleObject.GetComponent<ParticleSystem>();
        _connectedTrailParticles = transform.GetChild(1).GetComponent<ParticleSystem>();

        // Half the collider height at start; Grounded and Airborne later change the height but
        // this value is not recomputed.
        _distToGround = GetComponent<CapsuleCollider>().bounds.extents.y;

        ParticleSystem.EmissionModule _stepOnEmissionModule = _steppingOnParticles.emission;
        _stepOnEmissionModule.enabled = false;

        _startRayLength = _groundRayLength;

        _audioSource = GetComponent<AudioSource>();

        _iceParticles = transform.Find("IceParticles").GetComponent<ParticleSystem>();
        _iceAudio = transform.Find("IceAudio").GetComponent<IceAudio>();

        _easySaveScript = EasySaveLoad.Instance;

        // The state starts at the enum's first value, so DefaultRotation's already-default check
        // does not stop this first run.
        _defaultRotRoutine = StartCoroutine(DefaultRotation());
    }

    // Update is called once per frame
    void Update()
    {
        // While connected, ground detection is skipped, so neither Grounded nor Airborne can run
        // until _isConnected is cleared.
        if(!_isConnected)
        {
            if(_connectedTriggered)
            {
                _connectedTriggered = false;
            }
            CheckGroundStatus();
        }
        else
        {
            if(!_connectedTriggered)
            {
                Connected();
            }
        }
        
        if(_canMove)
        {
            _h = _reWirePlayer.GetAxis("Horizontal_1");
            _forwardAmount = Mathf.Abs(_h);
        }
        else
        {
            _h = 0;
            _forwardAmount = 0;
        }

        UpdateAnimator();
    }

    private void LateUpdate()
    {
        ApplyExtraTurnRotation();
    }

    void FixedUpdate()
    {
        _velocity = _thisRB.velocity;
        _velocityY = _velocity.y;

        // AddForce uses its default continuous mode, so each physics step pushes down with
        // _gravMult times the multiplier, e.g. 30 normally or 7.5 with the beam active.
        if (!_isGrounded && !_isConnected)
        {
            if (_beamActive)
            {
                AddGravity(0.25f);
            }
            else
            {
                AddGravity(1);
            }
        }
        else if (_isGrounded)
        {
            // Above the limit input can only brake: with a limit of 15 and x speed 20, an _h of
            // 0.8 becomes 0 while -0.5 passes unchanged.
            if (_velocity.x > _grndVelLimit)
            {
                _h = Mathf.Clamp(_h, -1, 0);
            }
            else if (_velocity.x < -_grndVelLimit)
            {
                _h = Mathf.Clamp(_h, 0, 1);
            }

            if (!_onIce)
            {
                _thisRB.AddForce(Vector3.right * _h * _groundSpeed);
            }
            else
            {
                _thisRB.AddForce(Vector3.right * _h * _iceSpeed);
                // On the ground, extra gravity is applied only on ice.
                AddGravity(1);
            }
        }
        else if (_isConnected)
        {
            // Connected input is an impulse every physics step, e.g. _h of 1 adds 0.5 units of
            // momentum per step at the default _connectedSpeed, alongside quarter gravity.
            _thisRB.AddForce(Vector3.right * _h * _connectedSpeed, ForceMode.Impulse);

            AddGravity(0.25f);            
        }
    }

    public void AddGravity(float _multiplier)
    {
        _thisRB.AddForce(Vector3.down * _gravMult * _multiplier);
    }

    private void UpdateAnimator()
    {
        _animator.SetFloat("Vel", _thisRB.velocity.magnitude);
        _animator.SetFloat("Forward", _forwardAmount, 0.15f, Time.deltaTime);
        _animator.SetFloat("VelocityY", _velocityY, 0.25f, Time.deltaTime);
    }

    private void CheckGroundStatus()
    {
        bool _hitGround = false;

        // The ray starts at the pivot and reaches half the collider height plus _groundRayLength,
        // e.g. 3.7 + 0.5 = 4.2 for a 7.4-tall capsule; trigger colliders are ignored.
        if (Physics.Raycast(transform.position, -transform.up, out _groundHit, (_distToGround + _groundRayLength), _groundedLayers, QueryTriggerInteraction.Ignore))
        {
            float _angle = Vector3.Angle(Vector3.up, _groundHit.normal);

            // Surfaces tilted 30 degrees or more from horizontal count as no ground, so steep
            // slopes start the airborne state.
            if(_angle < _slopeLimit)
            {
                _hitGround = true;
            }
            else
            {
                _hitGround = false;
            }
        }
        else
        {
            _hitGround = false;
        }

        if (_hitGround)
        {
            if (!_isGrounded)
            {
                Grounded();
            }
        }
        else
        {
            // _airborne stops a second Airborne coroutine from starting every frame while off the
            // ground.
            if (!_airborne)
            {
                StartCoroutine(Airborne());
            }
        }

        if(_isGrounded)
        {
            SteppedOnObjects();
        }
    }

    /// <summary>
    /// Reads _groundHit, so it must run right after a successful raycast in CheckGroundStatus; it
    /// also restores the taller ground collider height (7.4 against 4.85 in the air).
    /// </summary>
    private void Grounded()
    {
        _airborne = false;
        _connectedTriggered = false;

        _isGrounded = true;

        _animator.SetBool("Grounded", true);
        _animator.SetBool("Airborne", false);

        if(_groundHit.collider.tag == "Ice")
        {
            OnIce(true);
        }
        else
        {
            OnIce(false);
        }

        _thisCollider.height = 7.4f;

        ParticleSystem.EmissionModule _connectedParticleModule = _connectedTrailParticles.emission;
        _connectedParticleModule.enabled = false;
    }

    /// <summary>
    /// Switches drag, collider friction and bounciness, the Ice animator flag, ice particles and
    /// ice audio together; on ice, friction and bounciness are zero and drag drops to _dragIce.
    /// </summary>
    public void OnIce(bool _active)
    {
        ParticleSystem.EmissionModule _emissionModule = _iceParticles.emission;

        if (_active)
        {
            _onIce = true;
            _thisRB.drag = _dragIce;
            _thisCollider.material.bounciness = 0;
            _thisCollider.material.dynamicFriction = 0;
            _emissionModule.enabled = true;
            _animator.SetBool("Ice", true);
            _iceAudio.PlayAudio();
        }
        else
        {
            _onIce = false;
            _animator.SetBool("Ice", false);
            _thisCollider.material.bounciness = 0.1f;
            _thisCollider.material.dynamicFriction = _frictionGround;
            _thisRB.drag = _dragGround;
            _emissionModule.enabled = false;
            _iceAudio.StopAudio();
        }
    }

    /// <summary>
    /// Runs in three phases while off the ground. First a grace period of about 0.05 s; then the
    /// airborne animator flags, a possible flip and the air timer; then, after another 0.05 s, the
    /// air-control loop adds force every physics step until Grounded or Connected clears _airborne.
    /// </summary>
    IEnumerator Airborne()
    {
        _isGrounded = false;
        _connectedTriggered = false;
        _airborne = true;

        _thisRB.drag = _dragAir;

        _steppedOnCollider = null;

        _thisCollider.height = 4.85f;

        _thisCollider.material.dynamicFriction = _frictionAir;
        _thisCollider.material.bounciness = 0.1f;

        ParticleSystem.EmissionModule StepOnParticleModule = _steppingOnParticles.emission;
        StepOnParticleModule.enabled = false;

        ParticleSystem.EmissionModule TrailParticlesModule = _connectedTrailParticles.emission;
        TrailParticlesModule.enabled = false;

        _onIce = false;

        ParticleSystem.EmissionModule _iceEmissionModule = _iceParticles.emission;
        _iceEmissionModule.enabled = false;

        _iceAudio.StopAudio();

        float t = 0;
        
        // Landing within the grace period means the Airborne animator flags are never set, so
        // brief ground loss does not show an air pose.
        while (_airborne && t < 0.05f)
        {
            t += Time.deltaTime;
            yield return new WaitForFixedUpdate();
        }

        if(_airborne)
        {
            _animator.SetBool("Grounded", false);
            _animator.SetBool("Airborne", true);

            // A flip starts only on a fast upward launch with enough sideways speed, e.g. y 50 and
            // x -20 pass the defaults 45 and 15; assigning the Air state ends a running
            // DefaultRotation loop on its next frame.
            if(_velocityY > _airRotMinVelY && Mathf.Abs(_velocity.x) > _airRotMinVelX)
            {
                if(_meshRotationState != MeshRotation.Air && _meshRotationState != MeshRotation.Bouncer)
                {
                    //if velocity y is above 45 and x is above 15,
                    //not currently in an air rotation or bouncer rotation
                    _airRotRoutine = StartCoroutine(AirRotation());
                }
            }

            if (!_airTimerRunning)
            {
                StartCoroutine(AirTimer());
            }
        }

        t = 0;

        //used to make beam control feel more responsive
        while (_airborne && t < 0.05f)
        {
            t += Time.deltaTime;
            yield return new WaitForFixedUpdate();
        }

        while (_airborne)
        {
            float _xVel = _velocity.x;

            Vector3 _newDir = Vector3.zero;

            // The force is the chosen speed times _h, e.g. moving right with _h -1 gives -50 and
            // with _h 1 gives 25 at the defaults; at exactly zero x speed no force is applied.
            if (_xVel > 0)
            {
                if (_h < 0)
                {
                    _newDir = Vector3.right * _airSpeedMax; //has more decay than speedMin
                }
                else if (_h > 0)
                {
                    _newDir = Vector3.right * _airSpeedMin; //more maintained speed
                }
            }
            else if (_xVel < 0)
            {
                if (_h < 0)
                {
                    _newDir = Vector3.right * _airSpeedMin;
                }
                else if (_h > 0)
                {
                    _newDir = Vector3.right * _airSpeedMax;
                }
            }

            // Beyond _inputCutoffVelocity only input against the motion survives, for this physics
            // step only.
            if(_xVel > _inputCutoffVelocity)
            {
                _h = Mathf.Clamp(_h, -1, 0);
            }
            else if (_xVel < -_inputCutoffVelocity)
            {
                _h = Mathf.Clamp(_h, 0, 1);
            }

            _thisRB.AddForce(_newDir * _h);

            yield return new WaitForFixedUpdate();
        }
    }

    /// <summary>
    /// Sets up the connected state much like Airborne, but enables the trail particles, fires the
    /// Connected trigger and adds no air-control loop; clearing _airborne ends any running Airborne
    /// loop and air or bouncer rotation.
    /// </summary>
    void Connected()
    {
        _animator.SetBool("Grounded", false);
        _animator.SetBool("Airborne", false);
        _isGrounded = false;
        _airborne = false;

        _connectedTriggered = true;

        _thisRB.drag = _dragAir;

        _animator.SetTrigger("Connected");

        _steppedOnCollider = null;

        _thisCollider.height = 4.85f;

        _thisCollider.material.dynamicFriction = _frictionAir;
        _thisCollider.material.bounciness = 0.1f;

        ParticleSystem.EmissionModule StepOnParticleModule = _steppingOnParticles.emission;
        StepOnParticleModule.enabled = false;

        ParticleSystem.EmissionModule TrailParticlesModule = _connectedTrailParticles.emission;
        TrailParticlesModule.enabled = true;

        _onIce = false;

        ParticleSystem.EmissionModule _iceEmissionModule = _iceParticles.emission;
        _iceEmissionModule.enabled = false;

        _iceAudio.StopAudio();

        //used to check the player length of airtime
        if (!_airTimerRunning)
        {
            StartCoroutine(AirTimer());
        }
    }

    void SteppedOnObjects()
    {
        // Work happens only when the ground collider changes, and a HitObject-tagged collider must
        // carry a HitObject component; on the next grounded frame on the same collider the else
        // branch turns the stepping particles off, so they emit only from first contact until
        // then.
        if(_steppedOnCollider != _groundHit.collider)
        {
            _steppedOnCollider = _groundHit.collider;
            
            if(_steppedOnCollider.tag == "HitObject")
            {
                _steppedOnCollider.GetComponent<HitObject>()._isSteppedOn = true;

                ParticleSystem.EmissionModule _emissionModule = _steppingOnParticles.emission;
                _emissionModule.enabled = true;
            }
            if (_steppedOnCollider.tag == "Ice")
            {
                OnIce(true);
            }
            else
            {
                OnIce(false);
            }
        }
        else
        {
            ParticleSystem.EmissionModule _emissionModule = _steppingOnParticles.emission;
            _emissionModule.enabled = false;
        }
    }

    public void FootStep(int _foot)
    {
        // A step sounds only above 5 units/s sideways on non-ice ground; a foot value other than 0
        // or 1 replays the last clip.
        if(Mathf.Abs(_velocity.x) > 5)
        {
            if(_isGrounded && !_onIce)
            {
                if(_foot == 0)
                {
                    _audioSource.clip = _leftFoot;
                }
                else if (_foot == 1)
                {
                    _audioSource.clip = _rightFoot;
                }

                _audioSource.Play();
            }
        }        
    }

    //For stopping the airtimer when golem lands play
    public void StopAirTimer()
    {
        // Has no effect once grounded, where AirTimer ends itself.
        if(!_isGrounded)
        {
            _airTimerRunning = false;
        }
    }

    /// <summary>
    /// Counts frame time while airborne and adds one each time 0.95 s accumulates, e.g. 2 s of air
    /// gives 2; the count is sent to the save system only if it is at least one, after landing or
    /// after StopAirTimer clears the flag.
    /// </summary>
    IEnumerator AirTimer()
    {
        if(_airTimerRunning)
        {
            yield break;
        }

        _airTimerRunning = true;

        float t = 0;
        int _totalTime = 0;

        while (_airTimerRunning)
        {
            t += Time.deltaTime;

            if (t >= 0.95f)
            {
                t = 0;
                _totalTime++;
            }

            if(_isGrounded)
            {
                _airTimerRunning = false;
            }

            yield return null;
        }

        if (_totalTime > 0)
        {
            _easySaveScript.CheckAirTime(_totalTime);
        }
    }

    private void ApplyExtraTurnRotation()
    {
        _nyahMesh.localRotation = Quaternion.Euler(_meshRotation);
    }

    /// <summary>
    /// Stopping all three routines leaves BouncerRotation as the only writer of _meshRotation.
    /// </summary>
    public void StartBouncerRotation()
    {
        //used to start a rotation animation called before jumping off a bouncer

        if (_airRotRoutine != null)
        {
            StopCoroutine(_airRotRoutine);
        }
        if (_bounceRotRoutine != null)
        {
            StopCoroutine(_bounceRotRoutine);
        }
        if (_defaultRotRoutine != null)
        {
            StopCoroutine(_defaultRotRoutine);
        }

        _bounceRotRoutine = StartCoroutine(BouncerRotation());
    }

    IEnumerator AirRotation()
    {
        _meshRotationState = MeshRotation.Air;

        float t = 0;
        // The mesh x angle is interpolated from _startRot to 360 over _airRotDurationMult seconds,
        // shaped by _airRotationCurve; landing or a state change ends it early.
        float _startRot = _nyahMesh.localRotation.x;
        float _rotationSum = 360;
        float _newDuration = _airRotDurationMult;

        _animator.SetTrigger("AirCrouch");

        //interrupted in the Bouncer Rotation coroutine

        while (_meshRotationState == MeshRotation.Air && _airborne && t < _newDuration)
        {
            t += Time.deltaTime;

            float _newXRot = Mathf.Lerp(_startRot, _rotationSum, _airRotationCurve.Evaluate(t / _newDuration));
            _meshRotation.x = _newXRot;

            yield return null;
        }

        // If no other rotation took over, control goes back to DefaultRotation, which resets x to
        // 0.
        if (_meshRotationState == MeshRotation.Air)
        {
            _defaultRotRoutine = StartCoroutine(DefaultRotation());
        }
    }

    IEnumerator BouncerRotation()
    {
        _meshRotation.x = 0;
        _meshRotationState = MeshRotation.Bouncer;

        float t = 0;
        float _startRot = 0;
        float _newDuration = _bouncerRotDurationMult;
        float _rotationSum = 720;

        //sets animator triggers depending on rotation direction (and the appropriate euler rotation point)
        if (_velocity.x >= 0)
        {
            //right trigger
            _animator.SetTrigger("AirSpinRight"); //starts Y rotation at 45 degrees
            // A spin to 842 ends at 842 - 720 = 122 degrees, and one to 944 ends at 224, the same
            // right and left yaws DefaultRotation steers toward.
            _rotationSum = 842;
        }
        else if (_velocity.x < 0)
        {
            //left regative z
            _animator.SetTrigger("AirSpinLeft"); //starts Y rotation at 30 degrees
            _rotationSum = 944;
        }

        //interrupted by returning to Default after landing (_isGrounded)
        while (_meshRotationState == MeshRotation.Bouncer && _airborne && t < _newDuration)
        {

            t += Time.deltaTime;

            float _newYRot = Mathf.Lerp(_startRot, _rotationSum, _bouncerRotationCurve.Evaluate(t / _newDuration));
            _meshRotation.y = _newYRot;

            yield return null;
        }

        // localEulerAngles lies within 0 to 360, so _lerpRotY picks up the wrapped yaw the spin
        // ended on and DefaultRotation continues from there.
        _lerpRotY = _nyahMesh.localEulerAngles.y;

        if(_meshRotationState == MeshRotation.Bouncer)
        {
            _defaultRotRoutine = StartCoroutine(DefaultRotation());
        }
    }

    IEnumerator DefaultRotation()
    {
        // The early exit keeps a single DefaultRotation loop running.
        if(_meshRotationState == MeshRotation.Default)
        {
            yield break;
        }

        _meshRotationState = MeshRotation.Default;

        _meshRotation.x = 0;

        while (_meshRotationState == MeshRotation.Default)
        {
            // Each frame the yaw moves the fraction Time.deltaTime times _rotLerpSpeed toward 122
            // (right) or 224 (left), e.g. 10% per frame at speed 5 and 0.02 s frames; steering
            // comes from input, or from x speed beyond 10 either way while connected, and with
            // neither the last yaw is held.
            _lerpRotYCurrent = _nyahMesh.localEulerAngles.y;

            if (_isConnected)
            {
                if (_velocity.x > 10)
                {
                    _lerpRotY = Mathf.Lerp(_lerpRotYCurrent, 122, Time.deltaTime * _rotLerpSpeed);
                }
                else if (_velocity.x < -10)
                {
                    _lerpRotY = Mathf.Lerp(_lerpRotYCurrent, 224, Time.deltaTime * _rotLerpSpeed);
                }
            }
            else
            {
                if (_h > 0)
                {
                    _lerpRotY = Mathf.Lerp(_lerpRotYCurrent, 122, Time.deltaTime * _rotLerpSpeed);
                }
                else if (_h < 0)
                {
                    _lerpRotY = Mathf.Lerp(_lerpRotYCurrent, 224, Time.deltaTime * _rotLerpSpeed);
                }
            }

            _meshRotation.y = _lerpRotY;

            yield return null;
        }       
    }
}
