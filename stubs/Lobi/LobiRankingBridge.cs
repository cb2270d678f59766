// Stand-in for the ranking service's SDK (Kayac.Lobi.SDK): no service is reached; the scores sent
// are kept in memory and printed.
using System;
using System.Collections.Generic;

namespace Kayac.Lobi.SDK {
	public static class LobiRankingBridge {
		private static readonly Dictionary<string, long> scores = new Dictionary<string, long>();

		public static void SendRanking(string rankingId, long score) {
			scores[rankingId] = score;
			Console.WriteLine("ranking " + rankingId + " " + score);
		}

		public static void PresentRanking() {
			Console.WriteLine("ranking:" + (scores.Count == 0 ? " none" : ""));
			foreach (KeyValuePair<string, long> score in scores) Console.WriteLine("  " + score.Key + " " + score.Value);
		}
	}
}
