/*
 * Returns to the mode select scene when Escape or the Android back key is pressed.
 */
using UnityEngine;
using ZigZagNyampoo.Const;

namespace ZigZagNyampoo.Scene.StageSelect {
	public class InputController : MonoBehaviour {
		private void Update () {
			if (Input.GetKeyDown(KeyCode.Escape)) {
				Application.LoadLevel(SceneName.ModeSelect);
			}
		}
	}
}
