/*
 * Accepts a screen aspect ratio only if it lies within 0.001 of one of a fixed set of ratios; any
 * other value gives false.
 */
using UnityEngine;

namespace ZigZagNyampoo.Util {
	public static class ScreenUtil {

		/// <summary>
		/// For example, 0.563 matches 0.5633803, but 0.6 fails because the nearest ratio,
		/// 0.6081081, is about 0.008 away.
		/// </summary>
		public static bool IsSupportDevice(float nowAspect) {
			// iOS
			if (System.Math.Abs(nowAspect - 0.6666667f) < 0.001f) { return true; } // iPhone4
			if (System.Math.Abs(nowAspect - 0.5633803f) < 0.001f) { return true; } // iPhone5
			if (System.Math.Abs(nowAspect - 0.5622189f) < 0.001f) { return true; } // iPhone6 Plus
			if (System.Math.Abs(nowAspect - 0.5625f) < 0.001f) { return true; } // iPhone6

			// Android
			if (System.Math.Abs(nowAspect - 0.5625f) < 0.001f) { return true; } // Galax S4
			if (System.Math.Abs(nowAspect - 0.6081081f) < 0.001f) { return true; } // Arrows

			return false;
		}
	}
}
