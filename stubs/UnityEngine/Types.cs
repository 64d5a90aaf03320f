// Stand-in for the Unity engine (not Unity): its value types, time, input, platform, saved ints and log, with only what src/ and the start use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 back { get { return new Vector3(0, 0, -1); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString() { return "(" + Engine.Number(x) + ", " + Engine.Number(y) + ", " + Engine.Number(z) + ")"; }
	}

	// Rotations are carried from object to object but not simulated.
	public struct Quaternion { }

	public struct Color {
		public float r, g, b;
		public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; }
		public override string ToString() { return "(" + Engine.Number(r) + ", " + Engine.Number(g) + ", " + Engine.Number(b) + ")"; }
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime, unscaledDeltaTime, time;
	}

	public static class Random {
		static readonly System.Random generator = new System.Random();
		/// <summary>
		/// NextDouble never returns 1, whereas Unity's Random.value can.
		/// </summary>
		public static float value { get { return (float)generator.NextDouble(); } }
		public static int Range(int min, int max) { return generator.Next(min, max); }
	}

	/// <summary>
	/// These members have other numeric values than Unity's KeyCode, so int casts differ.
	/// </summary>
	public enum KeyCode { Space, Mouse0, LeftArrow, RightArrow, Menu, JoystickButton0, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4, JoystickButton5, JoystickButton6, JoystickButton7 }

	public static class Input {
		public static bool GetKeyDown(KeyCode key) { return Engine.KeysDown.Contains(key); }
		/// <summary>
		/// Only button 0 can ever report down, unlike Unity, which also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.KeysDown.Contains(KeyCode.Mouse0); }
	}

	public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android }

	public static class Application {
		public static RuntimePlatform platform { get { return Engine.Platform; } }
		public static void LoadLevel(int index) { Engine.PendingLevel = index; }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// Ints in a plain text file, key=value a line: the file that PLAYERPREFS names, else PlayerPrefs.txt here.
	public static class PlayerPrefs {
		static Dictionary<string, int> values;
		static string Path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt"; } }

		internal static void Load() {
			values = new Dictionary<string, int>();
			if (!File.Exists(Path)) return;
			foreach (string line in File.ReadAllLines(Path)) {
				string[] pair = line.Split('=');
				if (pair.Length == 2) values[pair[0].Trim()] = int.Parse(pair[1].Trim(), CultureInfo.InvariantCulture);
			}
		}

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { int value; return values.TryGetValue(key, out value) ? value : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void Save() { File.WriteAllLines(Path, values.Select(p => p.Key + "=" + p.Value)); }
	}
}
