/*
 * Names the game scene's states, with values from 0 (StartAnimation) to 6 (Clear).
 */
namespace ZigZagNyampoo.Scene.Game {
	public enum GameState {
		StartAnimation,
		Ready,
		Play,
		Pause,
		Fall,
		Failure,
		Clear
	}
}
