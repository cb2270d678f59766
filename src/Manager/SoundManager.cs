/*
 * Plays named music and sound-effect clips through two AudioSources that Awake adds to this
 * GameObject: a looping one for music and a non-looping one for effects. The clip arrays set in
 * the inspector are indexed by clip name, so Awake must run before any Play call. Music obeys
 * PlayerPrefsManager.SoundEnable, while effects can also schedule a callback after the clip's
 * length through a coroutine.
 */
using UnityEngine;
using System.Collections;
using Belravio.Util;
using System.Collections.Generic;

namespace ZigZagNyampoo.Manager {
	public class SoundManager : Singleton<SoundManager> {

		public AudioClip[] BGM;
		public AudioClip[] SE;

		private AudioSource sourceBGM;
		private AudioSource sourceSE;

		private Dictionary<string, AudioClip> dicBGM;
		private Dictionary<string, AudioClip> dicSE;

		protected override void Awake() {
			base.Awake();

			sourceBGM = gameObject.AddComponent<AudioSource>();
			sourceBGM.playOnAwake = false;
			sourceBGM.loop = true;
			sourceSE = gameObject.AddComponent<AudioSource>();
			sourceSE.playOnAwake = false;
			sourceSE.loop = false;

			SetDictionaryBGM();
			SetDictionarySE();
		}

		public void PlayBGM(string name) {
			// With sound disabled, no music starts.
			if (!PlayerPrefsManager.SoundEnable) return;
			
			if (!dicBGM.ContainsKey(name)) {
				Log.E("SoundManager: " + name + " not found!");
				return;
			}
			AudioClip clip = dicBGM[name];
			// The same clip is already assigned, so it keeps playing instead of restarting from
			// the start.
			if (sourceBGM.clip == clip) {
				return;
			}
			sourceBGM.Stop();
			sourceBGM.clip = clip;
			sourceBGM.Play();
		}

		public void StopBGM() {
			sourceBGM.Stop();
			// Clearing the clip lets a later PlayBGM with the same name start again, because that
			// method compares clips.
			sourceBGM.clip = null;
		}

		public void PlaySE(string name, System.Action completePlay = null) {
			if (!dicSE.ContainsKey(name)) {
				Log.E("SoundManager: " + name + " not found!");
				return;
			}
			AudioClip clip = dicSE[name];
			// With sound disabled nothing is heard, but completePlay still runs after the clip's length.
			if (PlayerPrefsManager.SoundEnable) sourceSE.PlayOneShot(clip);
			if (completePlay != null) {
				// WaitForSeconds runs on scaled time, so the callback waits clip.length seconds of
				// game time.
				StartCoroutine(PlaySECoroutine(clip.length, completePlay));
			}
		}

		private IEnumerator PlaySECoroutine(float length, System.Action completePlay) {
			yield return new WaitForSeconds(length);
			completePlay();
		}

		private void SetDictionaryBGM() {
			dicBGM = new Dictionary<string, AudioClip>();
			foreach (AudioClip clip in BGM) {
				// Dictionary.Add throws on a duplicate key, so two clips with the same name stop
				// Awake here.
				dicBGM.Add(clip.name, clip);
			}
		}

		private void SetDictionarySE() {
			dicSE = new Dictionary<string, AudioClip>();
			foreach (AudioClip clip in SE) {
				dicSE.Add(clip.name, clip);
			}
		}
	}
}
