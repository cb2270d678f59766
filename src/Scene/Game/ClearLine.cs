/*
 * Tells the GameController that the stage is cleared when a player-tagged collider leaves this
 * trigger.
 */
using UnityEngine;
using ZigZagNyampoo.Manager;
using Belravio.Util;
using ZigZagNyampoo.Scene.Game;
using ZigZagNyampoo.Const;

namespace ZigZagNyampoo.Scene.Game {
	public class ClearLine : MonoBehaviour {
		
		void OnTriggerExit(Collider other) {
			if (other.gameObject.CompareTag(TagName.Player)) {
				GameController.GetGameController().OnClear();
			}
		}

	}
}
