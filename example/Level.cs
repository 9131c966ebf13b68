/*
 * Builds a playable scene from code and returns its key components in a Level. Build makes the
 * managers first, then the camera, ground, firefly, Nyah, and the three objects on her path at x
 * 20, 40 and 70. MakeBox names and places an object with a sized box collider, solid or trigger,
 * and the coin, bird and scene end all start from it. Everything sits on the z=0 plane, and the
 * heights are set against the ground top at y 0.
 */
using UnityEngine;

/// <summary>
/// A small level built in code as a scene would hold it: ground, Nyah, her firefly, the managers, a main
/// camera, and on Nyah's way right a refill coin, a scenery bird and the city's scene end.
/// </summary>
public class Level
{
    public GameObject _ground;
    public NyahControl _nyah;
    public FriendScript _firefly;
    public RefillCoin _coin;
    public SceneryBird _bird;
    public SceneEnd _sceneEnd;

    public static Level Build()
    {
        Level _level = new Level();

        MakeManagers();

        GameObject _camera = new GameObject("Main Camera");
        // Camera.main finds its camera by this tag.
        _camera.tag = "MainCamera";
        _camera.AddComponent<Camera>();
        // With no rotation the camera faces +z, so from z -60 it looks across the z=0 plane the
        // level is laid out on.
        _camera.transform.position = new Vector3(0, 10, -60);

        // Centred at y -5 with height 10, the ground's top is at y 0; at 1000 wide it reaches from
        // x -500 to 500.
        _level._ground = MakeBox("Ground", new Vector3(0, -5, 0), new Vector3(1000, 10, 40), false);

        GameObject _firefly = new GameObject("Firefly");
        _firefly.transform.position = new Vector3(-5, 12, 0);
        Rigidbody _fireflyBody = _firefly.AddComponent<Rigidbody>();
        _fireflyBody.useGravity = false;
        _fireflyBody.drag = 5;
        BoxCollider _fireflyCollider = _firefly.AddComponent<BoxCollider>();
        // As a trigger it reports overlaps without pushing Nyah or the ground.
        _fireflyCollider.isTrigger = true;
        _level._firefly = _firefly.AddComponent<FriendScript>();
        // Starts below the default of 1 so the coin's refill has room to show; Program prints the
        // pickup once energy reaches 1.
        _level._firefly._energy = 0.25f;

        // The capsule is 7.4 high, so when centred at y 3.7 its bottom rests on the ground top at
        // y 0.
        _level._nyah = MakeNyah(new Vector3(0, 3.7f, 0));

        _level._coin = MakeCoin(new Vector3(20, 3, 0));

        GameObject _bird = MakeBox("SceneryBird", new Vector3(40, 2, 0), new Vector3(6, 6, 6), true);
        Rigidbody _birdBody = _bird.AddComponent<Rigidbody>();
        // Kinematic and without gravity, the bird hangs in place; Program treats isKinematic
        // turning false as the bird flying off.
        _birdBody.isKinematic = true;
        _birdBody.useGravity = false;
        _bird.AddComponent<AudioSource>();
        new GameObject("BirdMesh").AddComponent<Animator>().transform.SetParent(_bird.transform);
        _level._bird = _bird.AddComponent<SceneryBird>();
        _level._bird._flySpeed = 10;
        _level._bird._flyDuration = 2;
        _level._bird._makeSound = true;

        // Centred at y 5 and 10 tall, this trigger spans y 0 to 10 and x 68 to 72, which covers
        // Nyah's full height while she is on the ground.
        _level._sceneEnd = MakeBox("CityEnd", new Vector3(70, 5, 0), new Vector3(4, 10, 10), true).AddComponent<SceneEnd>();
        _level._sceneEnd._scene = SceneEnd.Scene.city;

        return _level;
    }

    public static void MakeManagers()
    {
        GameObject _managers = new GameObject("Managers");
        _managers.AddComponent<SaveInfo>();
        _managers.AddComponent<EasySaveLoad>();
        _managers.AddComponent<RespawnManagerScript>();
    }

    public static GameObject MakeBox(string _name, Vector3 _position, Vector3 _size, bool _trigger)
    {
        GameObject _box = new GameObject(_name);
        _box.transform.position = _position;
        BoxCollider _collider = _box.AddComponent<BoxCollider>();
        _collider.size = _size;
        _collider.isTrigger = _trigger;
        return _box;
    }

    /// <summary>
    /// Nyah with the children and components that NyahControl.Start looks up, on layer "player".
    /// </summary>
    public static NyahControl MakeNyah(Vector3 _position)
    {
        GameObject _nyah = new GameObject("Nyah");
        _nyah.layer = LayerMask.NameToLayer("player");
        _nyah.transform.position = _position;
        new GameObject("NyahMesh").transform.SetParent(_nyah.transform);
        new GameObject("ConnectedTrail").AddComponent<ParticleSystem>().transform.SetParent(_nyah.transform);
        new GameObject("SteppingOnParticles").AddComponent<ParticleSystem>().transform.SetParent(_nyah.transform);
        new GameObject("IceParticles").AddComponent<ParticleSystem>().transform.SetParent(_nyah.transform);
        GameObject _iceAudio = new GameObject("IceAudio");
        _iceAudio.AddComponent<AudioSource>();
        _iceAudio.AddComponent<IceAudio>();
        _iceAudio.transform.SetParent(_nyah.transform);

        _nyah.AddComponent<Rigidbody>();
        CapsuleCollider _capsule = _nyah.AddComponent<CapsuleCollider>();
        _capsule.height = 7.4f;
        _capsule.radius = 1;
        _nyah.AddComponent<Animator>();
        _nyah.AddComponent<AudioSource>();

        NyahControl _control = _nyah.AddComponent<NyahControl>();
        // Every layer but Nyah's own: if "player" were layer 8, the mask has every bit set except
        // bit 8, so checks using it skip her own colliders.
        _control._groundedLayers = ~(1 << _nyah.layer);
        _control._grndVelLimit = 20;
        _control._rotLerpSpeed = 5;
        _control._frictionAir = 0.1f;
        _control._leftFoot = new AudioClip();
        _control._rightFoot = new AudioClip();
        // Keys (0,0) and (1,1) make both curves return their input between 0 and 1, clamped
        // outside that range.
        _control._airRotationCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
        _control._bouncerRotationCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
        return _control;
    }

    public static RefillCoin MakeCoin(Vector3 _position)
    {
        GameObject _coin = MakeBox("RefillCoin", _position, new Vector3(3, 3, 3), true);
        _coin.AddComponent<AudioSource>();
        new GameObject("Sprite").transform.SetParent(_coin.transform);
        GameObject _ghost = new GameObject("GhostSprite");
        _ghost.SetActive(false);
        _ghost.transform.SetParent(_coin.transform);

        GameObject _effect = new GameObject("RefillEffect");
        _effect.AddComponent<ParticleSystem>();
        // The effect goes through EngineHost.MakeAsset before it becomes prefab index 0 of the
        // coin's InstantiatePrefab.
        EngineHost.MakeAsset(_effect);
        _coin.AddComponent<InstantiatePrefab>()._prefabs = new[] { _effect };

        RefillCoin _refill = _coin.AddComponent<RefillCoin>();
        _refill._coolDownTime = 3;
        _refill._nyahBumpForce = 10;
        return _refill;
    }
}
