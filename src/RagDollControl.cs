using UnityEngine;

/// <summary>
/// The rag doll's root, told by its parts whether it is on the ground.
/// </summary>
public class RagDollControl : MonoBehaviour
{
    public bool _grounded;
    public int _groundContacts;
}
