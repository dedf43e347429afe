// A stand-in for Unity's value types and small static classes (not the engine).
using System;

namespace UnityEngine {

	public struct Vector2 {
		public float x;
		public float y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			return new Vector3(Mathf.Lerp(a.x, b.x, t), Mathf.Lerp(a.y, b.y, t), Mathf.Lerp(a.z, b.z, t));
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;

		public Color (float r, float g, float b, float a = 1f) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color clear {
			get { return new Color(0, 0, 0, 0); }
		}

		public static Color white {
			get { return new Color(1, 1, 1); }
		}

		public static Color grey {
			get { return new Color(0.5f, 0.5f, 0.5f); }
		}

		public static Color Lerp (Color a, Color b, float t) {
			return new Color(Mathf.Lerp(a.r, b.r, t), Mathf.Lerp(a.g, b.g, t), Mathf.Lerp(a.b, b.b, t), Mathf.Lerp(a.a, b.a, t));
		}
	}

	public struct Rect {
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf {
		public static float Lerp (float a, float b, float t) {
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}
	}

	public static class Random {
		static System.Random rnd = new System.Random();

		public static void InitState (int seed) {
			// A seed gives the sequence of System.Random, not the numbers Unity's generator gives
			// for that seed.
			rnd = new System.Random(seed);
		}

		/// <summary>
		/// max is excluded.
		/// </summary>
		public static int Range (int min, int max) {
			return max > min ? rnd.Next(min, max) : min;
		}

		/// <summary>
		/// max is included.
		/// </summary>
		public static float Range (float min, float max) {
			return min + (float)rnd.NextDouble() * (max - min);
		}
	}

	/// <summary>
	/// Game time runs in fixed frames of Host.frameTime.
	/// </summary>
	public static class Time {
		public static float time { get; internal set; }

		public static float deltaTime {
			// Every frame lasts the same here, whereas Unity's deltaTime is the measured length of
			// the last frame.
			get { return Host.frameTime; }
		}
	}

	public static class Debug {
		public static void Log (object message) {
			string line = message == null ? "Null" : message.ToString();
			Host.log.Add(line);
			Host.output?.Invoke(line);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute {
		public HeaderAttribute (string header) {
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute {
		public RangeAttribute (float min, float max) {
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspectorAttribute : Attribute {
	}
}
