/*
 * Each frame, pressing Escape on the mode select screen loads the Top scene; the existing comment
 * marks this as a check for the Windows editor.
 */
using UnityEngine;
using ZigZagNyampoo.Const;

namespace ZigZagNyampoo.Scene.ModeSelect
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
                Application.LoadLevel(SceneName.Top);
            }
        }
    }
}
