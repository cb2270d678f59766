// Stand-in for the ad banner plug-in (NendUnityPlugin.AD): a banner object that shows no ad.
using UnityEngine;

namespace NendUnityPlugin.AD {
	public class NendAdBanner : MonoBehaviour {
		/// <summary>
		/// Removes the banner.
		/// </summary>
		public void Destroy() {
			Destroy(gameObject);
		}
	}
}
