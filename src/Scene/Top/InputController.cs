/*
 * Escape or the Android back key opens the native quit dialog.
 */
using UnityEngine;
using ZigZagNyampoo.Util;

namespace ZigZagNyampoo.Scene.Top {
	public class InputController : MonoBehaviour {
		private void Update () {
			if (Input.GetKeyDown(KeyCode.Escape)) {
				NativePlugin.ShowQuitDialog();
			}
		}
	}
}
