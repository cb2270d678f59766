// Stand-in for the Unity engine (UnityEngine): cameras, animators, UI rect transforms, sprites,
// audio and the Java bridge, with only the members the scripts call. Audio and Java calls print
// what they would play or call; there is no sound, no picture and no Android side.
using System;

namespace UnityEngine {
	public class Camera : Component {
		public Rect rect = new Rect(0, 0, 1, 1);
		public float fieldOfView = 60;
	}

	public class Animator : Component {
		public void SetBool(string name, bool value) { }
	}

	/// <summary>
	/// A UI rectangle on a canvas the size of the screen: its rect is its sizeDelta plus the part of
	/// the screen between its anchors.
	/// </summary>
	public class RectTransform : Component {
		public Vector2 sizeDelta;
		public Vector2 anchoredPosition;
		public Vector2 anchorMin;
		public Vector2 anchorMax;
		public Rect rect {
			get {
				float width = Screen.width * (anchorMax.x - anchorMin.x) + sizeDelta.x;
				float height = Screen.height * (anchorMax.y - anchorMin.y) + sizeDelta.y;
				return new Rect(-width / 2, -height / 2, width, height);
			}
		}
	}

	public class Sprite : Object { }

	/// <summary>
	/// A blank clip: a name and a length of one second.
	/// </summary>
	public class AudioClip : Object {
		public float length = 1;
	}

	public class AudioSource : Component {
		public bool playOnAwake;
		public bool loop;
		public AudioClip clip;

		public void Play() { Console.WriteLine("BGM " + clip.name); }
		public void Stop() { }
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("SE " + clip.name); }
	}

	/// <summary>
	/// The Android side of the game's native plug-in: prints each call and never calls back.
	/// </summary>
	public class AndroidJavaClass : IDisposable {
		public AndroidJavaClass(string className) { }
		public void CallStatic(string methodName, params object[] args) {
			Console.WriteLine("native " + methodName + "(" + string.Join(", ", args) + ")");
		}
		public void Dispose() { }
	}
}
