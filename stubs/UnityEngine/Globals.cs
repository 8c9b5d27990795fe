// Stand-ins for the Unity engine's global services: time, input (set by the host), screen,
// application, player prefs saved to a file, the log, resources, layers and ray casts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>
	/// The pointer and keys, as the host sets them; a key pressed is down for one frame.
	/// </summary>
	public static class Input
	{
		private static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();

		public static Vector3 mousePosition;
		public static bool multiTouchEnabled = true;
		public static readonly List<Touch> touches = new List<Touch>();

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

		public static void PressKey(KeyCode key) { down.Add(key); }
		public static void ReleaseKey(KeyCode key) { up.Add(key); }

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Application
	{
		public static string loadedLevelName = string.Empty;
		public static int targetFrameRate;

		/// <summary>
		/// Loads the scene at the end of the frame.
		/// </summary>
		public static void LoadLevel(string name) { Engine.LoadLevel(name); }

		public static void Quit()
		{
			Debug.Log("[Application] Quit");
			PlayerPrefs.Save();
			Engine.QuitRequested = true;
		}

		public static void OpenURL(string url) { Debug.Log("[Application] OpenURL " + url); }
	}

	/// <summary>
	/// Keys of int, float or string values, written to the file at FilePath on Save and read back
	/// by Load.
	/// </summary>
	public static class PlayerPrefs
	{
		private static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);

		public static string FilePath;

		public static IEnumerable<KeyValuePair<string, object>> Entries { get { return values.ToArray(); } }

		private static T Get<T>(string key, T defaultValue)
		{
			object v;
			return values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }

		public static void Save()
		{
			if (FilePath == null) return;
			File.WriteAllLines(FilePath, values.Select(kv => Type(kv.Value) + "\t" + Escape(kv.Key) + "\t" + Escape(Format(kv.Value))));
		}

		public static void Load()
		{
			values.Clear();
			if (FilePath == null || !File.Exists(FilePath)) return;
			foreach (string line in File.ReadAllLines(FilePath))
			{
				string[] p = line.Split('\t');
				if (p.Length != 3) continue;
				string value = Unescape(p[2]);
				values[Unescape(p[1])] = p[0] == "int" ? int.Parse(value, CultureInfo.InvariantCulture)
					: p[0] == "float" ? (object)float.Parse(value, CultureInfo.InvariantCulture) : value;
			}
		}

		public static string Format(object v)
		{
			return v is float ? ((float)v).ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(v, CultureInfo.InvariantCulture);
		}

		private static string Type(object v) { return v is int ? "int" : v is float ? "float" : "string"; }
		private static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }
		private static string Unescape(string s) { return s.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\\\", "\\"); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Output.WriteLine(message); }
		public static void LogWarning(object message) { Engine.Output.WriteLine("[Warning] " + message); }
		public static void LogError(object message) { Engine.Output.WriteLine("[Error] " + message); }
	}

	/// <summary>
	/// Objects the host registers under a path (prefabs), else a placeholder texture for a file
	/// under Root; null for an unknown path.
	/// </summary>
	public static class Resources
	{
		private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static string Root;

		public static void Register(string path, Object obj) { loaded[path] = obj; }

		public static Object Load(string path)
		{
			Object obj;
			if (loaded.TryGetValue(path, out obj)) return obj;
			string dir = Root == null ? null : Path.GetDirectoryName(Path.Combine(Root, path));
			string file = dir != null && Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			if (file == null) return null;
			obj = new Texture2D(1, 1) { name = Path.GetFileNameWithoutExtension(file) };
			loaded[path] = obj;
			return obj;
		}
	}

	public struct LayerMask
	{
		private static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Keeper" };

		public int value;

		public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }

		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest enabled collider of an active object on the masked layers whose box the ray
		/// crosses; a box scaled to nothing is never hit.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask)
		{
			hit = new RaycastHit { distance = float.MaxValue };
			foreach (GameObject go in Engine.SceneObjects())
			{
				Collider c = go.collider;
				if (c == null || !c.enabled || !go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0 || c.bounds.size.x * c.bounds.size.y * c.bounds.size.z == 0) continue;
				float d;
				if (Cross(ray, c.bounds, out d) && d <= distance && d < hit.distance)
				{
					hit = new RaycastHit { collider = c, distance = d };
				}
			}
			return hit.collider != null;
		}

		private static bool Cross(Ray ray, Bounds b, out float distance)
		{
			float near = float.MinValue, far = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] min = { b.min.x, b.min.y, b.min.z }, max = { b.max.x, b.max.y, b.max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-6f)
				{
					if (o[i] < min[i] || o[i] > max[i]) { distance = 0; return false; }
					continue;
				}
				float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			distance = Math.Max(near, 0f);
			return near <= far && far >= 0;
		}

		/// <summary>
		/// The physics engine's part, told by the host: two objects touch. Both get
		/// OnTriggerEnter when either collider is a trigger, else OnCollisionEnter. False when
		/// either has no enabled collider.
		/// </summary>
		public static bool Contact(GameObject a, GameObject b)
		{
			Collider ca = a.collider, cb = b.collider;
			if (ca == null || cb == null || !ca.enabled || !cb.enabled || !a.activeInHierarchy || !b.activeInHierarchy) return false;
			bool trigger = ca.isTrigger || cb.isTrigger;
			Send(a, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? (object)cb : new Collision(cb));
			Send(b, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? (object)ca : new Collision(ca));
			return true;
		}

		private static void Send(GameObject go, string message, object arg)
		{
			foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>()) Engine.Call(b, message, arg, true);
		}
	}
}
