/*
 * Checks saved values through PlayerPrefsManager and PlayerPrefs, stage parsing in JSONParser,
 * JSONUtil's key test and ScreenUtil's aspect test. Without a save file, Play.Start begins from
 * the defaults that FreshSaveDefaults lists. Restarting on the same temp file is how values are
 * shown to be read back.
 */
using System;
using System.IO;
using System.Linq;
using LitJson;
using UnityEngine;
using Xunit;
using ZigZagNyampoo.Manager;
using ZigZagNyampoo.Scene.Game;
using ZigZagNyampoo.Scene.Game.Data;
using ZigZagNyampoo.Util;

/// <summary>
/// Save data, stage data and the utilities.
/// </summary>
public class SaveTests {
	[Fact]
	public void ClearedStageFlagsAreWidenedTo100AndWrittenBack() {
		Play.Start();
		Assert.Equal(new bool[100], PlayerPrefsManager.ClearedStageNormal);
		PlayerPrefsManager.ClearedStageNormal = new[] { true, false, true };
		PlayerPrefsManager.ClearedStageHard = new[] { false, true };
		PlayerPrefsManager.ClearedStageVeryHard = new[] { true };
		// Arrays shorter than 100 read back padded with false to 100 entries.
		Assert.Equal(new[] { 0, 2 }, Cleared(PlayerPrefsManager.ClearedStageNormal));
		Assert.Equal(new[] { 1 }, Cleared(PlayerPrefsManager.ClearedStageHard));
		Assert.Equal(new[] { 0 }, Cleared(PlayerPrefsManager.ClearedStageVeryHard));
		// The stored string has 100 characters even though only a 2-entry array was written.
		Assert.Equal(100, PlayerPrefs.GetString("cleared_stage_hard").Length);
		PlayerPrefsManager.ClearedStageNormal = new bool[120];
		// A longer array is not cut: 120 flags come back as 120.
		Assert.Equal(120, PlayerPrefsManager.ClearedStageNormal.Length);
	}

	private static int[] Cleared(bool[] flags) {
		Assert.Equal(100, flags.Length);
		// The indices are zero-based, so stage 1 is index 0.
		return Enumerable.Range(0, 100).Where(i => flags[i]).ToArray();
	}

	[Fact]
	public void FreshSaveDefaults() {
		Play.Start();
		Assert.True(PlayerPrefsManager.SoundEnable);
		Assert.False(PlayerPrefsManager.UnlockHardMode || PlayerPrefsManager.ShowedTutorial || PlayerPrefsManager.RemovedAD);
		Assert.Equal(new[] { 3, 3, 3 }, new[] { PlayerPrefsManager.MaxStageEnableNormal, PlayerPrefsManager.MaxStageEnableHard, PlayerPrefsManager.MaxStageEnableVeryHard });
		Assert.Equal(0, PlayerPrefsManager.ClearedStageCountNormal + PlayerPrefsManager.ClearedStageCountHard + PlayerPrefsManager.ClearedStageCountVeryHard);
	}

	[Fact]
	public void SavedValuesSurviveANewStart() {
		string file = Path.GetTempFileName();
		Play.Start(saveFile: file);
		PlayerPrefsManager.MaxStageEnableHard = 7;
		PlayerPrefsManager.ClearedStageVeryHard = new[] { false, true };
		PlayerPrefsManager.RemovedAD = true;
		Play.Start(saveFile: file);
		// The save is read at the second Start, so the file can be deleted before the checks.
		// NendAD is absent because the restored RemovedAD is true.
		File.Delete(file);
		Assert.Equal(7, PlayerPrefsManager.MaxStageEnableHard);
		Assert.True(PlayerPrefsManager.ClearedStageVeryHard[1]);
		Assert.Null(Play.Find("NendAD"));
	}

	[Fact]
	public void SoundIsSilentWhenDisabledAndTheSameMusicIsNotRestarted() {
		Play.Start();
		// Going to ModeSelect and back to the title prints no BGM, since the title's bgm_others is
		// already playing.
		Assert.DoesNotContain("BGM", Play.Run("send GUIController OnClickStart", "back", "wait 0"));
		PlayerPrefsManager.SoundEnable = false;
		SoundManager.Instance.StopBGM();
		SoundManager.Instance.PlayBGM("bgm_others");
		bool played = false;
		SoundManager.Instance.PlaySE("se_select_button", () => played = true);
		// With sound off nothing is printed, yet the callback still fires once the wait passes.
		Assert.Equal("", Play.Run("wait 1.1"));
		Assert.True(played);
		PlayerPrefsManager.SoundEnable = true;
		SoundManager.Instance.PlaySE("se_none");
		// Trim removes surrounding whitespace such as the line end.
		Assert.Equal("SoundManager: se_none not found!", Play.Run().Trim());
	}

	[Fact]
	public void StageJsonTypesAreMappedAndDebugBuildsGetTheDebugCourse() {
		Play.Start();
		File.WriteAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "StageJSON", "stage_999.json"),
			"[{\"type\":0,\"unit\":1},{\"type\":1,\"unit\":2},{\"type\":2,\"unit\":3},{\"type\":3,\"unit\":4},{\"type\":7,\"unit\":5}]");
		GameManager.Instance.Stage = 999;
		// Types 0 to 3 map to Normal, Slow, Fast and Random, and type 7 falls back to Normal.
		Assert.Equal("Normal1 Slow2 Fast3 Random4 Normal5", string.Join(" ", JSONParser.ParseStage().Select(f => f.Type + "" + f.Unit)));
		Debug.isDebugBuild = true;
		// A debug build ignores stage 999 and returns the two Fast runs of 3.
		Assert.Equal("Fast3 Fast3", string.Join(" ", JSONParser.ParseStage().Select(f => f.Type + "" + f.Unit)));
	}

	[Fact]
	public void JsonDataContainsKeyOnlyForObjectsWithTheKey() {
		Assert.False(JSONUtil.JsonDataContainsKey(null, "a"));
		// Null and arrays give false, as does an object without the key.
		Assert.False(JSONUtil.JsonDataContainsKey(JsonMapper.ToObject("[1]"), "a"));
		Assert.False(JSONUtil.JsonDataContainsKey(JsonMapper.ToObject("{\"b\":1}"), "a"));
		Assert.True(JSONUtil.JsonDataContainsKey(JsonMapper.ToObject("{\"a\":1}"), "a"));
	}

	[Theory]
	[InlineData(0.5625f, true)]
	[InlineData(0.6675f, true)]
	[InlineData(0.6080f, true)]
	[InlineData(0.6678f, false)]
	[InlineData(0.5f, false)]
	[InlineData(0.75f, false)]
	public void SupportedAspectsHaveA0001Window(float aspect, bool supported) {
		// 9:16 (0.5625) and 0.6675 pass while 0.6678 fails, so the upper limit lies between those
		// two; 0.5 and 0.75 are both out.
		Assert.Equal(supported, ScreenUtil.IsSupportDevice(aspect));
	}
}
