/*
 * Handles the buttons of the dialog shown after a failed stage. Each handler plays the click
 * sound, then reloads the game scene, returns to the top scene, or shares a failure message built
 * from GameManager's mode and stage. It mirrors the clear screen's handlers and differs only in
 * the retry action and the message wording.
 */
using UnityEngine;
using Belravio.Util;
using ZigZagNyampoo.Manager;
using ZigZagNyampoo.Util;
using ZigZagNyampoo.Const;

namespace ZigZagNyampoo.Scene.Game.Dialog
{
    /// <summary>
    /// ゲーム失敗したときのダイアログクラス
    /// </summary>
    public class FailureDialog : MonoBehaviour
    {
        /// <summary>
        /// リトライボタンが押されたときのイベント
        /// </summary>
        public void OnClickRetry()
        {
            Log.D("Click Retry");
            Singleton<SoundManager>.Instance.PlaySE("se_select_button");
            // The stage number is left unchanged, so reloading the game scene restarts the same
            // stage that was just failed.
            Application.LoadLevel(SceneName.Game);
        }

        /// <summary>
        /// トップボタンが押されたときのイベント
        /// </summary>
        public void OnClickTop()
        {
            Log.D("Click Top");
            Singleton<SoundManager>.Instance.PlaySE("se_select_button");
            Application.LoadLevel(SceneName.Top);
        }

        /// <summary>
        /// フェイスブックボタンが押されたときのイベント
        /// </summary>
        public void OnClickFacebook()
        {
            Log.D("Click Facebook");
            Singleton<SoundManager>.Instance.PlaySE("se_select_button");
            NativePlugin.ShareFacebook(GetShareMessage(), "http://share.example/game");
        }

        /// <summary>
        /// Twitterボタンが押されたときのイベント
        /// </summary>
        public void OnClickTwitter()
        {
            Log.D("Click Twitter");
            Singleton<SoundManager>.Instance.PlaySE("se_select_button");
            NativePlugin.ShareTwitter(GetShareMessage(), "http://share.example/game");
        }

        /// <summary>
        /// シェアを行う文章を取得する
        /// </summary>
        private string GetShareMessage()
        {
            string mode = string.Empty;
            // A mode other than the three listed leaves the label empty, and the message then has
            // no mode text.
            switch (Singleton<GameManager>.Instance.Mode)
            {
                case GameMode.Normal:
                    mode = "ふつう";
                    break;
                case GameMode.Hard:
                    mode = "ちょいムズ";
                    break;
                case GameMode.VeryHard:
                    mode = "げきムズ";
                    break;
            }

            // The mode label fills {0} and the stage number fills {1}, so the message names the
            // stage that was not cleared.
            return string.Format("ムズい。。ↀωↀ… {0}の{1}面をクリアできず！ #激ムズジグザグにゃんぷー", 
                                 mode, 
                                 Singleton<GameManager>.Instance.Stage);
        }
    }
}
