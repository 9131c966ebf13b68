/*
 * Places a trigger box of each kind 100 units above Nyah, moves it onto her and back, and checks
 * what it sets off. The checks cover the momster chase and its restarts on respawn, and the mom
 * monster ending's shake, fades, lamp sound and scene load. They also cover the moon fade-in, the
 * mountain monster's timed removal, the depth move, the dialogue start, the paper airplane and the
 * level's scenery bird.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class TriggerTests : SceneTest
{
    readonly Level _level;

    public TriggerTests()
    {
        _level = Level.Build();
    }

    /// <summary>
    /// A trigger box away from Nyah, which Enter moves onto her.
    /// </summary>
    T Trigger<T>() where T : MonoBehaviour
    {
        return Level.MakeBox(typeof(T).Name, new Vector3(0, 100, 0), new Vector3(4, 4, 4), true).AddComponent<T>();
    }

    void Enter(Component _trigger)
    {
        // Two steps on her position and two back at y = 100 give the trigger one entry and one
        // exit. Tests call Enter twice to see what a second entry does.
        _trigger.transform.position = _level._nyah.transform.position;
        EngineHost.Step(2);
        _trigger.transform.position = new Vector3(0, 100, 0);
        EngineHost.Step(2);
    }

    [Fact]
    public void MomsterChaseStartsOnceAndRestartsOnEveryRespawn()
    {
        MomsterChaseTrigger _chase = Trigger<MomsterChaseTrigger>();
        _chase._momsterAnim = Make<Animator>("Momster", new Vector3(-50, 0, 0));
        EngineHost.Step();
        // _noMoreRespawns is set first so the test can see the chase clear it. Two entries fire
        // Chase only once, and each respawn then fires RestartChase.
        RespawnManagerScript.Instance._noMoreRespawns = true;
        Enter(_chase);
        Enter(_chase);

        Assert.Equal(1, _chase._momsterAnim.TriggerCount("Chase"));
        Assert.False(RespawnManagerScript.Instance._noMoreRespawns);
        RespawnManagerScript.Instance.RespawnNyah();
        RespawnManagerScript.Instance.RespawnNyah();
        Assert.Equal(2, _chase._momsterAnim.TriggerCount("RestartChase"));
        // After those respawns the firefly is expected to be hidden.
        Assert.False(_level._firefly.gameObject.activeSelf);
        // Once the trigger object is destroyed, a further respawn must add no RestartChase, so the
        // count stays at 2.
        Object.Destroy(_chase.gameObject);
        EngineHost.Step();
        RespawnManagerScript.Instance.RespawnNyah();
        Assert.Equal(2, _chase._momsterAnim.TriggerCount("RestartChase"));
    }

    [Fact]
    public void MomMonsterEndingShakesFadesInThenLampFadeOutLoadAndDefaultLighting()
    {
        CameraFade _fade = Make<Image>("Fade", Vector3.zero).gameObject.AddComponent<CameraFade>();
        _fade._fadeImage = _fade.GetComponent<Image>();
        // The ending is traced against the clock from here. At 0.5 s the clouds have moved and the
        // 0.8 song volume has dropped into 0.1 to 0.2. The lamp sound starts between 0.5 and 1.1
        // s. By 1.6 s the fog is back to its colour before the red was set, and the clouds are
        // back at zero.
        _fade._fadeInTime = 0.1f;
        MomMonsterEnding _ending = Trigger<MomMonsterEnding>();
        _ending._clouds = new GameObject("Clouds").transform;
        _ending._cloudShakeDuration = 1;
        _ending._cloudShakeStrength = 2;
        _ending._cloudShakeVibrato = 10;
        _ending._song = Make<AudioSource>("Song", Vector3.zero);
        _ending._song.volume = 0.8f;
        _ending._lampSound = Make<AudioSource>("Lamp", Vector3.zero);
        _ending._levelToLoad = 4;
        _ending._cloudMonsterManager = Make<CloudMonsterManager>("Clouds", Vector3.zero);
        EngineHost.Step();
        Color _startFog = RenderSettings.fogColor;
        RenderSettings.fogColor = new Color(1, 0, 0, 1);
        Enter(_ending);
        EngineHost.StepSeconds(0.5f);

        Assert.NotEqual(Vector3.zero, _ending._clouds.position);
        Assert.InRange(_ending._song.volume, 0.1f, 0.2f);
        Assert.False(_ending._lampSound.isPlaying);
        EngineHost.StepSeconds(0.6f);
        Assert.True(_ending._lampSound.isPlaying);
        EngineHost.StepSeconds(0.5f);
        Assert.Equal(_startFog, RenderSettings.fogColor);
        Assert.Equal(Vector3.zero, _ending._clouds.position);
        EngineHost.StepSeconds(1.5f);
        // By 3.1 s the fade image is opaque, build index 4 is active and the song volume is 0.8
        // again. A second entry must not record another load.
        Assert.Equal(1, _fade._fadeImage.color.a);
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(0.8f, _ending._song.volume, 3);
        Enter(_ending);
        EngineHost.StepSeconds(3);
        Assert.Single(SceneManager._loaded);
    }

    [Fact]
    public void MoonFadesInOnFirstEntryOnly()
    {
        Animator _lighting = Make<Animator>("Lighting", Vector3.zero);
        // LightingManager sits on the same object as the Animator being counted. Two entries must
        // fire CityMoon_FadeIn only once.
        _lighting.gameObject.AddComponent<LightingManager>();
        MoonFadeInTrigger _moon = Trigger<MoonFadeInTrigger>();
        EngineHost.Step();
        Enter(_moon);
        Enter(_moon);

        Assert.Equal(1, _lighting.TriggerCount("CityMoon_FadeIn"));
    }

    [Fact]
    public void MountainMonsterShowsThenIsDestroyedAfterItsTime()
    {
        MountainMonsterTrigger _mountain = Trigger<MountainMonsterTrigger>();
        _mountain._mountainMonster = new GameObject("Monster");
        _mountain._mountainMonster.SetActive(false);
        // The monster starts inactive and entry shows it. With _destroyTime at 1, one second later
        // it is destroyed, which Unity's == reports as null.
        _mountain._destroyTime = 1;
        EngineHost.Step();
        Enter(_mountain);

        Assert.True(_mountain._mountainMonster.activeSelf);
        EngineHost.StepSeconds(1);
        Assert.True(_mountain._mountainMonster == null);
    }

    [Fact]
    public void MoveNyahTriggerMovesHerDepthOnlyWhileInputIsHeld()
    {
        MoveNyahTrigger _move = Trigger<MoveNyahTrigger>();
        _move._newZ = 5;
        EngineHost.Step();
        // The trigger is moved onto her without Enter, so she stays inside it. With no input her z
        // stays 0, and half a second of held input brings z to _newZ = 5.
        _move.transform.position = _level._nyah.transform.position;
        EngineHost.StepSeconds(0.5f);
        Assert.Equal(0, _level._nyah.transform.position.z);

        Input.SetAxis("Horizontal_1", 1);
        EngineHost.StepSeconds(0.5f);
        Assert.Equal(5, _level._nyah.transform.position.z, 3);
    }

    [Fact]
    public void NyahReadyStartsTheDialogueOnce()
    {
        NyahDialogueReady _ready = Trigger<NyahDialogueReady>();
        _ready._dialogueHelperScript = Make<StartDialogueHelper>("Dialogue", Vector3.zero);
        _ready._dialogueHelperScript._dialogue = new GameObject("Lines");
        _ready._dialogueHelperScript._dialogue.SetActive(false);
        EngineHost.Step();
        // Entry must activate the dialogue object, which starts inactive.
        Enter(_ready);

        Assert.True(_ready._dialogueHelperScript._dialogue.activeSelf);
    }

    [Fact]
    public void PaperAirplaneShowsUnlessItIsACollectedCollectable()
    {
        EngineHost.Step();
        // "Paper Airplane" is saved as state 0 before the CollectableManager is made. So only that
        // child is listed in _inActiveCollectables and deactivated, and this trigger keeps the
        // airplane hidden. Once the list is cleared, a second trigger sharing the airplane shows
        // it.
        SaveInfo.Instance.SaveCollectableState("Paper Airplane", 0);
        CollectableManager _collectables = Make<CollectableManager>("Collectables", Vector3.zero);
        GameObject _collected = new GameObject("Paper Airplane");
        _collected.transform.SetParent(_collectables.transform);
        new GameObject("Shell").transform.SetParent(_collectables.transform);
        PaperAirplaneTrigger _airplane = Trigger<PaperAirplaneTrigger>();
        _airplane._paperAirplane = new GameObject("Airplane");
        _airplane._paperAirplane.SetActive(false);
        Enter(_airplane);

        Assert.Equal(new[] { "Paper Airplane" }, _collectables._inActiveCollectables);
        Assert.False(_collected.activeSelf);
        Assert.False(_airplane._paperAirplane.activeSelf);
        _collectables._inActiveCollectables.Clear();
        PaperAirplaneTrigger _second = Trigger<PaperAirplaneTrigger>();
        _second._paperAirplane = _airplane._paperAirplane;
        Enter(_second);
        Assert.True(_airplane._paperAirplane.activeSelf);
    }

    [Fact]
    public void SceneryBirdFliesOffChirpsAndIsDestroyed()
    {
        Input.SetAxis("Horizontal_1", 1);
        // 2.2 s of running brings Nyah to the bird. The bird must turn non-kinematic, fire Fly
        // once and play its audio, moving up, along +x and toward -z. Two seconds later it must be
        // destroyed.
        EngineHost.StepSeconds(2.2f);
        Rigidbody _bird = _level._bird.GetComponent<Rigidbody>();

        Assert.False(_bird.isKinematic);
        Assert.Equal(1, _level._bird.GetComponentInChildren<Animator>().TriggerCount("Fly"));
        Assert.True(_level._bird.GetComponent<AudioSource>().isPlaying);
        Assert.True(_bird.velocity.x > 0 && _bird.velocity.y > 0 && _bird.velocity.z < 0);
        EngineHost.StepSeconds(2);
        Assert.True(_level._bird == null);
    }
}
