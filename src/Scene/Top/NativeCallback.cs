/*
 * Handlers for string messages from the native plugin; none of them uses its argument.
 */
using UnityEngine;

namespace ZigZagNyampoo.Scene.Top {
	public class NativeCallback : MonoBehaviour {

		public GameController gameController;
		public GameObject ButtonAD;

		private void OnSelectedAppQuit(string str) {
			Debug.Log("Quit App");
			Application.Quit();
		}

		private void CompleteRemoveAD(string str) {
			Debug.Log("Complete Remove AD");
			// The flag is saved before hiding the ad so GameController.Awake and ShowResultAD skip
			// ads on later loads.
			ZigZagNyampoo.Manager.PlayerPrefsManager.RemovedAD = true;
			gameController.RemoveAD();
		}

		private void ComoleteIOSRelease(string str) {
			ButtonAD.SetActive(true);
		}
	}
}
