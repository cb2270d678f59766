/*
 * Builds the mode-select screen. Awake shows the Hard and VeryHard buttons as locked or open,
 * based on saved progress, and shows a debug button in debug builds. The click handlers play a
 * sound, then either set GameManager.Instance.Mode and load StageSelect or show an unlock dialog.
 * The button look and the click handler for each mode test the same condition, so changing one
 * requires changing the other.
 */
using UnityEngine;
using UnityEngine.UI;

using Belravio.Util;

using ZigZagNyampoo.Const;
using ZigZagNyampoo.Manager;
using ZigZagNyampoo.Util;
     
namespace ZigZagNyampoo.Scene.ModeSelect
{
	public class GUIController : MonoBehaviour
	{
		public GameObject ButtonDebugAllEnable;
		public GameObject ButtonHard;
		public GameObject ButtonVeryHard;
	
		public Sprite SpriteButtonHardLock;
		public Sprite SpriteButtonHard;
		public Sprite SpriteButtonVeryHardLock;
		public Sprite SpriteButtonVeryHard;

		
	// -------------------------------------------------
	// MonoBehaviour methods
	// -------------------------------------------------
		
		void Awake()
		{
			SetHardModeState();
			SetVeryHardModeState();

			Log.D("クリア数（ふつう）: " + PlayerPrefsManager.ClearedStageCountNormal);
			Log.D("クリア数（ちょいむず）: " + PlayerPrefsManager.ClearedStageCountHard);
			Log.D("クリア数（激むず）: " + PlayerPrefsManager.ClearedStageCountVeryHard);
			Log.D("プレイ可能ステージ最大（ふつう）: " + PlayerPrefsManager.MaxStageEnableNormal);
			Log.D("プレイ可能ステージ最大（ちょいむず）: " + PlayerPrefsManager.MaxStageEnableHard);
			Log.D("プレイ可能ステージ最大（激むず）: " + PlayerPrefsManager.MaxStageEnableVeryHard);

			if (UnityEngine.Debug.isDebugBuild)
			{
				// Only switched on here; nothing in this class hides it.
				ButtonDebugAllEnable.SetActive(true);
			}
		}
		
		
	// -------------------------------------------------
	// public methods
	// -------------------------------------------------
		
		public void OnClickBack()
		{
			Log.D("Click Back");
            SoundManager.Instance.PlaySE("se_select_button");
            
			Application.LoadLevel(SceneName.Top);
		}
		
		public void OnClickNormal()
		{
			Log.D("Click Normal");
            SoundManager.Instance.PlaySE("se_select_button");
			
			// Set before loading, because the game scene later reads Mode for its speed and its
			// save slots.
			GameManager.Instance.Mode = GameMode.Normal;
			Application.LoadLevel(SceneName.StageSelect);
		}
		
		public void OnClickHard()
		{
			Log.D("Click Hard");
            SoundManager.Instance.PlaySE("se_select_button");
			
			// When IsReleased returns false, Hard is open whatever the saved unlock flag says;
			// SetHardModeState uses the same test.
			if (PlayerPrefsManager.UnlockHardMode || !Belravio.iOSRelease.IOSRelease.IsReleased())
			{
				GameManager.Instance.Mode = GameMode.Hard;
				Application.LoadLevel(SceneName.StageSelect);
			}
			else
			{
				// When locked, a native dialog is shown and the scene stays as it is.
				NativePlugin.ShowUnlockHardDialog();
			}
		}
		
		public void OnClickVeryHard()
		{
			Log.D("Click Very Hard");
            SoundManager.Instance.PlaySE("se_select_button");
			
			// Hard clears count only first clears, so this needs 20 distinct Hard stages. The same
			// threshold is used in SetVeryHardModeState and OnClickDebugModeEnable.
			if(PlayerPrefsManager.ClearedStageCountHard >= Constant.UnlockVeryHardCleared)
			{
				GameManager.Instance.Mode = GameMode.VeryHard;
				Application.LoadLevel(SceneName.StageSelect);
			}
			else
			{
				NativePlugin.ShowAlertDialog("ロック解放条件", "ちょいムズを20ステージクリアすると激ムズステージに挑戦できるようになります（がんばってね）");
			}
		}
		
		public void SetHardModeState()
		{
			var buttonImage = ButtonHard.GetComponent<Image>();
			var buttonSize  = ButtonHard.GetComponent<RectTransform>();
			var width = 0.0f;
			var x = 0.0f;
			// The locked sprite is drawn 47 units wider and shifted 24 to the left. Only width and
			// x change; height and y keep their scene values.
			if (PlayerPrefsManager.UnlockHardMode || !Belravio.iOSRelease.IOSRelease.IsReleased())
			{
				buttonImage.sprite = SpriteButtonHard;
				width = 590;
				x = 0.0f;
			}
			else
			{
				buttonImage.sprite = SpriteButtonHardLock;
				width = 637;
				x = -24;
			}
			buttonSize.sizeDelta       = new Vector2(width, buttonSize.sizeDelta.y);
			buttonSize.anchoredPosition = new Vector2(x, buttonSize.anchoredPosition.y);
		}
		
		public void SetVeryHardModeState()
		{
			var buttonImage = ButtonVeryHard.GetComponent<Image>();
			var buttonSize  = ButtonVeryHard.GetComponent<RectTransform>();
			var width = 0.0f;
			var x = 0.0f;
			// Same layout rule as Hard: 589 units wide when open, 636 wide and shifted 24 left
			// when locked.
			if (PlayerPrefsManager.ClearedStageCountHard >= Constant.UnlockVeryHardCleared)
			{
				buttonImage.sprite = SpriteButtonVeryHard;
				width = 589;
				x = 0.0f;
			}
			else
			{
				buttonImage.sprite = SpriteButtonVeryHardLock;
				width = 636;
				x = -24.0f;
			}
			buttonSize.sizeDelta        = new Vector2(width, buttonSize.sizeDelta.y);
			buttonSize.anchoredPosition = new Vector2(x, buttonSize.anchoredPosition.y);
		}
		
		/// <summary>
		/// Sets the Hard flag and raises the Hard clear count to the threshold only if it is below
		/// it; the per-stage cleared arrays are left untouched. Reloading this scene runs Awake
		/// again, so both buttons redraw.
		/// </summary>
		public void OnClickDebugModeEnable()
		{
			PlayerPrefsManager.UnlockHardMode = true;
			if (PlayerPrefsManager.ClearedStageCountHard < Constant.UnlockVeryHardCleared)
			{
				PlayerPrefsManager.ClearedStageCountHard = Constant.UnlockVeryHardCleared;
			}
			
			Application.LoadLevel(SceneName.ModeSelect);
		}
	}
}
