using UnityEngine;

/// <summary>
/// Attach to ALL children of RagDoll_pf
/// </summary>
public class RagDollCollisionCheck : MonoBehaviour {

    /// <summary>
    /// Shared by every body part. The parts count their ground contacts on it, so the flag stays set
    /// while any part still touches the ground.
    /// </summary>
    RagDollControl _ragDollControlScript;

    /// <summary>
    /// Grab the RagDollControl script on the Root sibling
    /// </summary>
    void Start () {
        // Expects a sibling named "Root" with RagDollControl. If there isn't one, Find returns
        // null and this throws.
        _ragDollControlScript = transform.parent.transform.Find("Root").GetComponent<RagDollControl>();
    }

    /// <summary>
    /// If the collided object's tag is Ground, then player is on the ground.
    /// </summary>
    void OnCollisionEnter(Collision _col) {

        //Check if collider is of tag Ground, in which can the player is on the ground.
        if (_col.transform.tag == "Ground") {
            _ragDollControlScript._groundContacts++;
            _ragDollControlScript._grounded = true;
        }
    }

    /// <summary>
    /// Called every frame while a collider is inside the character
    /// </summary>
    void OnCollisionStay() {

    }

    /// <summary>
    /// If the object left has tag Ground and no other ground contact is left, than player is NOT on the ground.
    /// </summary>
    void OnCollisionExit(Collision _col) {

        //Check if collider is of tag Ground, in which can the player is not on the ground once no contact is left.
        if (_col.transform.tag == "Ground") {
            _ragDollControlScript._groundContacts--;
            _ragDollControlScript._grounded = _ragDollControlScript._groundContacts > 0;
        }
    }
}
