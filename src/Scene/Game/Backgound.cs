/*
 * Turns this object every frame to face CameraTarget's current position.
 */
using UnityEngine;
using ZigZagNyampoo.Scene.Game;
using Belravio.Util;

namespace ZigZagNyampoo.Scene.Game {
	public class Backgound : MonoBehaviour {

		public GameObject CameraTarget;

		void Update() {
			this.transform.LookAt(CameraTarget.transform.position);
		}

	}
}
