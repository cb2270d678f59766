/*
 * When a floor-tagged object leaves this trigger, its Rigidbody becomes non-kinematic so physics
 * makes it fall.
 */
using UnityEngine;
using ZigZagNyampoo.Const;

namespace ZigZagNyampoo.Scene.Game {
	public class FallFloor : MonoBehaviour {

		void OnTriggerExit(Collider other) {
			if (other.gameObject.CompareTag(TagName.Floor)) {
				Rigidbody rigidbody = other.gameObject.GetComponent<Rigidbody>();
				// The floor must carry a Rigidbody, because the result is not checked for null.
				rigidbody.isKinematic = false;
			}
		}

	}
}
