namespace ZigZagNyampoo.Scene.Game {
	/// <summary>
	/// In this order the values match the stage JSON's type 0 to 3.
	/// </summary>
	public enum FloorType {
		Normal,
		Slow,
		Fast,
		Random
	}
}
