/*
 * Each frame, pressing Escape asks the shared game controller to pause; the existing comment marks
 * this as a check for the Windows editor.
 */
using UnityEngine;

namespace ZigZagNyampoo.Scene.Game
{
    public class InputController : MonoBehaviour
    {
        /// <summary>
        /// MonoBehaviour::Update()
        /// </summary>
        private void Update()
        {
            //Windowsエディタでの確認用
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                GameController.GetGameController().OnPause();
            }
        }
    }
}
