/*
 * While the game state is Play, this moves the floor container toward negative Z at the
 * GameController's Speed in units per second, using deltaTime so the motion does not depend on
 * frame rate.
 */
using UnityEngine;
using ZigZagNyampoo.Manager;
using Belravio.Util;
using ZigZagNyampoo.Scene.Game;

namespace ZigZagNyampoo.Scene.Game {
	public class FloorContainer : MonoBehaviour {
		
		private GameController gameController;

		void Awake() {
			gameController = GameController.GetGameController();
		}

		void Update() {
			if (gameController.State != GameState.Play) return;
			this.transform.position += Vector3.back * (Time.deltaTime * gameController.Speed);
		}
	}
}
