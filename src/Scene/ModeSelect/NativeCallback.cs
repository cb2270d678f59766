/*
 * Receives completion notices, each by method name with a string argument, and refreshes the hard
 * mode display on the GUIController of the linked object.
 */
using UnityEngine;
using ZigZagNyampoo.Manager;

namespace ZigZagNyampoo.Scene.ModeSelect
{
    public class NativeCallback : MonoBehaviour
    {
        public GameObject ObjectGUIController;

        /// <summary>
        /// Hard解除完了通知処理
        /// </summary>
        /// <param name="str">通知を受け取った値</param>
        void CompleteUnlockHard(string str)
        {
            Debug.Log("CompleteUnlockHard");

            PlayerPrefsManager.UnlockHardMode = true;

            GUIController ctrl = ObjectGUIController.GetComponent<GUIController>();
            ctrl.SetHardModeState();

        }

        /// <summary>
        /// ios復元完了、復元完了通知処理
        /// </summary>
        /// <param name="str">通知を受け取った値</param>
        void ComoleteIOSRelease(string str)
        {

            // Unlike the unlock notice, this one changes no saved flag and only refreshes the
            // GUI's hard mode state.
            GUIController ctrl = ObjectGUIController.GetComponent<GUIController>();
            ctrl.SetHardModeState();
        }


    }
}
