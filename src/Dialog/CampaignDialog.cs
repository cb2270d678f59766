using UnityEngine;

namespace ZigZagNyampoo.Dialog {
	public class CampaignDialog : MonoBehaviour {

		/// <summary>
		/// Puts this dialog on the clear screen's overlay panel and shows the panel.
		/// </summary>
		public void SetCallFromClearDialog(GameObject overlay) {
			transform.parent = overlay.transform;
			overlay.SetActive(true);
		}
	}
}
