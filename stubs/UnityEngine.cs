// Stand-in for the Unity engine's types that the scripts call: transforms and their maths, time, levels,
// saved preferences, input, the camera, the animator and sound. Sound is printed, as the speaker is a device.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component
	{
		/// <summary>
		/// Position is a plain field, so moving a parent leaves its children where they were,
		/// unlike Unity, where a child follows its parent.
		/// </summary>
		public Vector3 position;
		internal List<Transform> children = new List<Transform>();
		Transform up;
		Vector3 angles;

		public Transform parent {
			get { return up; }
			set {
				if (up != null)
					up.children.Remove(this);
				up = value;
				if (up != null)
					up.children.Add(this);
			}
		}

		public Vector3 eulerAngles {
			get { return angles; }
			set { angles = new Vector3(Mathf.Repeat(value.x, 360), Mathf.Repeat(value.y, 360), Mathf.Repeat(value.z, 360)); }
		}

		public Quaternion rotation {
			get { return Quaternion.Euler(angles); }
			set { eulerAngles = value.eulerAngles; }
		}

		public void Translate(Vector3 translation) { position += rotation * translation; }

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			float flat = (float)Math.Sqrt(d.x * d.x + d.z * d.z);
			eulerAngles = new Vector3((float)Math.Atan2(-d.y, flat) * Mathf.Rad2Deg, (float)Math.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public static Vector3 operator *(float d, Vector3 a) { return a * d; }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float m = d.magnitude;
			return m <= maxDistanceDelta || m == 0 ? target : current + d * (maxDistanceDelta / m);
		}

		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#}, {2:0.#})", x, y, z); }
	}

	public struct Vector4
	{
		public float x, y, z, w;

		public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	}

	/// <summary>A rotation; Euler applies z, then x, then y, as the engine does.</summary>
	public struct Quaternion
	{
		public float x, y, z, w;

		public static Quaternion Euler(Vector3 e)
		{
			Func<float, double> half = a => a * Mathf.Deg2Rad / 2;
			Quaternion qx = new Quaternion { x = (float)Math.Sin(half(e.x)), w = (float)Math.Cos(half(e.x)) };
			Quaternion qy = new Quaternion { y = (float)Math.Sin(half(e.y)), w = (float)Math.Cos(half(e.y)) };
			Quaternion qz = new Quaternion { z = (float)Math.Sin(half(e.z)), w = (float)Math.Cos(half(e.z)) };
			return qy * qx * qz;
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion {
				w = a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z,
				x = a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				y = a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				z = a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w
			};
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion { x = v.x, y = v.y, z = v.z } * new Quaternion { x = -q.x, y = -q.y, z = -q.z, w = q.w };
			return new Vector3(r.x, r.y, r.z);
		}

		public Vector3 eulerAngles {
			get {
				// This gives x in -90..90 and y and z in -180..180, while Unity's
				// Quaternion.eulerAngles returns angles in 0..360; Transform.eulerAngles wraps the
				// values back into that range.
				double sx = Math.Clamp(2 * (w * x - y * z), -1, 1);
				return new Vector3((float)Math.Asin(sx) * Mathf.Rad2Deg,
					(float)Math.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y)) * Mathf.Rad2Deg,
					(float)Math.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z)) * Mathf.Rad2Deg);
			}
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color red { get { return new Color(1, 0, 0, 1); } }

		public static Color white { get { return new Color(1, 1, 1, 1); } }

		public static implicit operator Color(Vector4 v) { return new Color(v.x, v.y, v.z, v.w); }

		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a); }
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180), Rad2Deg = (float)(180 / Math.PI);

		public static float Repeat(float t, float length) { return t - (float)Math.Floor(t / length) * length; }

		public static float LerpAngle(float a, float b, float t)
		{
			float delta = Repeat(b - a, 360);
			if (delta > 180)
				delta -= 360;
			return a + delta * Math.Clamp(t, 0, 1);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Time
	{
		public static float timeScale = 1, deltaTime, time;
	}

	public static class Application
	{
		public static int loadedLevel { get { return Engine.level; } }

		public static string loadedLevelName { get { return Engine.scenes[Engine.level]; } }

		public static int levelCount { get { return Engine.scenes.Length; } }

		public static void LoadLevel(string name) { LoadLevel(Array.IndexOf(Engine.scenes, name), name); }

		public static void LoadLevel(int index) { LoadLevel(index, index.ToString()); }

		static void LoadLevel(int index, string asked)
		{
			if (index < 0 || index >= levelCount)
				Debug.LogError("Level '" + asked + "' is not in the list of scenes");
			else
				Engine.next = index;
		}

		public static void Quit() { Engine.quit = true; }

		public static void OpenURL(string url) { Console.WriteLine("open " + url); }
	}

	/// <summary>Saved preferences, kept in a file (none: in memory only); a key reads only as its own type.</summary>
	public static class PlayerPrefs
	{
		static string file;
		internal static SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		public static void Load(string path)
		{
			file = path;
			values.Clear();
			if (path != null && File.Exists(path))
				foreach (string[] w in File.ReadAllLines(path).Select(l => l.Split('\t')))
					values[w[0]] = w[1] == "int" ? (object)int.Parse(w[2]) : float.Parse(w[2], CultureInfo.InvariantCulture);
		}

		internal static IEnumerable<string> Lines()
		{
			return values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "float") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture));
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			object v;
			return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0)
		{
			object v;
			return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
		}

		public static void SetInt(string key, int value) { values[key] = value; }

		public static void SetFloat(string key, float value) { values[key] = value; }

		public static bool HasKey(string key) { return values.ContainsKey(key); }

		public static void Save()
		{
			if (file != null)
				File.WriteAllLines(file, Lines());
		}
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static Vector3 acceleration;
		internal static KeyCode? down;

		public static bool GetKeyDown(KeyCode key) { return down == key; }
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }

		public static void LogError(object message) { Console.WriteLine("error: " + message); }
	}

	public class Camera : Behaviour
	{
		public static Camera main {
			get {
				// Only the first active object tagged MainCamera is checked, and its Camera is
				// returned even when disabled, or null if that object has none; Unity returns the
				// first enabled Camera tagged MainCamera.
				GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
				return g == null ? null : g.GetComponent<Camera>();
			}
		}
	}

	public class Animator : Behaviour
	{
		internal SortedDictionary<string, bool> bools = new SortedDictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class AsyncOperation { }

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float volume = 1;

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { PlayClipAtPoint(clip, position, 1); }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			if (!AudioListener.pause)
				Console.WriteLine("sound " + (clip == null ? "(none)" : clip.name) + " " + (volume * AudioListener.volume).ToString("0.###", CultureInfo.InvariantCulture));
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}
}
