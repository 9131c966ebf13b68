/*
 * Adds world objects to a built level and steps the engine to check how each reacts to Nyah, the
 * firefly, respawns or saved data. The objects are scrolling textures, shatter boxes, the level's
 * refill coin, a roomba, a pushable box, an off-screen indicator, an altar and a ragdoll. Objects
 * are made with Make or Level.MakeBox and set up field by field before the first step.
 */
using UnityEngine;
using Xunit;

public class WorldTests : SceneTest
{
    readonly Level _level;

    public WorldTests()
    {
        _level = Level.Build();
    }

    Rigidbody Nyah { get { return _level._nyah.GetComponent<Rigidbody>(); } }

    [Fact]
    public void ScrollTextureOffsetsBySpeedTimesTimeAndFlickersLineWidths()
    {
        ScrollTexture _mesh = Make<MeshRenderer>("Mesh", Vector3.zero).gameObject.AddComponent<ScrollTexture>();
        _mesh.GetComponent<MeshRenderer>().sharedMaterial = new Material();
        // Each renderer gets its own new material, so the two offsets are read separately.
        _mesh._direction = ScrollTexture.Direction.X;
        _mesh._scrollSpeed = 0.5f;
        ScrollTexture _line = Make<LineRenderer>("Line", Vector3.zero).gameObject.AddComponent<ScrollTexture>();
        LineRenderer _renderer = _line.GetComponent<LineRenderer>();
        _renderer.sharedMaterial = new Material();
        _line._rendererType = ScrollTexture.RendererType.Line;
        _line._scrollSpeed = 2;
        _line._flickerLineWidth = true;
        _line._flickerWidthMin = 0.2f;
        _line._flickerWidthMax = 0.4f;
        _line._flickerTimeMax = 0.1f;
        // After 60 steps the mesh at speed 0.5 on X has offset x 0.5, and the line at speed 2 has
        // offset y 2. Both fit an offset of speed times one second of elapsed time.
        EngineHost.Step(60);

        Assert.Equal(0.5f, _mesh.GetComponent<MeshRenderer>().sharedMaterial.GetTextureOffset("_MainTex").x, 3);
        Assert.Equal(2, _renderer.sharedMaterial.GetTextureOffset("_MainTex").y, 3);
        // The flickered width must lie in 0.2 to 0.4. Ten more steps, with _flickerTimeMax at 0.1,
        // must have picked a new start width, and the end width stays in range.
        float _width = _renderer.startWidth;
        Assert.InRange(_width, 0.2f, 0.4f);
        EngineHost.Step(10);
        Assert.NotEqual(_width, _renderer.startWidth);
        Assert.InRange(_renderer.endWidth, 0.2f, 0.4f);
    }

    [Fact]
    public void ShatterBlastsItsPiecesAwayOnlyWhenNyahIsFastEnough()
    {
        // Both boxes share a _minVelocity of 10, and each gets one kinematic, gravity-free piece
        // one unit to its right. Standing still, Nyah touches the box at x = 0 but must leave its
        // collider on and its piece kinematic.
        ShatterObject _slow = Level.MakeBox("Slow", new Vector3(0, 3, 0), new Vector3(4, 4, 4), true).AddComponent<ShatterObject>();
        ShatterObject _fast = Level.MakeBox("Fast", new Vector3(8, 3, 0), new Vector3(4, 4, 4), true).AddComponent<ShatterObject>();
        foreach (ShatterObject _shatter in new[] { _slow, _fast })
        {
            _shatter._minVelocity = 10;
            _shatter._explodeMult = 1;
            _shatter._explodeRadius = 20;
            Rigidbody _piece = Make<Rigidbody>("Piece", _shatter.transform.position + Vector3.right);
            _piece.isKinematic = true;
            _piece.useGravity = false;
            _piece.transform.SetParent(_shatter.transform);
        }
        EngineHost.Step(2);
        Assert.True(_slow.GetComponent<Collider>().enabled && _slow.GetComponentInChildren<Rigidbody>().isKinematic);

        // At 30 units per second she reaches the box at x = 8 within 20 steps. That box must
        // disable its collider and push its piece past 1 unit per second in +x.
        Nyah.velocity = new Vector3(30, 0, 0);
        EngineHost.Step(20);
        Assert.False(_fast.GetComponent<Collider>().enabled);
        Assert.True(_fast.GetComponentInChildren<Rigidbody>().velocity.x > 1);
    }

    [Fact]
    public void RefillCoinRefillsBumpsSpawnsItsEffectAndComesBackAfterItsCooldown()
    {
        RefillCoin _coin = _level._coin;
        Input.SetAxis("Horizontal_1", 1);
        // The first step of running into the coin must already scale it within 0.75 to 1.25.
        // Stepping then continues until the firefly's energy reaches 1.
        EngineHost.Step();
        Assert.InRange(_coin.transform.localScale.x, 0.75f, 1.25f);
        while (_level._firefly._energy < 1)
        {
            EngineHost.Step();
        }
        Input.SetAxis("Horizontal_1", 0);
        EngineHost.Step(2);

        Assert.Equal(1, _level._firefly._energy);
        Assert.False(_coin.GetComponent<Collider>().enabled);
        // At pickup the coin hides child 0, shows child 1, turns off its collider and plays a
        // sound pitched 1.15 to 1.55. It also bumps Nyah upward and adds a RefillEffect clone as
        // her sixth child, index 5.
        Assert.True(_coin.transform.GetChild(1).gameObject.activeSelf && !_coin.transform.GetChild(0).gameObject.activeSelf);
        Assert.True(_coin.GetComponent<AudioSource>().isPlaying);
        Assert.InRange(_coin.GetComponent<AudioSource>().pitch, 1.15f, 1.55f);
        Assert.True(Nyah.velocity.y > 0);
        Assert.Equal("RefillEffect(Clone)", _level._nyah.transform.GetChild(5).name);
        // Two seconds later the clone is gone, leaving 5 children, and the collider is still off.
        // After 1.1 s more the collider and child 0 are back.
        EngineHost.StepSeconds(2);
        Assert.Equal(5, _level._nyah.transform.childCount);
        Assert.False(_coin.GetComponent<Collider>().enabled);
        EngineHost.StepSeconds(1.1f);
        Assert.True(_coin.GetComponent<Collider>().enabled && _coin.transform.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void RefillCoinHalvesAHardFallBeforeItsBump()
    {
        _level._coin.transform.position = new Vector3(0, 20, 0);
        _level._nyah.transform.position = new Vector3(0, 40, 0);
        EngineHost.Step();
        float _coinTop = _level._coin.GetComponent<Collider>().bounds.max.y;
        // She is set 0.2 above the coin's top plus half the airborne height, 4.85 / 2 = 2.425,
        // falling at 30. Within two steps her energy is 1 and her fall is cut to between 4 and 8.
        _level._nyah.transform.position = new Vector3(0, _coinTop + 0.2f + 4.85f / 2, 0);
        Nyah.velocity = new Vector3(0, -30, 0);
        EngineHost.Step(2);

        Assert.Equal(1, _level._firefly._energy);
        Assert.InRange(Nyah.velocity.y, -8, -4);
    }

    [Fact]
    public void RoombaChasesNyahAlongXUntilTooFarAndGoesBackOnRespawn()
    {
        GameObject _roomba = Level.MakeBox("Roomba", new Vector3(-6, 2, 0), new Vector3(12, 4, 4), true);
        _roomba.AddComponent<Rigidbody>().isKinematic = true;
        _roomba.AddComponent<AudioSource>();
        // The roomba reuses the coin's prefab list. Its body child holds the Animator and an
        // inactive Eyes child, and a Tracer child sits beside the body.
        _roomba.AddComponent<InstantiatePrefab>()._prefabs = _level._coin.GetComponent<InstantiatePrefab>()._prefabs;
        GameObject _body = Level.MakeBox("Body", new Vector3(-6, 2, 0), new Vector3(2, 2, 2), false);
        _body.AddComponent<Animator>();
        _body.transform.SetParent(_roomba.transform);
        new GameObject("Eyes").transform.SetParent(_body.transform);
        _body.transform.GetChild(0).gameObject.SetActive(false);
        new GameObject("Tracer").transform.SetParent(_roomba.transform);
        Roomba _chaser = _roomba.AddComponent<Roomba>();
        _chaser._speed = 40;
        _chaser._maxVelocityX = 8;
        // After one second the roomba counts one awakened spirit, shows the eyes and sets Walk.
        // Its x speed is 2 to 8, within _maxVelocityX, and its body faces a local y angle of 270.
        EngineHost.StepSeconds(1);

        Rigidbody _rb = _roomba.GetComponent<Rigidbody>();
        Assert.Equal(1, EasySaveLoad.Instance._spiritsAwakened);
        Assert.True(_body.transform.GetChild(0).gameObject.activeSelf && _body.GetComponent<Animator>().GetBool("Walk"));
        Assert.InRange(_rb.velocity.x, 2, 8);
        Assert.Equal(270, _body.transform.localEulerAngles.y, 1);

        // At x = 400 Nyah is too far away, so within two steps the roomba goes kinematic and stops
        // walking.
        _level._nyah.transform.position = new Vector3(400, 3.7f, 0);
        EngineHost.Step(2);
        Assert.True(_rb.isKinematic && !_body.GetComponent<Animator>().GetBool("Walk"));
        // A respawn returns it to (-6, 2, 0) with its collider on, and two steps later a second
        // spirit is counted.
        RespawnManagerScript.Instance.RespawnNyah();
        Assert.Equal(new Vector3(-6, 2, 0), _roomba.transform.position);
        Assert.True(_roomba.GetComponent<Collider>().enabled);
        EngineHost.Step(2);
        Assert.Equal(2, EasySaveLoad.Instance._spiritsAwakened);
        Object.Destroy(_roomba);
        EngineHost.Step();
        // This respawn runs after the roomba is destroyed. It has no assertion, so the test only
        // needs it to complete.
        RespawnManagerScript.Instance.RespawnNyah();
    }

    [Fact]
    public void PushableObjectPushesTheFireflyUntilItLeaves()
    {
        PushableObject _push = Level.MakeBox("Push", new Vector3(-6, 12, 0), new Vector3(4, 4, 4), true).AddComponent<PushableObject>();
        _push._pushFireflyForce = 1;
        EngineHost.StepSeconds(0.2f);
        // The box at (-6, 12, 0) must push the firefly along +x faster than 1 within 0.2 s. After
        // two more seconds the firefly is past x = -3.5 and nearly at rest.
        Assert.True(_level._firefly.GetComponent<Rigidbody>().velocity.x > 1);

        EngineHost.StepSeconds(2);
        Assert.True(_level._firefly.transform.position.x > -3.5f);
        Assert.InRange(_level._firefly.GetComponent<Rigidbody>().velocity.x, 0, 0.1f);
    }

    [Fact]
    public void OutOfBoundsIndicatorFollowsTheFireflyClampedToTheEdges()
    {
        OutOfBoundsIndicator _indicator = Make<OutOfBoundsIndicator>("Indicator", Vector3.zero);
        EngineHost.Step();
        // The indicator follows the firefly's x to two decimals. With the firefly at x = 500, it
        // is clamped at viewport x 0.9.
        Assert.Equal(_level._firefly.transform.position.x, _indicator.transform.position.x, 2);

        _level._firefly.transform.position = new Vector3(500, 12, 0);
        EngineHost.Step();
        Assert.Equal(0.9f, Camera.main.WorldToViewportPoint(_indicator.transform.position).x, 3);
        // Once disabled, the indicator stays at 0.9 even after the firefly moves back to the
        // origin.
        _indicator.enabled = false;
        _level._firefly.transform.position = Vector3.zero;
        EngineHost.Step();
        Assert.Equal(0.9f, Camera.main.WorldToViewportPoint(_indicator.transform.position).x, 3);
    }

    [Fact]
    public void AltarShowsOnlyOfferedItems()
    {
        EngineHost.Step();
        // Cup is offered before the altar exists. After one step the altar shows Cup and hides
        // Bowl.
        SaveInfo.Instance.SaveOfferedItem("Cup");
        OpeningScreenAltar _altar = Make<OpeningScreenAltar>("Altar", Vector3.zero);
        _altar._itemParent = new GameObject("Items").transform;
        new GameObject("Cup").transform.SetParent(_altar._itemParent);
        new GameObject("Bowl").transform.SetParent(_altar._itemParent);
        EngineHost.Step();

        Assert.True(_altar._itemParent.Find("Cup").gameObject.activeSelf);
        Assert.False(_altar._itemParent.Find("Bowl").gameObject.activeSelf);
    }

    [Fact]
    public void RagDollPartOnGroundTaggedColliderGroundsTheRootAndLeavingClearsIt()
    {
        // The ground is tagged Ground, and both parts start on it under one parent with the root.
        // The arm is an Instantiate copy of the leg, so it carries its own Rigidbody and
        // RagDollCollisionCheck.
        _level._ground.tag = "Ground";
        GameObject _ragDoll = new GameObject("RagDoll");
        RagDollControl _root = Make<RagDollControl>("Root", new Vector3(30, 0, 0));
        _root.transform.SetParent(_ragDoll.transform);
        GameObject _leg = Level.MakeBox("Leg", new Vector3(30, 2, 0), Vector3.one, false);
        _leg.AddComponent<Rigidbody>();
        _leg.AddComponent<RagDollCollisionCheck>();
        _leg.transform.SetParent(_ragDoll.transform);
        GameObject _arm = Object.Instantiate(_leg, new Vector3(34, 2, 0), Quaternion.identity, _ragDoll.transform);
        EngineHost.StepSeconds(1);
        Assert.True(_root._grounded);

        // Lifting only the leg keeps the root grounded because the arm still touches the ground.
        // Lifting the arm too clears _grounded.
        _leg.transform.position = new Vector3(30, 20, 0);
        EngineHost.Step(2);
        Assert.True(_root._grounded);
        _arm.transform.position = new Vector3(34, 20, 0);
        EngineHost.Step(2);
        Assert.False(_root._grounded);
    }
}
