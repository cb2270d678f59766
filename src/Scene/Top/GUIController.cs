/*
 * Handles the title screen's buttons. Each handler logs the click and plays se_select_button, then
 * either loads the mode select scene or calls one NativePlugin method: ranking, ad removal or
 * developer.
 */
using UnityEngine;

using Belravio.Util;

using ZigZagNyampoo.Manager;
using ZigZagNyampoo.Util;
using ZigZagNyampoo.Const;

namespace ZigZagNyampoo.Scene.Top
{
	public class GUIController : MonoBehaviour
	{
		public void OnClickStart()
		{
			Log.D("Click Start");
			SoundManager.Instance.PlaySE("se_select_button");

			Application.LoadLevel(SceneName.ModeSelect);
		}

		public void OnClickRanking()
		{
			Log.D("Click Ranking");
			SoundManager.Instance.PlaySE("se_select_button");

			NativePlugin.ShowRanking();
		}

		public void OnClickRemoveAD()
		{
			Log.D("Click Remove AD");
			SoundManager.Instance.PlaySE("se_select_button");

			NativePlugin.RemoveAD();
		}

		public void OnClickDeveloper()
		{
			Log.D("Click Developer");
			SoundManager.Instance.PlaySE("se_select_button");

			NativePlugin.OpenDeveloper();
		}
	}
}
