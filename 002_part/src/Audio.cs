/*
 * PlayMusicWithCrossFade and Play do nothing while their mute flag in PlayerPrefs is set; muting
 * music also pauses it at once, but unmuting restarts nothing. PlayMusicWithCrossFade creates the
 * music object and its Fader on first use. It restarts from silence only when the clip differs or
 * playback has stopped, then hands the target volume to the Fader, which ResumeMusic and StopMusic
 * reuse. Each effect id keeps one AudioSource, made on demand, so a new clip on that id cuts off
 * the previous one.
 */
using System.Collections.Generic;
using UnityEngine;

namespace FLD {
	/// <summary>
	/// Music and sound effects. The music's AudioSource lives on an object kept across scene loads; its
	/// volume ramps over the fade times, in real time.
	/// </summary>
	public static class Audio {
		private static AudioSource _music;
		/// <summary>
		/// The last requested music volume, which ResumeMusic fades back up to.
		/// </summary>
		private static float _musicVolume = 1;
		private static readonly Dictionary<string, AudioSource> _effects = new Dictionary<string, AudioSource>();

		public static bool IsMusicMuted {
			get { return PlayerPrefs.GetInt("MusicMuted") == 1; }
			set {
				PlayerPrefs.SetInt("MusicMuted", value ? 1 : 0);
				PlayerPrefs.Save();
				if (value && _music != null) _music.Pause();
			}
		}

		public static bool IsSoundEffectsMuted {
			get { return PlayerPrefs.GetInt("SoundEffectsMuted") == 1; }
			set {
				PlayerPrefs.SetInt("SoundEffectsMuted", value ? 1 : 0);
				PlayerPrefs.Save();
			}
		}

		public static void PlayMusicWithCrossFade(AudioClip clip, float fadeTime, float volume, bool loop) {
			if (IsMusicMuted) return;
			if (_music == null) {
				var music = new GameObject("Music");
				Object.DontDestroyOnLoad(music);
				_music = music.AddComponent<AudioSource>();
				music.AddComponent<Fader>();
			}
			if (_music.clip != clip || !_music.isPlaying) {
				_music.clip = clip;
				_music.volume = 0;
				_music.Play();
			}
			_music.loop = loop;
			_musicVolume = volume;
			_music.GetComponent<Fader>().To(volume, fadeTime);
		}

		/// <summary>
		/// False when there is no music to resume.
		/// </summary>
		public static bool ResumeMusic(float fadeTime) {
			if (_music == null || _music.clip == null) return false;
			if (!_music.isPlaying) {
				_music.volume = 0;
				_music.Play();
				_music.GetComponent<Fader>().To(_musicVolume, fadeTime);
			}
			return true;
		}

		public static void StopMusic(float fadeTime) {
			if (_music != null) _music.GetComponent<Fader>().To(0, fadeTime);
		}

		public static void Play(string id, AudioClip clip) {
			Play(id, clip, null);
		}

		public static void Play(string id, AudioClip clip, Transform at) {
			if (IsSoundEffectsMuted) return;
			AudioSource source;
			// A source destroyed elsewhere compares equal to null in Unity, so its id gets a fresh
			// object.
			if (!_effects.TryGetValue(id, out source) || source == null) {
				var effect = new GameObject(id);
				Object.DontDestroyOnLoad(effect);
				source = _effects[id] = effect.AddComponent<AudioSource>();
			}
			if (at != null) source.transform.position = at.position;
			source.clip = clip;
			source.Play();
		}

		/// <summary>
		/// Ramps the music's volume; a ramp to 0 stops the music at its end.
		/// </summary>
		private class Fader : MonoBehaviour {
			private float _from, _to, _start, _duration;
			private bool _ramping;

			public void To(float volume, float seconds) {
				_from = _music.volume;
				_to = volume;
				_start = Time.realtimeSinceStartup;
				_duration = seconds;
				_ramping = true;
			}

			void Update() {
				if (!_ramping) return;
				// A zero or negative duration jumps straight to the target; from 0.2 to 1 over 2
				// s, 1 s in gives n 0.5 and volume 0.6.
				float n = _duration > 0 ? Mathf.Clamp01((Time.realtimeSinceStartup - _start) / _duration) : 1;
				_music.volume = _from + (_to - _from) * n;
				if (n < 1) return;
				_ramping = false;
				// Only a fade that reaches exactly 0 stops the music and clears the clip, after
				// which ResumeMusic returns false.
				if (_to == 0) {
					_music.Stop();
					_music.clip = null;
				}
			}
		}
	}
}
