/*
 * Fixed tuning values: frame rates, a movement speed for each difficulty and three floor speed
 * scales.
 */
using UnityEngine;

namespace ZigZagNyampoo.Const
{
    public static class GameParameter
    {
        public const int GameFPS = 30;
        public const int OtherFPS = 15;
        /// <summary>
        /// Speeds rise with difficulty, from 1.8 to 3.0.
        /// </summary>
        public const float SpeedNormal = 1.8f;
        public const float SpeedHard = 2.4f;
        public const float SpeedVeryHard = 3.0f;

        public const float SpeedScaleFloorNormal = 1.0f;
        public const float SpeedScaleFloorSlow = 0.6f;
        public const float SpeedScaleFloorFast = 1.5f;
    }
}
