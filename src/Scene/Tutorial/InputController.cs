/*
 * Escape or the Android back key returns from the tutorial to stage selection.
 */
using UnityEngine;
using ZigZagNyampoo.Const;

namespace ZigZagNyampoo.Scene.Tutorial {
	public class InputController : MonoBehaviour {
		private void Update () {
			if (Input.GetKeyDown(KeyCode.Escape)) {
				Application.LoadLevel(SceneName.StageSelect);
			}
		}
	}
}
