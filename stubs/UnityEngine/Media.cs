// A stand-in for Unity's audio, camera, sprite and animator components (not the engine): nothing is
// heard or drawn, sounds and animator states are logged.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine {

	public class AudioClip : Object {
		public float length { get; internal set; }

		public static AudioClip Create (string name, int lengthSamples, int channels, int frequency, bool stream) {
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	/// <summary>
	/// Plays for the clip's length in game time, or until stopped.
	/// </summary>
	public class AudioSource : Component {
		public AudioClip clip;
		public float volume = 1f;
		public float panStereo;
		public bool loop;

		bool playing;
		float startedAt;
		float pausedAt = -1;

		public bool isPlaying {
			get { return playing && clip != null && pausedAt < 0 && (loop || Time.time - startedAt < clip.length); }
		}

		public void Play () {
			playing = clip != null;
			startedAt = Time.time;
			pausedAt = -1;
			if (playing) {
				Debug.Log("sound: " + clip.name + " (volume " + volume.ToString(CultureInfo.InvariantCulture) + ")" + (loop ? " loop" : ""));
			}
		}

		public void Stop () {
			playing = false;
		}

		public void Pause () {
			if (playing && pausedAt < 0) {
				pausedAt = Time.time;
			}
		}

		public void UnPause () {
			if (pausedAt >= 0) {
				startedAt += Time.time - pausedAt;
				pausedAt = -1;
			}
		}
	}

	public class Camera : Component {
		/// <summary>
		/// The first active camera tagged MainCamera.
		/// </summary>
		public static Camera main {
			get { return allCameras.FirstOrDefault(c => c.gameObject.tag == "MainCamera"); }
		}

		public static Camera[] allCameras {
			get { return (Camera[])FindObjectsOfType(typeof(Camera)); }
		}
	}

	public class Sprite : Object {
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color = Color.white;
	}

	/// <summary>
	/// Play logs the state; the host gives it clips whose events are sent to this object in time.
	/// </summary>
	public class Animator : Component {
		internal class Cue {
			public Animator animator;
			public float at;
			public string function;
			public string parameter;
		}

		readonly Dictionary<string, float> lengths = new Dictionary<string, float>();
		readonly List<(string clip, float time, string function, string parameter)> events = new List<(string, float, string, string)>();

		/// <summary>
		/// Host API, not Unity's: a clip for the state of the same name.
		/// </summary>
		public void addClip (string clip, float length) {
			lengths[clip] = length;
		}

		/// <summary>
		/// Host API, not Unity's: an animation event of a clip.
		/// </summary>
		public void addEvent (string clip, float time, string function, string parameter = null) {
			events.Add((clip, time, function, parameter));
		}

		public void Play (string stateName) {
			Play(stateName, -1, 0f);
		}

		public void Play (string stateName, int layer, float normalizedTime) {
			Debug.Log("animator " + gameObject.name + ": " + stateName);
			Host.cues.RemoveAll(c => c.animator == this);
			float start = Time.time - normalizedTime * (lengths.TryGetValue(stateName, out float length) ? length : 0);
			foreach (var e in events.Where(e => e.clip == stateName)) {
				Host.cues.Add(new Cue { animator = this, at = start + e.time, function = e.function, parameter = e.parameter });
			}
		}
	}
}
