/*
 * Checks SaveInfo's stored values, after the managers and a MainCamera-tagged camera are made and
 * one step has run. It covers lighting colours and light name, camera setup and transform,
 * checkpoint, control map names, lunch-box slots, collectables, altar offerings and the
 * delete-all-on-awake switch.
 */
using UnityEngine;
using Xunit;

public class SaveTests : SceneTest
{
    public SaveTests()
    {
        Level.MakeManagers();
        Make<Camera>("Main Camera", Vector3.zero).gameObject.tag = "MainCamera";
        EngineHost.Step();
    }

    [Fact]
    public void SavesAndReadsBackLightingCameraAndCheckpoint()
    {
        SaveInfo _save = SaveInfo.Instance;
        Assert.Equal(Vector3.zero, _save.LastCheckpoint());

        _save.SaveLighting(new Color(1, 0, 0, 1), new Color(0, 1, 0, 1), new Color(0, 0, 1, 1), "Moon");
        _save.SaveCameraSetup(new Vector3(10, 20, 0), new Vector3(1, 2, 3));
        _save.SaveCheckpoint(new Vector3(4, 5, 6));
        _save.SaveCameraTransform(new Vector3(7, 8, 9), new Vector3(0, 90, 0));
        // LoadCameraSetup is expected to apply the saved setup to the main camera. The second
        // vector becomes its local position, and the first vector's y, 20, becomes its local y
        // angle.
        _save.LoadCameraSetup();

        Assert.Equal(new Color(1, 0, 0, 1), _save.GetFogColor());
        Assert.Equal(new Color(0, 1, 0, 1), _save.GetAmbientColor());
        Assert.Equal(new Color(0, 0, 1, 1), _save.GetBackgroundColor());
        Assert.Equal("Moon", _save.GetLightName());
        Assert.Equal(new Vector3(1, 2, 3), Camera.main.transform.localPosition);
        Assert.Equal(20, Camera.main.transform.localEulerAngles.y, 3);
        Assert.Equal(new Vector3(4, 5, 6), _save.LastCheckpoint());
        Assert.Equal(new Vector3(7, 8, 9), _save.GetSavedCamPosition());
        Assert.Equal(new Vector3(0, 90, 0), _save.GetSavedCamRotation());
    }

    [Fact]
    public void UserControlMapsWinOverTheDefaultsWrittenAtAwake()
    {
        SaveInfo _save = SaveInfo.Instance;
        // Before any save, the maps read back as the gamepad names written at Awake. Each Save*Map
        // call then replaces its map with the keyboard name.
        Assert.Equal("Nyah_Gamepad", _save.GetNyahMap());
        Assert.Equal("Beam_Gamepad", _save.GetBeamMap());
        Assert.Equal("Firefly_Gamepad", _save.GetFireflyMap());

        _save.SaveNyahMap("Nyah_Keyboard");
        _save.SaveBeamMap("Beam_Keyboard");
        _save.SaveFireflyMap("Firefly_Keyboard");
        Assert.Equal("Nyah_Keyboard", _save.GetNyahMap());
        Assert.Equal("Beam_Keyboard", _save.GetBeamMap());
        Assert.Equal("Firefly_Keyboard", _save.GetFireflyMap());
    }

    [Fact]
    public void LunchBoxSlotSevenIsTheOfferingSlot()
    {
        SaveInfo _save = SaveInfo.Instance;
        // Unsaved slots read "Slot Vacant". Slot 1 keeps what is saved and goes back to vacant on
        // delete. Slot 7 reads "Offering Slot" and a rotation of 0 in each check, whatever is
        // saved or deleted for it.
        Assert.Equal("Slot Vacant", _save.GetOccupiedSlotData("1"));

        _save.SaveOccupiedSlotData("1", "Apple");
        _save.SaveOccupiedSlotData("7", "Apple");
        _save.SaveItemYRotBySlot("1", 45);
        _save.SaveItemYRotBySlot("7", 45);
        Assert.Equal("Apple", _save.GetOccupiedSlotData("1"));
        Assert.Equal("Offering Slot", _save.GetOccupiedSlotData("7"));
        Assert.Equal(45, _save.GetItemYRotBySlot("1"));
        Assert.Equal(0, _save.GetItemYRotBySlot("7"));

        _save.DeleteSlot("1");
        _save.DeleteSlot("7");
        Assert.Equal("Slot Vacant", _save.GetOccupiedSlotData("1"));
        Assert.Equal("Offering Slot", _save.GetOccupiedSlotData("7"));
    }

    [Fact]
    public void CollectablesAndOfferedAltarItems()
    {
        SaveInfo _save = SaveInfo.Instance;
        // A collectable with no saved state reads 1 and is not on the altar. Saving state 0 and
        // offering it flips both.
        Assert.Equal(1, _save.CollectableActiveStatus("Shell"));
        Assert.False(_save.GetAltarItemStatus("Shell"));

        _save.SaveCollectableState("Shell", 0);
        _save.SaveOfferedItem("Shell");
        Assert.Equal(0, _save.CollectableActiveStatus("Shell"));
        Assert.True(_save.GetAltarItemStatus("Shell"));
    }

    [Fact]
    public void DeleteAllOnAwakeWipesEverySavedKey()
    {
        // Clearing again drops the managers the constructor made, so the new SaveInfo with
        // _deleteAllOnAwake is the one that runs Awake. The unrelated Other key must be gone, but
        // the default Nyah map is present afterwards.
        EngineHost.Clear();
        PlayerPrefs.SetInt("Other", 1);
        Make<SaveInfo>("Save", Vector3.zero)._deleteAllOnAwake = true;
        EngineHost.Step();

        Assert.False(PlayerPrefs.HasKey("Other"));
        Assert.Equal("Nyah_Gamepad", SaveInfo.Instance.GetNyahMap());
    }
}
