/*
 * Runs one play session of the game scene. It takes its base speed from the selected mode, builds
 * floors in batches, and starts the sounds and the camera intro. It then moves State from
 * StartAnimation to Ready, then Play, then either Clear or Fall and Failure; Pause can step in
 * during the first three. Every public On* handler checks State first, so a call that arrives in
 * the wrong state does nothing. A first clear saves per-mode progress through PlayerPrefsManager
 * before the Clear scene loads.
 */
#define DEBUG_LOG_ENABLE

using UnityEngine;
using System.Collections;

using Belravio.Util;

using ZigZagNyampoo.Const;
using ZigZagNyampoo.Manager;
using ZigZagNyampoo.Analytics;
using ZigZagNyampoo.Util;

namespace ZigZagNyampoo.Scene.Game
{
	public class GameController : MonoBehaviour
	{
		public FloorCreater	    FloorCreaterObject;
		public GameCamera	    GameCameraObject;
		
		public GameObject		FloorContainer;
		public GameObject       FailureDialog;
		public GameObject       PauseDialog;

		/// <summary>
		/// Each public handler and the tap check in Update test this value first.
		/// </summary>
		public GameState State { get; private set; }
		/// <summary>
		/// Equals defaultSpeed times the scale of the current floor type; only OnChangeSpeed
		/// changes it after Awake.
		/// </summary>
		public float     Speed { get; private set; }

		/// <summary>
		/// Set once in Awake from GameManager.Instance.Mode, so the mode must be chosen before this
		/// scene loads.
		/// </summary>
		private float     defaultSpeed;

		/// <summary>
		/// Holds the raw type last passed in, Random included, so a second Random call in a row is
		/// ignored and not re-rolled. It starts as Normal, so a first Normal call changes nothing.
		/// </summary>
		private FloorType prevFloorType;

		/// <summary>
		/// createdFloorCount is the size of the current batch and removedFloorCount counts down
		/// toward it; OnRemoveFloor uses the pair to decide when to build the next batch.
		/// </summary>
		private int createdFloorCount;
		private int removedFloorCount;

        /// <summary>
        /// The state OnResume goes back to, which is one of StartAnimation, Ready or Play.
        /// </summary>
        private GameState prevPauseState;

		
	// -------------------------------------------------
	// MonoBehaviour methods
	// -------------------------------------------------
	
		void Awake()
		{
			State = GameState.StartAnimation;

			defaultSpeed = GetDefaultSpeed();
			Speed = defaultSpeed;
			
			prevFloorType = FloorType.Normal;
		}
		
		void Start()
		{
			createdFloorCount = FloorCreaterObject.CreateFloor(true);
			// Integer truncation: if 41 floors are created, the first new batch is built on the
			// 20th removal.
			createdFloorCount = (int)(createdFloorCount * 0.5f);	// 囲んだ状態から始まるため半分
			StartCoroutine("StartCameraAnimation");
            
            SoundManager.Instance.StopBGM();
            SoundManager.Instance.PlaySE("se_select_gamestart");
            
            // BGMをランダムで再生
            var bgmList = new string[] { "bgm_game_1", 
                "bgm_game_2",
                "bgm_game_3",
                "bgm_game_4",
                "bgm_game_5",
                "bgm_game_6" };
            // Random.Range with int arguments excludes the upper bound, so index 0 to 5 covers all
            // six tracks.
            SoundManager.Instance.PlayBGM(bgmList[UnityEngine.Random.Range(0, bgmList.Length)]);
		}

		 void Update()
		{
			// Only a press while Ready starts play; taps during the intro, a pause or after the
			// end are ignored.
			if (Input.GetMouseButtonDown(0) &&
			    State == GameState.Ready)
			{
				State = GameState.Play;
			}
		}

		/// <summary>
		/// アプリケーションのポーズイベントを受け取り
		/// </summary>
		void OnApplicationPause(bool pauseStatus)
		{
			Log.D("OnApplicationPause: pauseStatus: " + pauseStatus);
			// Only going into the background is handled; returning does not resume the game, which
			// is left to OnResume.
			if (pauseStatus)
			{
				OnPause();
			}
		}
		
	// -------------------------------------------------
	// public methods
	// -------------------------------------------------

		public static GameController GetGameController()
		{
			// Searches the scene by object name on each call; if no object has that name,
			// GetComponent is called on null and throws.
			return GameObject.Find("GameController").GetComponent<GameController>();
		}
		
		public void OnCompleteStartAnimation()
		{
			// Hides the back plane of every floor under the container at that moment, then allows
			// the tap that starts play.
			foreach (Transform child in FloorContainer.transform)
			{
				child.gameObject.GetComponent<Floor>().HideBackPlane();
			}
			State = GameState.Ready;
		}

		public void OnChangeSpeed(FloorType type)
		{
			// The same type twice in a row is ignored. Example: Fast then Fast gives one sound and
			// one speed change.
			if (prevFloorType == type)
			{
				return;
			}
			prevFloorType = type;
			
			// Random resolves to Normal, Slow or Fast; Normal plays no sound.
			var actualType = GetFloorType(type);
			if (actualType == FloorType.Fast)
			{
                SoundManager.Instance.PlaySE("se_game_speed_up");
			}
			else if (actualType == FloorType.Slow)
			{
                SoundManager.Instance.PlaySE("se_game_speed_down");
			}

			// Any type without a scale in GetSpeedScale gives a speed of 0.
			Speed = defaultSpeed * GetSpeedScale(actualType);
			Log.D("Speed:" + Speed);
		}

		public void OnRemoveFloor()
		{
			removedFloorCount++;
			// Example: a batch of 20 triggers a new batch on the 20th removal, and the counter
			// resets. A batch size of 0 stops any further batches.
			if 	(createdFloorCount > 0 &&
				 removedFloorCount >= createdFloorCount)
			{
				createdFloorCount = FloorCreaterObject.CreateFloor();
				removedFloorCount = 0;
			}
		}
		
		public void OnPause()
		{
  			// A pause in any other state is ignored, which also keeps a second pause from
  			// overwriting prevPauseState.
  			if (State != GameState.StartAnimation &&
			    State != GameState.Ready &&
			    State != GameState.Play)
			{
				return;
			}
			// Freezes scaled time, including the WaitForSeconds coroutines in this class.
			Time.timeScale = 0;
            prevPauseState = State;
			State = GameState.Pause;
			// A new dialog is created on each pause and no reference is kept.
			Instantiate(PauseDialog);
		}
		
		public void OnResume()
		{
			if (State != GameState.Pause)
			{
				return;
			}
			// Always restores a scale of 1, not the value that was in use before the pause.
			Time.timeScale = 1;
	        State = prevPauseState;
		}
		
		public void OnClear()
		{
			if (State != GameState.Play)
			{
				return;
			}
			Log.D("Clear");
			State = GameState.Clear;
			
			// Progress is saved before LoadLevel, because loading the scene destroys this object.
			UpdateClearedStage();

            GameManager.Instance.SendLobiRanking();
			
			Application.LoadLevel(SceneName.Clear);
		}

		public void OnFall()
		{
			if (State != GameState.Play)
			{
				return;
			}
			Log.D("Fall");
			
			SoundManager.Instance.StopBGM();
            SoundManager.Instance.PlaySE("se_game_falling");
			
			// Fall is the only state from which OnFailure proceeds.
			State = GameState.Fall;
		}
			
		public void OnFailure()
		{
			if (State != GameState.Fall)
			{
				return;
			}
			Log.D("Failure");
            
            SoundManager.Instance.StopBGM();
            SoundManager.Instance.PlaySE("se_result_fail");
			
			State = GameState.Failure;

            AnalyticsUtil.SendAnalytics("ゲームオーバー");

   			Instantiate(FailureDialog);

            // Drops to the frame rate used outside play once the run is over.
            Application.targetFrameRate = GameParameter.OtherFPS;
            StartCoroutine(ShowResultAD());
    	}
		
	// -------------------------------------------------
	// private methods
	// -------------------------------------------------
		
		private IEnumerator StartCameraAnimation()
		{
			yield return new WaitForSeconds(0.5f);	// 序盤のカメラアニメーションが若干もたつくので、若干タメを作る
			GameCameraObject.StartAnimation();
		}

		private float GetDefaultSpeed()
		{
			// An unknown mode logs an error and yields a base speed of 0.
			var mode = GameManager.Instance.Mode;
			switch(mode)
			{
			case GameMode.Normal:
				return GameParameter.SpeedNormal;
			case GameMode.Hard:
				return GameParameter.SpeedHard;
            case GameMode.VeryHard:
                return GameParameter.SpeedVeryHard;
			default:
				Log.E("Invalid Game mode");
				return 0;
			}
		}

		/// <summary>
		/// Only Random is changed; every other type is returned as it is.
		/// </summary>
		private FloorType GetFloorType(FloorType type)
		{
			switch(type)
			{
			case FloorType.Random:
				return GetRandomFloorType();
			default:
				return type;
			}
		}

		private float GetSpeedScale(FloorType type)
		{
			switch (type)
			{
			case FloorType.Normal:
				return GameParameter.SpeedScaleFloorNormal;
			case FloorType.Slow:
				return GameParameter.SpeedScaleFloorSlow;
			case FloorType.Fast:
				return GameParameter.SpeedScaleFloorFast;
			default:
				// Random lands here if passed directly, but OnChangeSpeed always resolves it
				// first.
				return 0;
			}
		}

		private FloorType GetRandomFloorType()
		{
			var types = new FloorType[]{FloorType.Normal, FloorType.Slow, FloorType.Fast};
			return types[UnityEngine.Random.Range(0, types.Length)];
		}

		private void UpdateClearedStage()
		{
			var clearedStage = GetClearedStage();
			// Stage numbers start at 1 and the array starts at 0, so stage 1 maps to index 0.
			var index = GameManager.Instance.Stage - 1;
			if (clearedStage[index])
			{
				// 初クリアじゃなければカウントしない
				return;
			}
			// Only a first clear gets past the check above, so the counters below grow once per
			// stage.
			clearedStage[index] = true;
			
			// The array is assigned back through the property so the change reaches
			// PlayerPrefsManager.
			SetClearedStage(clearedStage);
			
			AddClearedCount();
			AddEnableMaxStage();
		}

		private bool[] GetClearedStage()
		{
			var mode = GameManager.Instance.Mode;
			switch(mode)
			{
			case GameMode.Normal:
				return PlayerPrefsManager.ClearedStageNormal;
			case GameMode.Hard:
				return PlayerPrefsManager.ClearedStageHard;
			case GameMode.VeryHard:
				return PlayerPrefsManager.ClearedStageVeryHard;
			default:
				return null;
			}
		}
		
		private void SetClearedStage(bool[] clearedStage)
		{
			var mode = GameManager.Instance.Mode;
			switch(mode)
			{
			case GameMode.Normal:
				PlayerPrefsManager.ClearedStageNormal = clearedStage;
				break;
			case GameMode.Hard:
				PlayerPrefsManager.ClearedStageHard = clearedStage;
				break;
			case GameMode.VeryHard:
				PlayerPrefsManager.ClearedStageVeryHard = clearedStage;
				break;
			}
		}

		private void AddClearedCount()
		{
			var mode = GameManager.Instance.Mode;
			switch(mode)
			{
			case GameMode.Normal:
				PlayerPrefsManager.ClearedStageCountNormal++;
				break;
			case GameMode.Hard:
				PlayerPrefsManager.ClearedStageCountHard++;
				break;
            case GameMode.VeryHard:
                PlayerPrefsManager.ClearedStageCountVeryHard++;
                break;
			}
		}
		
		private void AddEnableMaxStage()
		{
			// The unlock limit only rises. If the saved maximum is already at or above Stage plus
			// the constant, it stays unchanged.
			var stage = GameManager.Instance.Stage + Constant.AddingMaxStageEnable;
			var mode = GameManager.Instance.Mode;
			switch(mode)
			{
			case GameMode.Normal:
				if(PlayerPrefsManager.MaxStageEnableNormal < stage)
				{
					PlayerPrefsManager.MaxStageEnableNormal = stage;
				}
				break;
			case GameMode.Hard:
				if(PlayerPrefsManager.MaxStageEnableHard < stage)
				{
					PlayerPrefsManager.MaxStageEnableHard = stage;
				}
				break;
            case GameMode.VeryHard:
                if(PlayerPrefsManager.MaxStageEnableVeryHard < stage)
                {
                    PlayerPrefsManager.MaxStageEnableVeryHard = stage;
                }
                break;
			}
		}

        private IEnumerator ShowResultAD()
        {
            // Uses scaled time, so a Time.timeScale of 0 would hold back the ad.
            yield return new WaitForSeconds(1);
            NativePlugin.ShowResultAD();
        }
	}
}
