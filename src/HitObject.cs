using UnityEngine;

/// <summary>
/// An object that knows when Nyah steps on it.
/// </summary>
public class HitObject : MonoBehaviour
{
    public bool _isSteppedOn;
}
