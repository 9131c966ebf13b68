/*
 * Starts the lighting manager's city-moon fade-in animation once, on the player character's first
 * entry into this trigger.
 */
using UnityEngine;

public class MoonFadeInTrigger : MonoBehaviour
{
    bool _triggered;

    // Fade in the bloom on city moon
    private void OnTriggerEnter(Collider _col)
    {
        if (!_triggered && _col.gameObject == NyahControl.Instance.gameObject)
        {
            _triggered = true;
            LightingManager.Instance.TriggerLightingAnimation("CityMoon_FadeIn");
        }
    }
}
