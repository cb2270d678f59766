/*
 * On startup, leaves the camera untouched when the screen's aspect ratio is supported, and
 * otherwise shrinks its viewport to a centred 9:16 area.
 */
using Belravio.Util;
using UnityEngine;
using ZigZagNyampoo.Util;

namespace ZigZagNyampoo.Scene.Game
{
    public class SkyCamera : MonoBehaviour
    {
        /// <summary>
        /// MonoBehaviour::Awake()
        /// </summary>
        private void Awake()
        {
            Camera camera = gameObject.GetComponent<Camera>();

            float base_screenRatio = (float)Screen.width / Screen.height;

            Log.D("Screen.width: " + Screen.width);
            Log.D("Screen.height: " + Screen.height);

            if (ScreenUtil.IsSupportDevice(base_screenRatio))
            {
                Log.D("Support Device Size");
                return;
            }

            Log.D("Not Support Device Size");

            //とりあえず、調整。13Inch以上のタブレットでこのプログラムが通るので、それ以下も。
            if (base_screenRatio < 9f / 16f)
            {
                // Screens narrower than 9:16 keep full width and get bars at top and bottom; for
                // example, a ratio of 0.5 gives h = 0.5 / 0.5625 ≈ 0.889, starting at y ≈ 0.056.
                float h = base_screenRatio / (9f / 16f);
                camera.rect = new Rect(0, (1 - h) * 0.5f, 1, h);
            }
            else
            {
                // Wider screens keep full height and get side bars; for example, a 3:4 ratio of
                // 0.75 gives w = 0.75 and x = 0.125.
                float w = (9f / 16f) / base_screenRatio;
                camera.rect = new Rect((1 - w) * 0.5f, 0, w, 1);
            }
        }

    }
}
