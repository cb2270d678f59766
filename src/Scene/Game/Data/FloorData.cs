/*
 * Holds a floor type and a unit count that cannot change after construction, because the setters
 * are private.
 */
using UnityEngine;

namespace ZigZagNyampoo.Scene.Game.Data {
	public class FloorData {

		public FloorData(FloorType type, int unit) {
			this.Type = type;
			this.Unit = unit;
		}

		public FloorType Type { get; private set; }
		public int Unit { get; private set; }
	}
}
