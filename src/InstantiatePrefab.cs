using UnityEngine;

/// <summary>
/// Makes short lived copies of its prefabs, such as effects.
/// </summary>
public class InstantiatePrefab : MonoBehaviour
{
    public GameObject[] _prefabs;

    public void MakePrefab(int _index, Vector3 _position, Quaternion _rotation, float _lifetime)
    {
        MakeParentedPrefab(_index, _position, _rotation, null, _lifetime);
    }

    public void MakeParentedPrefab(int _index, Vector3 _position, Quaternion _rotation, Transform _parent, float _lifetime)
    {
        GameObject _copy = Instantiate(_prefabs[_index], _position, _rotation, _parent);
        Destroy(_copy, _lifetime);
    }
}
