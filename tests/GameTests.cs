/*
 * Plays the Game scene through Play: each test restarts the host, loads the scene with a mode and
 * stage, then types timed commands such as "wait 2.1" and "tap" and checks GameController's state,
 * the objects present and the printed lines. Controller calls GetGameController on every access
 * instead of caching it. Tiles counts FloorContainer's direct children, and the tests use that
 * count to measure course building and falling. Save data, GameManager, Screen and Input are
 * static, so a value set between loads carries into the next load of the same test.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZigZagNyampoo.Manager;
using ZigZagNyampoo.Scene.Game;

/// <summary>
/// The Game scene as the host builds it, played with taps.
/// </summary>
public class GameTests {
	private static GameController Controller { get { return GameController.GetGameController(); } }

	/// <summary>
	/// Cast is needed because Transform enumerates only as a non-generic IEnumerable; grandchildren
	/// are not counted.
	/// </summary>
	private static int Tiles { get { return Play.Find("FloorContainer").transform.Cast<Transform>().Count(); } }

	/// <summary>
	/// The debug course: two Fast runs of 3; this turns at the corner, so the player clears it.
	/// </summary>
	private static readonly string[] ClearDebugCourse = { "wait 2.1", "tap", "wait 0.8", "tap", "wait 3" };

	[Fact]
	public void StageComesFromItsJsonAndItsNumberIsShown() {
		Play.Start();
		Play.Load("Game", stage: 1);
		Assert.Equal("1", Play.Get<Text>("TextStage").text);
		Assert.Equal(1 + 19 + 1, Tiles);
		// With the same stage, a debug start drops the expected count from 21 to 8.
		Play.Start(debug: true);
		Play.Load("Game", stage: 1);
		Assert.Equal(1 + 6 + 1, Tiles);
	}

	[Fact]
	public void UnsupportedAspectFitsTheViewsTo9By16() {
		Play.Start();
		// This is set after Start and before Load, so the scene sees 1440 × 1920. A 9:16 view of
		// that height is 1080 wide, which is 0.75 of 1440 and leaves (1 − 0.75) / 2 = 0.125 on
		// each side. The container is expected at 1080 × 0.75 = 810.
		Screen.width = 1440;
		Play.Load("Game");
		Assert.Equal(1080 * 0.75f, Play.Get<RectTransform>("Container").sizeDelta.x, 2);
		Assert.Equal(0.75f, Play.Get<Camera>("GameCamera").rect.width, 3);
		Assert.Equal(0.125f, Play.Get<Camera>("SkyCamera").rect.x, 3);
	}

	[Fact]
	public void CourseIsBuiltInBatchesAsTilesFallIntoTheHole() {
		Play.Start();
		Play.Load("Game", stage: 100);
		int first = Tiles;
		Assert.InRange(first, 81, 90);
		Assert.Null(Play.Find("FloorGoal(Clone)"));
		Play.Run("wait 2.1", "tap", "wait 1.3", "tap", "wait 2");
		Assert.Equal(GameState.Play, Controller.State);
		int fallen = first - Tiles;
		Assert.InRange(fallen, 1, 3);
		Assert.Contains(Play.Find("FloorContainer").transform.Cast<Transform>(), t => t.FindChild("Left").gameObject.activeSelf && t.FindChild("Right").gameObject.activeSelf);
		// The fallen tiles already count as removals, so this loop stops one short of first / 2.
		// With first = 86 and fallen = 2 it makes 40 calls for a total of 42, and the tile count
		// must not change.
		for (int i = fallen + 1; i < first / 2; i++) Controller.OnRemoveFloor();
		Assert.Equal(first - fallen, Tiles);
		// The removal that reaches first / 2 (the 43rd in that example) builds the rest of the
		// course. The count becomes 1 + 91 + 1 less the tiles already fallen, and the goal tile
		// appears.
		Controller.OnRemoveFloor();
		Assert.Equal(1 + 91 + 1 - fallen, Tiles);
		Assert.NotNull(Play.Find("FloorGoal(Clone)"));
	}

	[Fact]
	public void OpeningCameraMoveLeadsToReadyAndATapStartsPlay() {
		Play.Start();
		Play.Load("Game");
		Play.Run("tap", "wait 1.5");
		Assert.Equal(GameState.StartAnimation, Controller.State);
		Assert.NotNull(Play.Find("BackLeft"));
		// 1.5 + 0.6 = 2.1 seconds, the lead-in other tests wait before their first tap so that it
		// lands in Ready.
		Play.Run("wait 0.6");
		Assert.Equal(GameState.Ready, Controller.State);
		Assert.Null(Play.Find("BackLeft"));
		Assert.Equal(new Vector3(0, 5, -6).ToString(), Play.Find("GameCamera").transform.position.ToString());
		Play.Run("tap");
		Assert.Equal(GameState.Play, Controller.State);
	}

	[Fact]
	public void TapsTurnThePlayerAndEveryFifthMakesANoise() {
		Play.Start();
		Assert.Matches("BGM bgm_game_[1-6]", Play.Load("Game"));
		Play.Run("wait 2.1");
		Transform player = Play.Find("Player").transform;
		float x = player.position.x;
		Play.Run("tap", "wait 0.2");
		Assert.True(player.position.x > x);
		Assert.True(Play.Find("FloorContainer").transform.position.z < 0);
		x = player.position.x;
		Play.Run("tap");
		Assert.True(player.position.x < x);
		Assert.DoesNotContain("se_game_noise", Play.Run("tap", "tap"));
		// This is the fifth tap since Ready, counting the one that started play.
		Assert.Contains("SE se_game_noise", Play.Run("tap"));
	}

	[Theory]
	[InlineData(GameMode.Normal, FloorType.Slow, 1.08f, "SE se_game_speed_down")]
	[InlineData(GameMode.Hard, FloorType.Fast, 3.6f, "SE se_game_speed_up")]
	[InlineData(GameMode.VeryHard, FloorType.Normal, 3.0f, "")]
	public void FloorTypesChangeTheSpeed(GameMode mode, FloorType type, float speed, string sound) {
		Play.Start();
		Play.Load("Game", mode);
		Controller.OnChangeSpeed(FloorType.Slow);
		Controller.OnChangeSpeed(FloorType.Fast);
		Controller.OnChangeSpeed(type);
		Assert.Equal(speed, Controller.Speed, 3);
		// Run with no lines returns everything printed since Load, so the sounds of the earlier
		// Slow and Fast calls are in it too.
		Assert.Contains(sound, Play.Run());
	}

	[Fact]
	public void RandomFloorRollsOnlyWhenTheTypeChanges() {
		Play.Start();
		Play.Load("Game");
		Controller.OnChangeSpeed(FloorType.Random);
		float speed = Controller.Speed;
		// 1.8 × 0.6 = 1.08 is also the Slow speed expected in Normal mode in
		// FloorTypesChangeTheSpeed.
		Assert.Contains(speed, new[] { 1.8f, 1.8f * 0.6f, 1.8f * 1.5f });
		for (int i = 0; i < 20; i++) Controller.OnChangeSpeed(FloorType.Random);
		Assert.Equal(speed, Controller.Speed);
	}

	[Fact]
	public void FirstClearIsSavedAndRankedAndAReplayAddsNothing() {
		Play.Start(debug: true);
		Play.Load("Game", stage: 2);
		string printed = Play.Run(ClearDebugCourse);
		Assert.Contains("ranking count_clear 1", printed);
		Assert.Contains("scene Clear", printed);
		// Stage 2 is index 1. The cleared count goes to 1, and the enabled maximum rises from the
		// fresh default of 3 to 5.
		Assert.True(PlayerPrefsManager.ClearedStageNormal[1]);
		Assert.Equal(1, PlayerPrefsManager.ClearedStageCountNormal);
		Assert.Equal(5, PlayerPrefsManager.MaxStageEnableNormal);
		// The scene is loaded again without Play.Start, so the save from the first clear is kept
		// and the replay must not count again.
		Play.Load("Game", stage: 2);
		Assert.Contains("scene Clear", Play.Run(ClearDebugCourse));
		Assert.Equal(1, PlayerPrefsManager.ClearedStageCountNormal);
	}

	[Fact]
	public void LeavingTheCourseFallsThenFailsWithTheDialogAndTheResultAD() {
		Play.Start(debug: true);
		Play.Load("Game");
		string printed = Play.Run("wait 2.1", "tap", "wait 5");
		Assert.True(printed.IndexOf("SE se_game_falling") < printed.IndexOf("analytics ゲームオーバー"));
		Assert.True(printed.IndexOf("SE se_result_fail") < printed.IndexOf("native showResultAD()"));
		Assert.Equal(GameState.Failure, Controller.State);
		Assert.NotNull(Play.Find("FailureDialog(Clone)"));
		Assert.Null(Play.Find("Player"));
		Assert.Equal(15, Application.targetFrameRate);
		// RemovedAD is set without a restart, and the next load already honours it.
		PlayerPrefsManager.RemovedAD = true;
		Play.Load("Game");
		Assert.DoesNotContain("showResultAD", Play.Run("wait 2.1", "tap", "wait 5"));
	}

	[Fact]
	public void PauseStopsTimeAndResumesToTheStateBefore() {
		Play.Start();
		Play.Load("Game");
		Play.Run("back");
		Assert.Equal(GameState.Pause, Controller.State);
		Assert.Equal(0, Time.timeScale);
		Play.Run("wait 3");
		Play.Run("send PauseDialog(Clone) OnClickResume");
		Assert.Equal(GameState.StartAnimation, Controller.State);
		// Time stood still during the 3-second wait, so the full 2.1-second lead-in is still
		// needed before the tap.
		Play.Run("wait 2.1", "tap", "suspend");
		Assert.Equal(GameState.Pause, Controller.State);
		float z = Play.Find("FloorContainer").transform.position.z;
		// With timeScale at 0, a second of frames must not move the course.
		Play.Run("wait 1");
		Assert.Equal(z, Play.Find("FloorContainer").transform.position.z);
		Play.Run("send PauseDialog(Clone) OnClickResume");
		Assert.Equal(GameState.Play, Controller.State);
		Assert.Equal(1, Time.timeScale);
		Play.Run("back");
		Assert.Contains("scene Top", Play.Run("send PauseDialog(Clone) OnClickTop"));
		// Leaving for the title from the pause dialog restores timeScale; otherwise the next scene
		// would start frozen.
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void FallCannotBePaused() {
		Play.Start(debug: true);
		Play.Load("Game");
		// On the debug course a single tap leaves the player falling 1.2 seconds later, and back
		// is then ignored.
		Play.Run("wait 2.1", "tap", "wait 1.2", "back");
		Assert.Equal(GameState.Fall, Controller.State);
		Assert.Null(Play.Find("PauseDialog(Clone)"));
	}

	[Theory]
	[InlineData(GameMode.Normal, "ふつうの7面をクリアできず！")]
	[InlineData(GameMode.VeryHard, "げきムズの7面をクリアできず！")]
	public void FailureDialogRetriesGoesToTopAndShares(GameMode mode, string text) {
		Play.Start(debug: true);
		Play.Load("Game", mode, 7);
		Play.Run("wait 2.1", "tap", "wait 4");
		Assert.Contains("native shareFacebook(ムズい。。ↀωↀ… " + text, Play.Run("send FailureDialog(Clone) OnClickFacebook"));
		Assert.Contains("native shareTwitter(ムズい。。ↀωↀ… " + text, Play.Run("send FailureDialog(Clone) OnClickTwitter"));
		Assert.Contains("scene Game", Play.Run("send FailureDialog(Clone) OnClickRetry"));
		// Retry reloads Game on the same stage, and the next lines play it without another Load.
		Assert.Equal(7, GameManager.Instance.Stage);
		Play.Run("wait 2.1", "tap", "wait 4");
		Assert.Contains("scene Top", Play.Run("send FailureDialog(Clone) OnClickTop"));
	}

	[Fact]
	public void TestPlayerWalksWithTheAxesAndFallsOffAnEdge() {
		Play.Start();
		Play.Load("Game");
		GameObject walker = new GameObject("TestPlayer") { tag = "Player" };
		walker.transform.position = new Vector3(0, 1.5f, 0);
		walker.AddComponent<Animator>();
		walker.AddComponent<CapsuleCollider>().radius = 0.25f;
		walker.AddComponent<Rigidbody>();
		// TestPlayer is added last. AddComponent wakes each new component at once, so the
		// Animator, collider and Rigidbody already exist when it wakes.
		walker.AddComponent<TestPlayer>();
		for (int i = 0; i < 15; i++) {
			Input.axes["Horizontal"] = -1;
			Play.Run("wait 0");
		}
		Assert.Equal(-0.5f, walker.transform.position.x, 2);
		Assert.Equal(-90, walker.transform.eulerAngles.y, 2);
		Assert.Equal(1.5f, walker.transform.position.y, 2);
		for (int i = 0; i < 15; i++) {
			Input.axes["Horizontal"] = -1;
			Play.Run("wait 0");
		}
		// Fifteen more frames carry the walker past the floor's edge, where the physics stub lets
		// it fall.
		Assert.True(walker.transform.position.y < 1);
	}

	[Fact]
	public void BackgroundFacesItsTarget() {
		Play.Start();
		Play.Load("Game");
		Transform background = Play.Find("Background").transform;
		Transform target = Play.Find("GameCamera").transform;
		Assert.Equal(Quaternion.LookRotation(target.position - background.position).eulerAngles.ToString(), background.eulerAngles.ToString());
	}
}
