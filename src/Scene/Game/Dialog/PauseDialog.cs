/*
 * Pause dialog buttons. Both play the select sound and resume the game. Resume then destroys the
 * dialog, and Top loads the top scene instead.
 */
using UnityEngine;
using Belravio.Util;
using ZigZagNyampoo.Manager;
using ZigZagNyampoo.Scene.Game;
using ZigZagNyampoo.Const;

namespace ZigZagNyampoo.Scene.Game.Dialog {
	public class PauseDialog : MonoBehaviour {

		public void OnClickResume() {
			Log.D("Click Resume");
			Singleton<SoundManager>.Instance.PlaySE("se_select_button");
			GameController.GetGameController().OnResume();
			Destroy(gameObject);
		}

		public void OnClickTop() {
			Log.D("Click Top");
			Singleton<SoundManager>.Instance.PlaySE("se_select_button");
			GameController.GetGameController().OnResume();
			Application.LoadLevel(SceneName.Top);
		}

	}
}
