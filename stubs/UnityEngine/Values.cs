// Stands in for the Unity engine: value types, time, input, screen, application and logging, only as
// this game calls them.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3(0, 0, 0);

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public void Scale(Vector3 s) {
			x *= s.x;
			y *= s.y;
			z *= s.z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d) {
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Vector2 {
		public float x, y;
	}

	public struct Color {
		public float r, g, b, a;
		public static readonly Color black = new Color { a = 1 };
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Ray {
		public Vector3 origin;
	}

	public struct RaycastHit {
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) {
		}
	}

	public static class Mathf {
		public static float Min(float a, float b) {
			return Math.Min(a, b);
		}

		public static float Clamp01(float v) {
			return Math.Clamp(v, 0, 1);
		}

		public static int CeilToInt(float v) {
			return (int)Math.Ceiling(v);
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		public static float value {
			get { return (float)random.NextDouble(); }
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// Scaled and real time, kept as doubles so that frames of 1/30 s add up without drift.
	/// </summary>
	public static class Time {
		internal static double scaled, realtime;
		public static float timeScale = 1;

		public static float time {
			get { return (float)scaled; }
		}

		public static float realtimeSinceStartup {
			get { return (float)realtime; }
		}

		public static float deltaTime { get; internal set; }
	}

	public static class Screen {
		/// <summary>
		/// The screen size is fixed at 320 by 480 here; Unity reports the real screen.
		/// </summary>
		public const int width = 320;
		public const int height = 480;
	}

	public static class Input {
		internal static bool button, buttonDown;
		public static Vector3 mousePosition { get; internal set; }
		// The host has no keys and no touch screen: only the pointer.
		public static bool anyKeyDown {
			get { return false; }
		}

		public static int touchCount {
			get { return 0; }
		}

		/// <summary>
		/// The button index is ignored, so every button reads the same state, unlike Unity.
		/// </summary>
		public static bool GetMouseButton(int index) {
			return button;
		}

		public static bool GetMouseButtonDown(int index) {
			return buttonDown;
		}
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }

		/// <summary>
		/// The scene changes at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name) {
			Engine.pending = name;
		}

		public static void LoadLevel(int index) {
			Engine.pending = Engine.SceneName(index);
		}

		public static void OpenURL(string url) {
			// Prints the address instead of opening it, as Unity would.
			Console.WriteLine("OpenURL " + url);
		}
	}
}
