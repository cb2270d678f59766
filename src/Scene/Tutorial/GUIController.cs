/*
 * Shows the tutorial: Start caps the content panel's height, and the start button marks the
 * tutorial as seen and loads the game.
 */
using UnityEngine;
using Belravio.Util;
using UnityEngine.UI;
using ZigZagNyampoo.Manager;
using ZigZagNyampoo.Const;

namespace ZigZagNyampoo.Scene.Tutorial {
	public class GUIController : MonoBehaviour {

		public GameObject Contents;

		private void Start () {
			SetUIPosition();
		}

		private void SetUIPosition() {
			RectTransform rect = Contents.GetComponent<RectTransform>();
			Log.D(rect.rect.height);

			// When taller than 1100, both anchors move to the center so sizeDelta becomes the real
			// size; for example, 1300 high becomes 1100, width kept.
			if (rect.rect.height > 1100) {
				float width = rect.rect.width;
				rect.anchorMin = new Vector2(0.5f, 0.5f);
				rect.anchorMax = new Vector2(0.5f, 0.5f);
				rect.sizeDelta = new Vector2(width, 1100f);
			}
		}
		public void OnClickStart() {
			Log.D("Click Start");
			Singleton<SoundManager>.Instance.PlaySE("se_select_button", null);
			// Saved before loading so the tutorial is recorded as seen.
			ZigZagNyampoo.Manager.PlayerPrefsManager.ShowedTutorial = true;
			Application.LoadLevel(SceneName.Game);
		}
	}
}
