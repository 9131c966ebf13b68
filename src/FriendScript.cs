/*
 * Holds the firefly's energy as one shared instance. EnergyRefill adds an amount and clamps the
 * result to 0..1, so 0.25 plus 1 gives 1, and a negative amount drains it no lower than 0.
 */
using UnityEngine;

/// <summary>
/// Nyah's firefly companion and its energy.
/// </summary>
public class FriendScript : MonoBehaviour
{
    private static FriendScript _instance;

    public float _energy = 1;

    public static FriendScript Instance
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

    public void EnergyRefill(float _amount)
    {
        _energy = Mathf.Clamp(_energy + _amount, 0, 1);
    }
}
