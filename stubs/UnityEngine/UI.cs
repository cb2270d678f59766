// Stand-in for the Unity engine's UI (UnityEngine.UI) and analytics (UnityEngine.Analytics):
// a Text holds its text, an Image its sprite, and an analytics event is printed.
using System;

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}

	public class Image : Component {
		public Sprite sprite;
	}
}

namespace UnityEngine.Analytics {
	public static class Analytics {
		public static void CustomEvent(string customEventName) { Console.WriteLine("analytics " + customEventName); }
	}
}
