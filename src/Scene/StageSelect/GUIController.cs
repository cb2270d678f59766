using UnityEngine;

using Belravio.Util;

using ZigZagNyampoo.Manager;
using ZigZagNyampoo.Const;

namespace ZigZagNyampoo.Scene.StageSelect
{
	public class GUIController : MonoBehaviour
	{
		/// <summary>
		/// A stage above the mode's playable maximum is locked. The tutorial comes first until it
		/// has been shown once.
		/// </summary>
		public void OnClickStage(int stage)
		{
			Log.D("Click Stage: " + stage);
			if (stage > GetMaxStageEnable())
			{
				return;
			}
			SoundManager.Instance.PlaySE("se_select_button");

			GameManager.Instance.Stage = stage;
			Application.LoadLevel(PlayerPrefsManager.ShowedTutorial ? SceneName.Game : SceneName.Tutorial);
		}

		private int GetMaxStageEnable()
		{
			switch (GameManager.Instance.Mode)
			{
			case GameMode.Normal:
				return PlayerPrefsManager.MaxStageEnableNormal;
			case GameMode.Hard:
				return PlayerPrefsManager.MaxStageEnableHard;
			case GameMode.VeryHard:
				return PlayerPrefsManager.MaxStageEnableVeryHard;
			default:
				return 0;
			}
		}
	}
}
