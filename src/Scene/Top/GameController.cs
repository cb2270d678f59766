/*
 * Sets up the top scene: hides the ad banner and its removal button at Awake if ads were already
 * removed, then starts the menu music.
 */
using UnityEngine;
using Belravio.Util;
using NendUnityPlugin.AD;
using ZigZagNyampoo.Manager;

namespace ZigZagNyampoo.Scene.Top {
	public class GameController : MonoBehaviour {
		public NendAdBanner NendAD;
		public GameObject ButtonRemoveAD;

		private void Awake() {
			if (PlayerPrefsManager.RemovedAD) {
				RemoveAD();
			}
		}

		// Use this for initialization
		void Start () {
			Singleton<SoundManager>.Instance.PlayBGM("bgm_others");
		}

		/// <summary>
		/// Also called by NativeCallback once ad removal completes.
		/// </summary>
		public void RemoveAD() {
			NendAD.Destroy();
			Destroy(ButtonRemoveAD);
		}
	}
}
