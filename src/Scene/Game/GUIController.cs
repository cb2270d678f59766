/*
 * Shows the stage number from GameManager. On aspects that ScreenUtil does not support, it also
 * letterboxes the UI Container to a 0.5625 (9:16) width-to-height ratio.
 */
using UnityEngine;
using UnityEngine.UI;
using ZigZagNyampoo.Scene.Game;
using ZigZagNyampoo.Manager;
using ZigZagNyampoo.Util;
using Belravio.Util;

namespace ZigZagNyampoo.Scene.Game {
	public class GUIController : MonoBehaviour {

		private const float TargetAspect = 0.5625f;

		public GameObject TextStage;
		public GameObject Container;

		void Awake() {
			TextStage.GetComponent<Text>().text = Singleton<GameManager>.Instance.Stage.ToString();
			SetContainerSize();
		}

		private void SetContainerSize() {
			float nowAspect = (float)Screen.width / Screen.height;
			
			if (ScreenUtil.IsSupportDevice(nowAspect)) {
				Log.D ("Support Device Size");
			} else {
				Log.D ("Not Support Device Size");

				RectTransform rectTransform = Container.GetComponent<RectTransform>();
				// The size is read before the anchors collapse to the center. With equal anchors,
				// sizeDelta is the whole rect size, so the new values set the size directly.
				float width = rectTransform.rect.width;
				float height = rectTransform.rect.height;
				rectTransform.anchorMin = new Vector2(0.5f, 0.5f);
				rectTransform.anchorMax = new Vector2(0.5f, 0.5f);

				// For a screen narrower than 9:16, the height shrinks. For example, 1080×2160
				// gives an aspect of 0.5, so the scale is 0.5 / 0.5625 ≈ 0.889. A wider screen
				// shrinks the width instead.
				if (TargetAspect > nowAspect) {
					Log.D("hoge");
					float scale = nowAspect / TargetAspect;
					rectTransform.sizeDelta = new Vector2(width, height * scale);
				} else {
					Log.D("foo");
					float scale = TargetAspect / nowAspect;
					rectTransform.sizeDelta = new Vector2(width * scale, height);
				}
			}
			
		}
	}
}
