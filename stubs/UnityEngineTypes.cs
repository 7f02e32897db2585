// Stand-in for the Unity engine (not Unity): values, saved data, input, time, audio and the
// application, with only the members that src/ and host/ call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float k) { return new Vector3(a.x * k, a.y * k, a.z * k); }
		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Bounds {
		public Vector3 size;
	}

	public class Collider : Component {
	}

	public class BoxCollider : Collider {
		public Vector3 size;
		public Bounds bounds { get { return new Bounds { size = size }; } }
	}

	public struct RaycastHit {
		public Collider collider;
	}

	/// Saved data, kept in the file that PLAYERPREFS names (playerprefs.json by default).
	public static class PlayerPrefs {
		static Dictionary<string, string> data;
		static string path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.json"; } }
		static Dictionary<string, string> saved {
			get {
				if (data == null) data = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
				return data;
			}
		}
		public static int GetInt(string key, int defaultValue = 0) { string v; return saved.TryGetValue(key, out v) ? int.Parse(v) : defaultValue; }
		public static void SetInt(string key, int value) { saved[key] = value.ToString(); }
		public static string GetString(string key, string defaultValue = "") { string v; return saved.TryGetValue(key, out v) ? v : defaultValue; }
		public static void SetString(string key, string value) { saved[key] = value; }
		public static void DeleteAll() { saved.Clear(); }
		public static void Save() { File.WriteAllText(path, JsonSerializer.Serialize(saved)); }
	}

	public enum KeyCode { Escape, Home }

	public static class Input {
		public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key); }
	}

	public static class Time {
		public static float deltaTime { get { return 0.02f; } }
		public static float realtimeSinceStartup { get; internal set; }
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Screen {
		public static int sleepTimeout;
		public static int width = 1280, height = 720;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Application {
		public static int targetFrameRate;
		public static void OpenURL(string url) { Console.WriteLine("[open " + url + "]"); }
		/// Saves PlayerPrefs; the host stops.
		public static void Quit() {
			PlayerPrefs.Save();
			Console.WriteLine("[quit]");
			Engine.quit = true;
		}
		/// At the end of the frame: every root object not kept is destroyed, then the level is built.
		public static void LoadLevel(string name) { Engine.levelToLoad = name; }
	}

	public class AudioClip : Object {
	}

	public enum AudioRolloffMode { Logarithmic, Linear }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public float volume, pitch;
		public AudioRolloffMode rolloffMode;
		public void Play() { Console.WriteLine("[sound " + clip.name + (loop ? " loop]" : "]")); }
		public void Stop() { loop = false; }
	}
}
