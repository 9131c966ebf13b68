using UnityEngine;

/// <summary>
/// Remembers the scene's starting lighting so it can be put back after the cloud monster.
/// </summary>
public class CloudMonsterManager : MonoBehaviour
{
    Color _defaultFogColor;
    Color _defaultAmbientLight;

    private void Awake()
    {
        _defaultFogColor = RenderSettings.fogColor;
        _defaultAmbientLight = RenderSettings.ambientLight;
    }

    public void DefaultLighting()
    {
        RenderSettings.fogColor = _defaultFogColor;
        RenderSettings.ambientLight = _defaultAmbientLight;
    }
}
