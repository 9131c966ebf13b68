/*
 * Keeps one shared instance that, on Start, walks the direct children of its object and asks
 * SaveInfo for each child's status by name. Each child whose status is 0 has its name added to
 * _inActiveCollectables and is deactivated. Status is looked up by name only, so children that
 * share a name share one saved status.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hides the collectables under it that the save data marks as collected (inactive).
/// </summary>
public class CollectableManager : MonoBehaviour
{
    private static CollectableManager _instance;

    public List<string> _inActiveCollectables = new List<string>();

    public static CollectableManager Instance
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

    void Start()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            GameObject _collectable = transform.GetChild(i).gameObject;

            if (SaveInfo.Instance.CollectableActiveStatus(_collectable.name) == 0)
            {
                _inActiveCollectables.Add(_collectable.name);
                _collectable.SetActive(false);
            }
        }
    }
}
