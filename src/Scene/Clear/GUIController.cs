/*
 * Drives the clear screen. On Awake it uses GameManager's stage and CampaignManager's state to
 * decide whether to show the next-stage button, the last-stage image and the campaign button. On
 * Start it stops the music, plays the success sound and schedules a result ad one second later.
 * Each button handler plays a click sound and then loads another scene, shares a message built
 * from the current mode and stage, or opens a campaign dialog. OnClickNext advances GameManager's
 * shared stage before loading the game scene, and that scene then reads the new stage.
 */
using UnityEngine;
using System.Collections;
using Belravio.Util;
using ZigZagNyampoo.Const;
using ZigZagNyampoo.Manager;
using Belravio.Campaign;
using ZigZagNyampoo.Util;
using ZigZagNyampoo.Dialog;

namespace ZigZagNyampoo.Scene.Clear
{
    /// <summary>
    /// クリア画面のUIを司るクラス
    /// </summary>
    public class GUIController : MonoBehaviour
    {
        public GameObject ButtonNext;

        public GameObject ButtonCampaign;

        public GameObject ImageLastStage;

        public GameObject CampaignDialog;

        public GameObject PanelOverlay;

        private void Awake()
        {
            // A stage at or past the maximum has no following stage, so the next button is hidden
            // and the last-stage image is shown instead.
            if (Singleton<GameManager>.Instance.Stage >= Constant.MaxStageCount)
            {
                ButtonNext.SetActive(false);
                ImageLastStage.SetActive(true);
            }

            // The campaign button appears only on stages that are a multiple of the maximum, and
            // only while a campaign runs. If the maximum were 30, stage 30 would qualify, stage 29
            // would not, and stage 0 would also pass the modulo test.
            if (Singleton<GameManager>.Instance.Stage % Constant.MaxStageCount == 0 && Singleton<CampaignManager>.Instance.IsDuringCampaign())
            {
                ButtonCampaign.SetActive(true);
            }
        }

        private void Start()
        {
            // The coroutine runs up to its first yield and returns at once, so the sound calls
            // below are not delayed by the wait.
            StartCoroutine(ShowResultAD());

            Singleton<SoundManager>.Instance.StopBGM();
            Singleton<SoundManager>.Instance.PlaySE("se_result_success");
        }

        /// <summary>
        /// トップへボタンが押されたときのイベント
        /// </summary>
        public void OnClickTop()
        {
            Log.D("Click Top");
            Singleton<SoundManager>.Instance.PlaySE("se_select_button");
            Application.LoadLevel(SceneName.Top);
        }

        /// <summary>
        /// 次の問題へボタンが押されたときのイベント
        /// </summary>
        public void OnClickNext()
        {
            Log.D("Click Next");
            Singleton<SoundManager>.Instance.PlaySE("se_select_button");
            // The stage is advanced before the scene loads, so the game scene, which loads its
            // floor data by stage number, starts on the following stage.
            Singleton<GameManager>.Instance.Stage++;
            Application.LoadLevel(SceneName.Game);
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
        /// キャンペーンボタンが押されたときのイベント
        /// </summary>
        public void OnClickCampaign()
        {
            Log.D("Click Campaign");
            Singleton<SoundManager>.Instance.PlaySE("se_select_button");
            // Each click creates a new dialog instance and passes it this screen's overlay panel.
            GameObject campaign = Instantiate(CampaignDialog) as GameObject;
            campaign.GetComponent<CampaignDialog>().SetCallFromClearDialog(PanelOverlay);
        }

        /// <summary>
        /// ネイティブコードを利用して、自動広告を表示する
        /// </summary>
        private IEnumerator ShowResultAD()
        {
            // WaitForSeconds counts scaled time, so the ad appears about one second after the
            // screen starts, and later if the time scale is lowered.
            yield return new WaitForSeconds(1.0f);
            
            NativePlugin.ShowResultAD();
        }

        /// <summary>
        /// シェアを行う文章を取得する
        /// </summary>
        private string GetShareMessage()
        {
            string mode = string.Empty;
            // A mode outside the three listed cases leaves the label empty, so the message still
            // formats but has no mode text.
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

            // The mode label fills {0} and the current stage number fills {1}. For Hard mode on
            // stage 5, the message carries the Hard label followed by 5.
            return string.Format("やった！٩( 'ω' )و{0}の{1}面をクリア！ #激ムズジグザグにゃんぷー",
                                 mode,
                                 Singleton<GameManager>.Instance.Stage);
        }
    }
}
