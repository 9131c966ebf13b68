/*
 * Drives Nyah, from a level made by Level.Build, with the Horizontal_1 axis and engine steps. It
 * then checks her position, velocity, drag, capsule height, Animator parameters and ground state,
 * and side effects on air-time stats, hit objects, ice effects and footstep audio. The constructor
 * builds a new level for every test, after the base constructor has cleared the engine. The three
 * properties look up Nyah's components again on every access.
 */
using UnityEngine;
using Xunit;

public class NyahTests : SceneTest
{
    readonly Level _level;

    public NyahTests()
    {
        _level = Level.Build();
    }

    Rigidbody Body { get { return _level._nyah.GetComponent<Rigidbody>(); } }
    Animator Anim { get { return _level._nyah.GetComponent<Animator>(); } }
    CapsuleCollider Capsule { get { return _level._nyah.GetComponent<CapsuleCollider>(); } }

    [Fact]
    public void RunsAlongXWhileHorizontalIsHeldAndStopsPushingPastTheGroundLimit()
    {
        Input.SetAxis("Horizontal_1", 1);
        // Three seconds of held input must carry her past x = 40. Her x speed must stay between 15
        // and _grndVelLimit plus a 1.5 margin, with Vel above 15, Forward above 0.9 and Grounded
        // set.
        EngineHost.StepSeconds(3);

        Assert.True(_level._nyah.transform.position.x > 40);
        Assert.InRange(Body.velocity.x, 15, _level._nyah._grndVelLimit + 1.5f);
        Assert.True(Anim.GetFloat("Vel") > 15 && Anim.GetFloat("Forward") > 0.9f && Anim.GetBool("Grounded"));
    }

    [Fact]
    public void IgnoresInputWhenSheCannotMove()
    {
        EngineHost.Step();
        // _canMove is cleared only after a first step, so the -1 input that follows must be
        // ignored: x stays at 0 to two decimals and the stored _h stays 0.
        _level._nyah._canMove = false;
        Input.SetAxis("Horizontal_1", -1);
        EngineHost.StepSeconds(1);

        Assert.Equal(0, _level._nyah.transform.position.x, 2);
        Assert.Equal(0, _level._nyah._h);
    }

    [Fact]
    public void WithoutGroundSheIsAirborneWithAirControlAndLandsGrounded()
    {
        // At y = 50 she starts with no ground under her. The x velocity of 5, set after one step,
        // must grow past 10 within half a second of held input, which shows she can steer in the
        // air.
        _level._nyah.transform.position = new Vector3(0, 50, 0);
        Input.SetAxis("Horizontal_1", 1);
        EngineHost.Step();
        Body.velocity = new Vector3(5, 0, 0);
        EngineHost.StepSeconds(0.5f);

        Assert.True(Anim.GetBool("Airborne") && !_level._nyah._isGrounded);
        // The test expects a capsule height of 4.85 and air drag while airborne, and 7.4 and
        // ground drag once grounded.
        Assert.Equal(4.85f, Capsule.height);
        Assert.Equal(_level._nyah._dragAir, Body.drag);
        Assert.True(Body.velocity.x > 10);

        // Stepping one frame at a time makes _landingX the position at the first grounded frame.
        // Within 0.1 s after that she may move at most 5 units further.
        while (!_level._nyah._isGrounded)
        {
            EngineHost.Step();
        }
        float _landingX = _level._nyah.transform.position.x;
        EngineHost.StepSeconds(0.1f);
        Assert.True(Anim.GetBool("Grounded") && _level._nyah._isGrounded);
        Assert.InRange(_level._nyah.transform.position.x, _landingX, _landingX + 5);
        Assert.Equal(7.4f, Capsule.height);
        Assert.Equal(_level._nyah._dragGround, Body.drag);
        // The fall from y = 50 is expected to record a longest air time of 1.
        Assert.Equal(1, EasySaveLoad.Instance._longestAirTime);
    }

    [Fact]
    public void StopAirTimerEndsTheCountBeforeLanding()
    {
        _level._nyah.transform.position = new Vector3(0, 60, 0);
        EngineHost.StepSeconds(0.5f);
        // StopAirTimer is called half a second into a fall from y = 60, so the longest air time
        // must stay 0 even after she lands.
        _level._nyah.StopAirTimer();
        EngineHost.StepSeconds(2.5f);

        Assert.True(_level._nyah._isGrounded);
        Assert.Equal(0, EasySaveLoad.Instance._longestAirTime);
    }

    [Fact]
    public void GroundPastTheSlopeLimitDoesNotGroundHer()
    {
        // With _slopeLimit at 0, half a second on the level's ground must leave her ungrounded and
        // flagged Airborne.
        _level._nyah._slopeLimit = 0;
        EngineHost.StepSeconds(0.5f);

        Assert.False(_level._nyah._isGrounded);
        Assert.True(Anim.GetBool("Airborne"));
    }

    [Fact]
    public void IceSlidesWithIceDragParticlesAndAudio()
    {
        // Within two steps on Ice-tagged ground she must use _dragIce and set the Ice flag,
        // IceParticles emission and IceAudio. Lifting her to y = 20 over untagged ground must stop
        // that audio within 0.2 s.
        _level._ground.tag = "Ice";
        EngineHost.Step(2);

        Assert.Equal(_level._nyah._dragIce, Body.drag);
        Assert.True(Anim.GetBool("Ice"));
        Assert.True(_level._nyah.transform.Find("IceParticles").GetComponent<ParticleSystem>().emission.enabled);
        Assert.True(_level._nyah.transform.Find("IceAudio").GetComponent<AudioSource>().isPlaying);

        _level._ground.tag = "Untagged";
        _level._nyah.transform.position = new Vector3(0, 20, 0);
        EngineHost.StepSeconds(0.2f);
        Assert.False(_level._nyah.transform.Find("IceAudio").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void SteppingOnAHitObjectMarksIt()
    {
        // The HitObject component and the tag are both put on the ground under her, so two steps
        // standing there must set _isSteppedOn.
        HitObject _hit = _level._ground.AddComponent<HitObject>();
        _level._ground.tag = "HitObject";
        EngineHost.Step(2);

        Assert.True(_hit._isSteppedOn);
    }

    [Fact]
    public void ConnectedStateUsesTheTrailAndAirDrag()
    {
        EngineHost.Step();
        // One step after _isConnected is set, she must have fired Connected once, enabled emission
        // on child 1, switched to air drag and left the grounded state.
        _level._nyah._isConnected = true;
        EngineHost.Step();

        Assert.Equal(1, Anim.TriggerCount("Connected"));
        Assert.True(_level._nyah.transform.GetChild(1).GetComponent<ParticleSystem>().emission.enabled);
        Assert.Equal(_level._nyah._dragAir, Body.drag);
        Assert.False(_level._nyah._isGrounded);
    }

    [Fact]
    public void FootStepsPlayOnlyWhenGroundedOffIceAndFasterThanFive()
    {
        AudioSource _audio = _level._nyah.GetComponent<AudioSource>();
        Input.SetAxis("Horizontal_1", 1);
        EngineHost.StepSeconds(0.1f);
        // After only 0.1 s of running she is still too slow, so FootStep(0) stays silent. After
        // another second, FootStep(1) plays _rightFoot and FootStep(0) swaps the clip to
        // _leftFoot.
        _level._nyah.FootStep(0);
        Assert.False(_audio.isPlaying);

        EngineHost.StepSeconds(1);
        _level._nyah.FootStep(1);
        Assert.True(_audio.isPlaying);
        Assert.Same(_level._nyah._rightFoot, _audio.clip);
        _level._nyah.FootStep(0);
        Assert.Same(_level._nyah._leftFoot, _audio.clip);

        _audio.Stop();
        _level._ground.tag = "Ice";
        // With the Ice tag set and OnIce(true) called, a footstep must stay silent even at running
        // speed.
        _level._nyah.OnIce(true);
        _level._nyah.FootStep(0);
        Assert.False(_audio.isPlaying);
    }

    [Fact]
    public void BouncerRotationSpinsTheMeshInTheAir()
    {
        _level._nyah.transform.position = new Vector3(0, 60, 0);
        EngineHost.StepSeconds(0.2f);
        // StartBouncerRotation is called 0.2 s into a fall from y = 60. Half a second later,
        // AirSpinRight must have fired once and mesh child 0 must have turned off a local y angle
        // of 134.
        _level._nyah.StartBouncerRotation();
        EngineHost.StepSeconds(0.5f);

        Assert.Equal(1, Anim.TriggerCount("AirSpinRight"));
        Assert.NotEqual(134, _level._nyah.transform.GetChild(0).localEulerAngles.y, 0);
    }
}
