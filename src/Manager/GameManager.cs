using UnityEngine;
using Belravio.Util;
using Kayac.Lobi.SDK;
using ZigZagNyampoo.Const;

namespace ZigZagNyampoo.Manager {
	/// <summary>
	/// Holds the chosen mode and stage across scene loads.
	/// </summary>
	public class GameManager : Singleton<GameManager> {

		/// <summary>
		/// 1 is the first stage.
		/// </summary>
		public int Stage = 1;
		public GameMode Mode;

		/// <summary>
		/// Sends the total of first clears of all modes to the ranking.
		/// </summary>
		public void SendLobiRanking() {
			int count = PlayerPrefsManager.ClearedStageCountNormal
				+ PlayerPrefsManager.ClearedStageCountHard
				+ PlayerPrefsManager.ClearedStageCountVeryHard;
			LobiRankingBridge.SendRanking(Constant.LobiRankingID, count);
		}
	}
}
