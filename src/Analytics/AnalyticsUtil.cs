/*
 * Passes an event name, with no parameters, to Unity Analytics as a custom event.
 */
namespace ZigZagNyampoo.Analytics {
	public static class AnalyticsUtil {

		public static void SendAnalytics(string eventName) {
			UnityEngine.Analytics.Analytics.CustomEvent(eventName);
		}
	}
}
