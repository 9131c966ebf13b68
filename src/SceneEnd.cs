/*
 * Ends a level once, when the NyahControl body first enters the trigger, choosing the action from
 * _scene. SceneEnded is public and can also be called directly, which bypasses the once-only flag.
 */
using UnityEngine;

public class SceneEnd : MonoBehaviour
{
   public Scene _scene;

   bool _triggered;

   void OnTriggerEnter(Collider _col)
   {
      if(NyahControl.Instance != null && !_triggered) {
         if(_col.gameObject == NyahControl.Instance.gameObject) {
         _triggered = true;
         SceneEnded();
         }
      }
   }

   public void SceneEnded()
   {
      EasySaveLoad _esl = EasySaveLoad.Instance;
      // Scene.none matches neither branch and does nothing.
      if(_scene == Scene.city) {
         _esl.SaveSceneAndCheckpoint("TheDesert", Vector3.zero);
      }
      else if(_scene == Scene.endApartment) {
         _esl.DeleteGameData(false, false, true);
         _esl.SaveEndGameStats();
         NyahControl.Instance._canMove = false;
      }
   }

   #region Public Variables
   public enum Scene
   {
      none,
      endApartment,
      city,
   }
   #endregion
}
