using UnityEngine;

/// <summary>
/// Script which nabs all of the items which are part of a collectable group (with SaveInfo script) and enables any which have their 'active status' stored as 'true'
/// </summary>
public class OpeningScreenAltar : MonoBehaviour
{
    public Transform _itemParent;

    private void Start()
    {
        ActivateSavedItems();
    }

    public void ActivateSavedItems()
    {
        SaveInfo _saveInfoScript = SaveInfo.Instance;

        // Every direct child is shown or hidden by its saved status, looked up by GameObject name,
        // so renaming a child changes which entry it reads.
        for (int i = 0; i < _itemParent.childCount; i++)
        {
            GameObject _collectible = _itemParent.GetChild(i).gameObject;
            _collectible.SetActive(_saveInfoScript.GetAltarItemStatus(_collectible.name));
        }
    }
}
