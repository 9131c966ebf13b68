/*
 * Keeps one shared instance that acts when RespawnNyah is called. It moves Nyah to SaveInfo's last
 * checkpoint and zeroes her Rigidbody velocity. It then either hides the firefly or shows it at
 * Nyah's position plus _fireflyOffset, and finally raises NyahRespawned. Setting _noMoreRespawns
 * turns each later call into a no-op, including the event.
 */
using System;
using UnityEngine;

/// <summary>
/// Puts Nyah back at the saved checkpoint when a hazard catches her, and tells the level she respawned.
/// </summary>
public class RespawnManagerScript : MonoBehaviour
{
    private static RespawnManagerScript _instance;

    public enum FireflyPositioning
    {
        BesideNyah,
        Hidden,
    }

    public bool _noMoreRespawns;
    public FireflyPositioning _fireflyRespawnPositioning;
    public Vector3 _fireflyOffset = new Vector3(0, 5, 0);

    public static event Action NyahRespawned;

    public static RespawnManagerScript Instance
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
    }

    //called by the hazards that catch Nyah
    public void RespawnNyah()
    {
        if (_noMoreRespawns)
        {
            return;
        }

        Transform _nyah = NyahControl.Instance.transform;
        _nyah.position = SaveInfo.Instance.LastCheckpoint();
        // Clears the velocity so her speed from before the teleport does not carry on at the
        // checkpoint.
        _nyah.GetComponent<Rigidbody>().velocity = Vector3.zero;

        GameObject _firefly = FriendScript.Instance.gameObject;
        if (_fireflyRespawnPositioning == FireflyPositioning.Hidden)
        {
            _firefly.SetActive(false);
        }
        else
        {
            // Activating here brings back a firefly that an earlier Hidden respawn switched off.
            _firefly.SetActive(true);
            _firefly.transform.position = _nyah.position + _fireflyOffset;
        }

        if (NyahRespawned != null)
        {
            NyahRespawned();
        }
    }
}
