using Rewired;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty scene with fresh input, prefs and clock: the engine stand-in is static state.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        EngineHost.Clear();
    }

    protected static Player Input
    {
        get { return ReInput.players.GetPlayer(0); }
    }

    /// <summary>
    /// Presses and releases the button, so that GetButtonUp is true in the next frame.
    /// </summary>
    protected static void Tap(string _button)
    {
        Input.SetButton(_button, true);
        Input.SetButton(_button, false);
        EngineHost.Step();
    }

    protected static T Make<T>(string _name, Vector3 _position) where T : Component
    {
        GameObject _object = new GameObject(_name);
        _object.transform.position = _position;
        return _object.AddComponent<T>();
    }
}
