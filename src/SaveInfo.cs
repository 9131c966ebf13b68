/*
 * Stores and reads game state in PlayerPrefs under fixed string keys. The state covers lighting
 * colors, two separate camera key sets, a checkpoint, control map names with gamepad defaults,
 * lunch box slots with their item rotations, collectable states and offered altar items. A static
 * instance gives other scripts access. Awake keeps the first instance, optionally wipes every key
 * and then rewrites the default map names. Missing float keys read back as 0, so unsaved colors,
 * camera values and rotations come back as zeros.
 */
using UnityEngine;

public class SaveInfo : MonoBehaviour
{
   static SaveInfo _instance;
   public bool _deleteAllOnAwake;

   Transform _environmentLighting;

   public static SaveInfo Instance
   {
      get { return _instance; }
   }

   void Awake()
   {
      // Destroy takes effect later, so a duplicate still runs the wipe and the default writes
      // below.
      if(_instance != null && _instance != this) {
         Destroy(this.gameObject);
      }
      else {
         _instance = this;
      }
      // The wipe comes before the defaults are written, so the default map names survive it.
      if(_deleteAllOnAwake) {
         PlayerPrefs.DeleteAll();
      }
      SaveControlMapDefaults();
   }

   /// <summary>
   /// Each color is split into one float key per channel, and the light source is stored by name.
   /// </summary>
   public void SaveLighting(Color _fogColor, Color _ambientColor, Color _backgroundColor, string _lightSource)
   {
      PlayerPrefs.SetFloat("_fogColor_r", _fogColor.r);
      PlayerPrefs.SetFloat("_fogColor_g", _fogColor.g);
      PlayerPrefs.SetFloat("_fogColor_b", _fogColor.b);
      PlayerPrefs.SetFloat("_fogColor_a", _fogColor.a);

      PlayerPrefs.SetFloat("_ambientColor_r", _ambientColor.r);
      PlayerPrefs.SetFloat("_ambientColor_g", _ambientColor.g);
      PlayerPrefs.SetFloat("_ambientColor_b", _ambientColor.b);
      PlayerPrefs.SetFloat("_ambientColor_a", _ambientColor.a);

      PlayerPrefs.SetFloat("_bgColor_r", _backgroundColor.r);
      PlayerPrefs.SetFloat("_bgColor_g", _backgroundColor.g);
      PlayerPrefs.SetFloat("_bgColor_b", _backgroundColor.b);
      PlayerPrefs.SetFloat("_bgColor_a", _backgroundColor.a);

      PlayerPrefs.SetString("_enviroLightSource", _lightSource);
   }

   /// <summary>
   /// With nothing saved, each channel is 0, giving transparent black.
   /// </summary>
   public Color GetAmbientColor()
   {
      float _saveR = PlayerPrefs.GetFloat("_ambientColor_r");
      float _saveG = PlayerPrefs.GetFloat("_ambientColor_g");
      float _saveB = PlayerPrefs.GetFloat("_ambientColor_b");
      float _saveA = PlayerPrefs.GetFloat("_ambientColor_a");
      return new Color(_saveR, _saveG, _saveB, _saveA);
   }

   public Color GetFogColor()
   {
      float _saveR = PlayerPrefs.GetFloat("_fogColor_r");
      float _saveG = PlayerPrefs.GetFloat("_fogColor_g");
      float _saveB = PlayerPrefs.GetFloat("_fogColor_b");
      float _saveA = PlayerPrefs.GetFloat("_fogColor_a");
      return new Color(_saveR, _saveG, _saveB, _saveA);
   }

   public Color GetBackgroundColor()
   {
      float _saveR = PlayerPrefs.GetFloat("_bgColor_r");
      float _saveG = PlayerPrefs.GetFloat("_bgColor_g");
      float _saveB = PlayerPrefs.GetFloat("_bgColor_b");
      float _saveA = PlayerPrefs.GetFloat("_bgColor_a");
      return new Color(_saveR, _saveG, _saveB, _saveA);
   }

   public string GetLightName()
   {
      return PlayerPrefs.GetString("_enviroLightSource");
   }

   /// <summary>
   /// Rotation is stored as Euler angles, which LoadCameraSetup turns back into a quaternion.
   /// </summary>
   public void SaveCameraSetup(Vector3 _localRotation, Vector3 _localPosition)
   {
      PlayerPrefs.SetFloat("_camRotX", _localRotation.x);
      PlayerPrefs.SetFloat("_camRotY", _localRotation.y);
      PlayerPrefs.SetFloat("_camRotZ", _localRotation.z);

      PlayerPrefs.SetFloat("_camPosX", _localPosition.x);
      PlayerPrefs.SetFloat("_camPosY", _localPosition.y);
      PlayerPrefs.SetFloat("_camPosZ", _localPosition.z);
   }

   /// <summary>
   /// Reads the keys written by SaveCameraSetup, not the Cam_ keys of SaveCameraTransform, and
   /// applies them to Camera.main in local space.
   /// </summary>
   public void LoadCameraSetup()
   {
      Vector3 _rotation;
      _rotation.x = PlayerPrefs.GetFloat("_camRotX");
      _rotation.y = PlayerPrefs.GetFloat("_camRotY");
      _rotation.z = PlayerPrefs.GetFloat("_camRotZ");

      Vector3 _position;
      _position.x = PlayerPrefs.GetFloat("_camPosX");
      _position.y = PlayerPrefs.GetFloat("_camPosY");
      _position.z = PlayerPrefs.GetFloat("_camPosZ");

      Camera.main.transform.localRotation = Quaternion.Euler(_rotation);
      Camera.main.transform.localPosition = _position;
   }

   /// <summary>
   /// Overwrites any earlier checkpoint, so only one is kept.
   /// </summary>
   public void SaveCheckpoint(Vector3 _checkpointPos)
   {
      PlayerPrefs.SetFloat("_lastCheckPointX", _checkpointPos.x);
      PlayerPrefs.SetFloat("_lastCheckPointY", _checkpointPos.y);
      PlayerPrefs.SetFloat("_lastCheckPointZ", _checkpointPos.z);
      Debug.Log("Saved Checkpoint.");
   }

   public Vector3 LastCheckpoint()
   {
      // Only the X key is checked. Vector3.zero is returned when it is absent, which looks the
      // same as a checkpoint saved at the origin.
      if(PlayerPrefs.HasKey("_lastCheckPointX")) {
         Vector3 _lastCheckpoint;
         _lastCheckpoint.x = PlayerPrefs.GetFloat("_lastCheckPointX");
         _lastCheckpoint.y = PlayerPrefs.GetFloat("_lastCheckPointY");
         _lastCheckpoint.z = PlayerPrefs.GetFloat("_lastCheckPointZ");
         Debug.Log("LastCheckpoint: " + _lastCheckpoint);
         return _lastCheckpoint;
      }
      else {
         Debug.Log("No Checkpoint Found in save data.");
         return Vector3.zero;
      }
   }

   public void SaveNyahMap(string _mapName)
   {
      PlayerPrefs.SetString("ControlMap_User_Nyah", _mapName);
   }

   public void SaveBeamMap(string _mapName)
   {
      PlayerPrefs.SetString("ControlMap_User_Beam", _mapName);
   }

   public void SaveFireflyMap(string _mapName)
   {
      PlayerPrefs.SetString("ControlMap_User_Firefly", _mapName);
   }

   /// <summary>
   /// A user choice wins; otherwise the default written in Awake is returned.
   /// </summary>
   public string GetNyahMap()
   {
      if(PlayerPrefs.HasKey("ControlMap_User_Nyah"))
         return PlayerPrefs.GetString("ControlMap_User_Nyah");
      else
         return PlayerPrefs.GetString("ControlMap_Default_Nyah");
   }

   public string GetBeamMap()
   {
      if(PlayerPrefs.HasKey("ControlMap_User_Beam")) {
         return PlayerPrefs.GetString("ControlMap_User_Beam");
      }
      else {
         return PlayerPrefs.GetString("ControlMap_Default_Beam");
      }
   }

   public string GetFireflyMap()
   {
      if(PlayerPrefs.HasKey("ControlMap_User_Firefly"))
         return PlayerPrefs.GetString("ControlMap_User_Firefly");
      else
         return PlayerPrefs.GetString("ControlMap_Default_Firefly");
   }

   void SaveControlMapDefaults()
   {
      // Defaults live under separate keys from user choices. Saving a user map never changes them,
      // and removing a user key falls back to the gamepad map.
      string _mapKey = "ControlMap_Default_";
      PlayerPrefs.SetString(_mapKey + "Nyah", "Nyah_Gamepad");
      PlayerPrefs.SetString(_mapKey + "Beam", "Beam_Gamepad");
      PlayerPrefs.SetString(_mapKey + "Firefly", "Firefly_Gamepad");
   }

   public void SaveOccupiedSlotData(string _slotName, string _itemName)
   {
      // Slot 7 always stores the text Offering Slot, whatever item is passed.
      if(_slotName != "7")
         PlayerPrefs.SetString("LunchBox_Slot_" + _slotName, _itemName);
      else
         PlayerPrefs.SetString("LunchBox_Slot_" + _slotName, "Offering Slot");
   }

   public string GetOccupiedSlotData(string _slotName)
   {
      string _slotString = "LunchBox_Slot_" + _slotName;
      if(PlayerPrefs.HasKey(_slotString)) {
         return PlayerPrefs.GetString(_slotString);
      }
      else {
         // Callers detect an empty slot by this text.
         return "Slot Vacant";
      }
   }

   public void DeleteSlot(string _slotName)
   {
      // Slot 7 is skipped here, so once saved its entry stays.
      if(_slotName != "7")
         PlayerPrefs.DeleteKey("LunchBox_Slot_" + _slotName);
   }

   public void SaveItemYRotBySlot(string _slotId, float _yRot)
   {
      // Rotation keys are the slot id plus _y_rot with no prefix, and slot 7 is skipped.
      if(_slotId != "7")
         PlayerPrefs.SetFloat(_slotId + "_y_rot", _yRot);
   }

   public float GetItemYRotBySlot(string _slotId)
   {
      // For slot 3 the key is 3_y_rot, and a slot never rotated returns 0.
      if(PlayerPrefs.HasKey(_slotId + "_y_rot"))
         return PlayerPrefs.GetFloat(_slotId + "_y_rot");
      else
         return 0f;
   }

   public void SaveCollectableState(string _name, int _activeStatus)
   {
      PlayerPrefs.SetInt("Collectable_" + _name, _activeStatus);
   }

   public int CollectableActiveStatus(string _name)
   {
      if(PlayerPrefs.HasKey("Collectable_" + _name)) {
         return PlayerPrefs.GetInt("Collectable_" + _name);
      }
      else {
         // Collectables count as active (1) until a state is saved for them.
         return 1;
      }
   }

   public void SaveOfferedItem(string _name)
   {
      // GetAltarItemStatus checks only whether this key exists, not its value.
      PlayerPrefs.SetInt("AltarItem_" + _name, 1);
   }

   public bool GetAltarItemStatus(string _name)
   {
      if(PlayerPrefs.HasKey("AltarItem_" + _name)) {
         return true;
      }
      else {
         return false;
      }
   }

   /// <summary>
   /// Uses the Cam_ keys, which are kept apart from the _cam keys of SaveCameraSetup. The getters
   /// below return these values as plain vectors without moving the camera.
   /// </summary>
   public void SaveCameraTransform(Vector3 _pos, Vector3 _rot)
   {
      PlayerPrefs.SetFloat("Cam_Pos_x", _pos.x);
      PlayerPrefs.SetFloat("Cam_Pos_y", _pos.y);
      PlayerPrefs.SetFloat("Cam_Pos_z", _pos.z);
      PlayerPrefs.SetFloat("Cam_Rot_x", _rot.x);
      PlayerPrefs.SetFloat("Cam_Rot_y", _rot.y);
      PlayerPrefs.SetFloat("Cam_Rot_z", _rot.z);
   }

   public Vector3 GetSavedCamPosition()
   {
      Vector3 _pos = Vector3.zero;
      _pos.x = PlayerPrefs.GetFloat("Cam_Pos_x");
      _pos.y = PlayerPrefs.GetFloat("Cam_Pos_y");
      _pos.z = PlayerPrefs.GetFloat("Cam_Pos_z");
      return _pos;
   }

   public Vector3 GetSavedCamRotation()
   {
      Vector3 _rot = Vector3.zero;
      _rot.x = PlayerPrefs.GetFloat("Cam_Rot_x");
      _rot.y = PlayerPrefs.GetFloat("Cam_Rot_y");
      _rot.z = PlayerPrefs.GetFloat("Cam_Rot_z");
      return _rot;
   }
}
