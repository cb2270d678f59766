// Stand-in for the maker's campaign client (Belravio.Campaign): no campaign server is reached, so
// no campaign runs unless a period is set here.
using System;
using Belravio.Util;

namespace Belravio.Campaign {
	public class CampaignManager : Singleton<CampaignManager> {
		/// <summary>
		/// The period the campaign server would announce; none by default.
		/// </summary>
		public DateTime StartTime, EndTime;

		public bool IsDuringCampaign() {
			return StartTime <= DateTime.Now && DateTime.Now < EndTime;
		}
	}
}
