// A stand-in for Unity's Application, PlayerPrefs and Resources (not the engine).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine {

	public enum RuntimePlatform {
		LinuxPlayer,
		Android,
		IPhonePlayer,
		WebGLPlayer,
	}

	public enum SystemLanguage {
		English,
		Russian,
		Unknown,
	}

	public static class Application {
		/// <summary>
		/// Set by the host (Host.platform).
		/// </summary>
		public static RuntimePlatform platform {
			get { return Host.platform; }
		}

		public static bool isEditor {
			get { return false; }
		}

		/// <summary>
		/// From the process's culture: LANG=ru_RU.UTF-8 gives Russian.
		/// </summary>
		public static SystemLanguage systemLanguage {
			get {
				switch (CultureInfo.CurrentCulture.TwoLetterISOLanguageName) {
				case "ru":
					return SystemLanguage.Russian;
				case "en":
					return SystemLanguage.English;
				}
				return SystemLanguage.Unknown;
			}
		}

		public static void OpenURL (string url) {
			Debug.Log("open url: " + url);
		}

		public static void Quit () {
			Debug.Log("quit");
			Host.quit = true;
		}
	}

	/// <summary>
	/// Ints kept in playerprefs.txt beside the running program, written on every change.
	/// </summary>
	public static class PlayerPrefs {
		static readonly string file = Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");
		static Dictionary<string, int> values;

		static Dictionary<string, int> saved {
			get {
				if (values == null) {
					values = new Dictionary<string, int>();
					foreach (string line in File.Exists(file) ? File.ReadAllLines(file) : new string[0]) {
						string[] kv = line.Split('=');
						values[kv[0]] = int.Parse(kv[1], CultureInfo.InvariantCulture);
					}
				}
				return values;
			}
		}

		public static bool HasKey (string key) {
			return saved.ContainsKey(key);
		}

		public static int GetInt (string key, int defaultValue = 0) {
			return saved.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value) {
			saved[key] = value;
			write();
		}

		public static void DeleteAll () {
			saved.Clear();
			write();
		}

		static void write () {
			File.WriteAllLines(file, saved.Select(kv => kv.Key + "=" + kv.Value.ToString(CultureInfo.InvariantCulture)));
		}
	}

	public static class Resources {
		/// <summary>
		/// Resources/PATH.wav from the build output as an AudioClip named PATH, its length read from
		/// the WAV header; null when there is no such file.
		/// </summary>
		public static Object Load (string path) {
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".wav");
			if (!File.Exists(file)) {
				return null;
			}
			using (BinaryReader wav = new BinaryReader(File.OpenRead(file))) {
				if (Encoding.ASCII.GetString(wav.ReadBytes(4)) != "RIFF") {
					return null;
				}
				wav.ReadBytes(8);
				float bytesPerSecond = 0;
				while (wav.BaseStream.Position + 8 <= wav.BaseStream.Length) {
					string chunk = Encoding.ASCII.GetString(wav.ReadBytes(4));
					int size = wav.ReadInt32();
					if (chunk == "data") {
						return new AudioClip { name = path, length = bytesPerSecond > 0 ? size / bytesPerSecond : 0 };
					}
					byte[] body = wav.ReadBytes(size + size % 2);
					if (chunk == "fmt ") {
						bytesPerSecond = BitConverter.ToInt32(body, 8);
					}
				}
			}
			return null;
		}
	}
}
