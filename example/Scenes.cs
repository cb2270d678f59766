// The console host's scenes: each builder makes a scene's objects, named as the scripts find them,
// with their fields set as the editor would; blank sprites and clips stand in for the missing art.
using System.Linq;
using NendUnityPlugin.AD;
using UnityEngine;
using UnityEngine.UI;
using ZigZagNyampoo.Dialog;
using ZigZagNyampoo.Manager;
using ZigZagNyampoo.Scene.Game;
using ZigZagNyampoo.Scene.Game.Dialog;
using TopScene = ZigZagNyampoo.Scene.Top;
using ModeSelectScene = ZigZagNyampoo.Scene.ModeSelect;
using StageSelectScene = ZigZagNyampoo.Scene.StageSelect;
using TutorialScene = ZigZagNyampoo.Scene.Tutorial;
using GameScene = ZigZagNyampoo.Scene.Game;
using ClearScene = ZigZagNyampoo.Scene.Clear;

/// <summary>
/// Engine.Load calls each builder with its building flag set and runs AwakePending only after it
/// returns, so every field set here is in place before any script in the scene wakes.
/// </summary>
public static class Scenes {
	/// <summary>
	/// Host.Start calls this just before Engine.Load("Top"). A scene name that Engine.Load or
	/// Application.LoadLevel asks for and that is missing here makes the Scenes lookup throw.
	/// </summary>
	public static void Register() {
		Engine.Scenes["Top"] = Top;
		Engine.Scenes["ModeSelect"] = ModeSelect;
		Engine.Scenes["StageSelect"] = StageSelect;
		Engine.Scenes["Tutorial"] = Tutorial;
		Engine.Scenes["Game"] = Game;
		Engine.Scenes["Clear"] = Clear;
	}

	private static void Top() {
		SoundManager sound = Make<SoundManager>("SoundManager");
		// This makes seven music clips: bgm_others first, then Range(1, 6) adds bgm_game_1 to
		// bgm_game_6, so bgm_game_3 sits at index 3.
		sound.BGM = Clips(new[] { "bgm_others" }.Concat(Enumerable.Range(1, 6).Select(i => "bgm_game_" + i)).ToArray());
		sound.SE = Clips("se_select_button", "se_select_gamestart", "se_result_success", "se_result_fail", "se_game_speed_up", "se_game_speed_down", "se_game_noise", "se_game_falling");
		TopScene.GameController game = Make<TopScene.GameController>("GameController");
		game.NendAD = Make<NendAdBanner>("NendAD");
		game.ButtonRemoveAD = new GameObject("ButtonRemoveAD");
		Make<TopScene.GUIController>("GUIController");
		Make<TopScene.InputController>("InputController");
		// The callback is wired to this scene's game controller and to a ButtonAD that starts
		// hidden.
		TopScene.NativeCallback callback = Make<TopScene.NativeCallback>("NativeCallback");
		callback.gameController = game;
		callback.ButtonAD = Inactive("ButtonAD");
	}

	private static void ModeSelect() {
		ModeSelectScene.GUIController gui = Make<ModeSelectScene.GUIController>("GUIController");
		gui.ButtonDebugAllEnable = Inactive("ButtonDebugAllEnable");
		gui.ButtonHard = Button("ButtonHard");
		gui.ButtonVeryHard = Button("ButtonVeryHard");
		// These are blank sprites with only names, so Host's show command, which prints an Image's
		// sprite name, tells the locked and unlocked buttons apart.
		gui.SpriteButtonHardLock = new Sprite { name = "button_hard_lock" };
		gui.SpriteButtonHard = new Sprite { name = "button_hard" };
		gui.SpriteButtonVeryHardLock = new Sprite { name = "button_very_hard_lock" };
		gui.SpriteButtonVeryHard = new Sprite { name = "button_very_hard" };
		Make<ModeSelectScene.InputController>("InputController");
		Make<ModeSelectScene.NativeCallback>("NativeCallback").ObjectGUIController = gui.gameObject;
	}

	private static void StageSelect() {
		Make<StageSelectScene.GUIController>("GUIController");
		Make<StageSelectScene.InputController>("InputController");
	}

	private static void Tutorial() {
		RectTransform contents = Make<RectTransform>("Contents");
		// anchorMin stays (0, 0), so the stub's rect is 1080 * 1 + 0 = 1080 wide and 1920 * 1 -
		// 620 = 1300 high.
		contents.anchorMax = new Vector2(1, 1);
		contents.sizeDelta = new Vector2(0, -620);
		Make<TutorialScene.GUIController>("GUIController").Contents = contents.gameObject;
		Make<TutorialScene.InputController>("InputController");
	}

	private static void Game() {
		GameScene.GameController game = Make<GameScene.GameController>("GameController");
		FloorCreater creater = Make<FloorCreater>("FloorCreater");
		FloorContainer container = Make<FloorContainer>("FloorContainer");
		creater.FloorContainer = container.gameObject;
		// The held floors go to FloorCreater as prefabs. FloorStart below is not held and stays in
		// the scene under the container.
		creater.FloorNormal = Engine.Hold(Floor("FloorNormal", FloorType.Normal, 1));
		creater.FloorSlow = Engine.Hold(Floor("FloorSlow", FloorType.Slow, 1));
		creater.FloorFlast = Engine.Hold(Floor("FloorFlast", FloorType.Fast, 1));
		creater.FloorRandom = Engine.Hold(Floor("FloorRandom", FloorType.Random, 1));
		GameObject goal = Floor("FloorGoal", FloorType.Normal, 2);
		// ClearLine is parented to the goal before Hold, because Hold marks children only as it
		// walks them at that moment. A child added afterwards would stay a live scene object.
		Trigger<ClearLine>("ClearLine", new Vector3(0, 1, 0), new Vector3(0.5f, 1, 0.5f)).transform.parent = goal.transform;
		creater.FloorGoal = Engine.Hold(goal);
		Floor("FloorStart", FloorType.Normal, 1).transform.parent = container.transform;
		game.FloorCreaterObject = creater;
		game.FloorContainer = container.gameObject;
		game.FailureDialog = Engine.Hold(Make<FailureDialog>("FailureDialog").gameObject);
		game.PauseDialog = Engine.Hold(Make<PauseDialog>("PauseDialog").gameObject);

		// The capsule's centre 0.5 and height 1 put its bottom at 0.5 + 0.5 - 0.5 = 0.5. That is
		// level with the top of a floor box 1 high centred at y 0.
		GameObject player = new GameObject("Player") { tag = "Player" };
		player.transform.position = new Vector3(0, 0.5f, 0);
		player.AddComponent<Player>();
		player.AddComponent<Animator>();
		CapsuleCollider body = player.AddComponent<CapsuleCollider>();
		body.center = new Vector3(0, 0.5f, 0);
		body.radius = 0.25f;
		body.height = 1;
		player.AddComponent<Rigidbody>();

		Camera camera = Make<Camera>("GameCamera");
		game.GameCameraObject = camera.gameObject.AddComponent<GameCamera>();
		game.GameCameraObject.Player = player;
		iTweenPath path = Make<iTweenPath>("ReadyPath");
		path.pathName = "ReadyPath";
		path.nodes = new[] { new Vector3(-6, 8, 8), new Vector3(-4, 6, -2), new Vector3(0, 5, -6) };
		Make<Camera>("SkyCamera").gameObject.AddComponent<SkyCamera>();
		// Its CameraTarget is the game camera's object, not the sky camera's.
		Make<Backgound>("Background").CameraTarget = camera.gameObject;

		// Hole is a 200 by 200 sheet at y -4. FallFloor and PassFloor are walls 200 wide and 4
		// high at z -3 and z -2.
		Trigger<Hole>("Hole", new Vector3(0, -4, 0), new Vector3(200, 1, 200));
		Trigger<FallFloor>("FallFloor", new Vector3(0, 0, -3), new Vector3(200, 4, 1));
		Trigger<PassFloor>("PassFloor", new Vector3(0, 0, -2), new Vector3(200, 4, 1));

		GameScene.GUIController gui = Make<GameScene.GUIController>("GUIController");
		gui.TextStage = Make<Text>("TextStage").gameObject;
		RectTransform frame = Make<RectTransform>("Container");
		// With the anchors left at (0, 0), the stub's rect is just sizeDelta: 1080 by 1920, the
		// same as Screen's size.
		frame.sizeDelta = new Vector2(1080, 1920);
		gui.Container = frame.gameObject;
		Make<GameScene.InputController>("InputController");
	}

	private static void Clear() {
		ClearScene.GUIController gui = Make<ClearScene.GUIController>("GUIController");
		// ButtonNext starts shown, and the other three objects start hidden.
		// CampaignDialog.SetCallFromClearDialog puts a dialog under an overlay and shows the
		// overlay.
		gui.ButtonNext = new GameObject("ButtonNext");
		gui.ButtonCampaign = Inactive("ButtonCampaign");
		gui.ImageLastStage = Inactive("ImageLastStage");
		gui.CampaignDialog = Engine.Hold(Make<CampaignDialog>("CampaignDialog").gameObject);
		gui.PanelOverlay = Inactive("PanelOverlay");
	}

	/// <summary>
	/// This makes a fresh object under the name the scripts look it up by, with one T component. It
	/// returns the component, so callers reach the object through .gameObject.
	/// </summary>
	private static T Make<T>(string name) where T : Component, new() {
		return new GameObject(name).AddComponent<T>();
	}

	/// <summary>
	/// Engine runs no script on an object that is not active in the hierarchy, so anything parented
	/// under this object stays asleep too.
	/// </summary>
	private static GameObject Inactive(string name) {
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// The Image gives a script a sprite to swap and gives Show a sprite name to print.
	/// </summary>
	private static GameObject Button(string name) {
		GameObject button = new GameObject(name);
		button.AddComponent<Image>();
		button.AddComponent<RectTransform>().sizeDelta = new Vector2(590, 160);
		return button;
	}

	/// <summary>
	/// This makes one blank one-second clip per name, in the order given. The stub AudioSource only
	/// prints the name when a clip is played.
	/// </summary>
	private static AudioClip[] Clips(params string[] names) {
		return names.Select(name => new AudioClip { name = name }).ToArray();
	}

	/// <summary>
	/// A tile: a solid box on a kinematic body, with the planes that the scripts show and hide.
	/// </summary>
	private static GameObject Floor(string name, FloorType type, float size) {
		GameObject floor = new GameObject(name) { tag = "Floor" };
		// size scales only x and z. The goal at 2 becomes 2 by 1 by 2, so its 0.7 box covers 1.4
		// by 1.4.
		floor.transform.localScale = new Vector3(size, 1, size);
		floor.AddComponent<BoxCollider>().size = new Vector3(0.7f, 1, 0.7f);
		floor.AddComponent<Rigidbody>().isKinematic = true;
		floor.AddComponent<Floor>().Type = type;
		foreach (string plane in new[] { "Top", "Left", "Right", "BackLeft", "BackRight" }) {
			new GameObject(plane).transform.parent = floor.transform;
		}
		floor.transform.FindChild("BackLeft").gameObject.SetActive(false);
		floor.transform.FindChild("BackRight").gameObject.SetActive(false);
		return floor;
	}

	/// <summary>
	/// The trigger box keeps its default size, so the object's scale sets its extent.
	/// </summary>
	private static T Trigger<T>(string name, Vector3 position, Vector3 scale) where T : Component, new() {
		T trigger = Make<T>(name);
		trigger.transform.position = position;
		trigger.transform.localScale = scale;
		trigger.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		return trigger;
	}
}
