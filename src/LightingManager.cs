/*
 * Keeps one shared instance that caches its object's Animator in Awake. TriggerLightingAnimation
 * fires a named trigger on it, and the animator's transitions then decide which lighting animation
 * plays.
 */
using UnityEngine;

/// <summary>
/// Plays the scene's lighting animations.
/// </summary>
public class LightingManager : MonoBehaviour
{
    private static LightingManager _instance;

    Animator _animator;

    public static LightingManager Instance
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

        _animator = GetComponent<Animator>();
    }

    public void TriggerLightingAnimation(string _triggerName)
    {
        _animator.SetTrigger(_triggerName);
    }
}
