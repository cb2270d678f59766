using UnityEngine;
using System.Runtime.InteropServices;
using ZigZagNyampoo.Manager;
using Kayac.Lobi.SDK;

namespace ZigZagNyampoo.Util {
	public static class NativePlugin {
		#if UNITY_IPHONE
		[DllImport ("__Internal")] static extern void _shareFacebook(string message, string url);
		[DllImport ("__Internal")] static extern void _shareTwitter(string message, string url);
		[DllImport ("__Internal")] static extern void _showUnlockHardDialog(string message, string url);
		[DllImport ("__Internal")] static extern void _showAlertDialog(string message, string url);
		[DllImport ("__Internal")] static extern void _showResultAD();
		[DllImport ("__Internal")] static extern void _removeAD(string message, string url);
		[DllImport ("__Internal")] static extern void _openDeveloper();
		#endif

		private const string JavaClassName = "com.taldanor.zigzagnyampoo.lib.NativePlugin";

		public static void ShareFacebook(string message, string url) {
			using (var jo = new AndroidJavaClass (JavaClassName)) {
				jo.CallStatic ("shareFacebook", message, url);
			}
		}

		public static void ShareTwitter(string message, string url) {
			using (var jo = new AndroidJavaClass (JavaClassName)) {
				jo.CallStatic ("shareTwitter", message, url);
			}
		}

		public static void ShowRanking() {
			LobiRankingBridge.PresentRanking ();

		}

		public static void ShowUnlockHardDialog() {
			using (var jo = new AndroidJavaClass (JavaClassName)) {
				jo.CallStatic ("showUnlocHardDialog", "ジグザグにゃんぷーハマってる！ちょいムズに挑戦 #激ムズジグザグにゃんぷー", "http://link.example/share");
			}
		}

		public static void ShowAlertDialog(string title, string message) {
			using (var jo = new AndroidJavaClass (JavaClassName)) {
				jo.CallStatic ("showAlertDialog", title, message);
			}
		}

		public static void ShowQuitDialog() {
			using (var jo = new AndroidJavaClass (JavaClassName)) {
				jo.CallStatic ("showQuitDialog");
			}
		}

		public static void ShowResultAD() {
			if (PlayerPrefsManager.RemovedAD == true) { return; }
			using (var jo = new AndroidJavaClass (JavaClassName)) {
				jo.CallStatic ("showResultAD");
			}
		}

		public static void RemoveAD() {
			using (var jo = new AndroidJavaClass (JavaClassName)) {
				jo.CallStatic ("removeAD", "ジグザグにゃんぷーハマる #激ムズジグザグにゃんぷー", "http://link.example/share");
			}
		}

		public static void OpenDeveloper() {
			using (var jo = new AndroidJavaClass (JavaClassName)) {
				jo.CallStatic ("openDeveloper");
			}
		}

	}
}
