/*
 * Fits the camera's viewport and field of view to the screen in Awake, places the camera at the
 * first point of the "ReadyPath" iTween path, and turns it toward Player after every frame.
 * StartAnimation moves the camera along that path for 1.5 seconds. iTween then calls
 * OnCompleteAnimation, which notifies the GameController and removes this component, which ends
 * the look-at tracking.
 */
using UnityEngine;
using ZigZagNyampoo.Util;
using Belravio.Util;

namespace ZigZagNyampoo.Scene.Game {
	public class GameCamera : MonoBehaviour {

		private const float TargetAspect = 0.5625f;

		public GameObject Player;

		void Awake() {
			SetCameraView();
		}

		void Start() {
			this.transform.position = iTweenPath.GetPath("ReadyPath")[0];
			this.transform.LookAt(Player.transform);
		}

		void LateUpdate() {
			this.transform.LookAt(Player.transform);
		}

		public void StartAnimation() {
			iTween.MoveTo(this.gameObject, iTween.Hash("path", iTweenPath.GetPath("ReadyPath"), "time", 1.5f, "easeType", "easeInOutCubic", "oncomplete", "OnCompleteAnimation"));
		}

		private void SetCameraView() {
			Camera camera = gameObject.GetComponent<Camera>();

			float baseAspect = 0.6666667f;
			float nowAspect = (float)Screen.width / Screen.height;
			Log.D("Screen.width: " + Screen.width);
			Log.D("Screen.height: " + Screen.height);
			
			if (ScreenUtil.IsSupportDevice(nowAspect)) {
				Log.D ("Support Device Size");
			} else {
				Log.D ("Not Support Device Size");

				// A narrower screen gets a full-width viewport, centered vertically with height
				// scale. A wider one gets a full-height viewport with width scale.
				if (TargetAspect > nowAspect) {
					float scale = nowAspect / TargetAspect;
					camera.rect = new Rect(0, (1f - scale) * 0.5f, 1f, scale);
				} else {
					float scale = TargetAspect / nowAspect;
					camera.rect = new Rect((1f - scale) * 0.5f, 0, scale, 1f);
				}

				// After letterboxing, the visible area has the target aspect, so the field-of-view
				// calculation uses that aspect.
				nowAspect = TargetAspect;
			}

			float rad = camera.fieldOfView * Mathf.Deg2Rad;
			// Unity's field of view is vertical. Scaling the half-angle tangent by baseAspect /
			// nowAspect keeps the horizontal extent equal to that at 2:3. For example, at 0.5625
			// the tangent grows by a factor of about 1.185.
			float newFovRad = 2.0f * Mathf.Atan(Mathf.Tan(rad * 0.5f) * (baseAspect / nowAspect));
			camera.fieldOfView = newFovRad * Mathf.Rad2Deg;

		}

		/// <summary>
		/// iTween reaches this method by name through the "oncomplete" parameter, so renaming it
		/// breaks the callback.
		/// </summary>
		private void OnCompleteAnimation() {
			GameController.GetGameController().OnCompleteStartAnimation();
			// Destroys only this component, not the camera, so LateUpdate tracking stops.
			Destroy(this);
		}
	}
}
