/*
 * A floor tile that passes its FloorType to the GameController whenever the player collides with
 * it, and that can hide its two back planes.
 */
using UnityEngine;
using ZigZagNyampoo.Manager;
using ZigZagNyampoo.Const;

namespace ZigZagNyampoo.Scene.Game {
	public class Floor : MonoBehaviour {

		public FloorType Type;

		private GameController gameController;

		void Awake() {
			gameController = GameController.GetGameController();
		}

		void OnCollisionEnter(Collision collision) {
			if (collision.gameObject.CompareTag(TagName.Player)) {
				gameController.OnChangeSpeed(Type);
			}
		}

		public void HideBackPlane() {
			// This assumes children named exactly "BackLeft" and "BackRight" exist.
			transform.FindChild("BackLeft").gameObject.SetActive(false);
			transform.FindChild("BackRight").gameObject.SetActive(false);
		}

	}
}
