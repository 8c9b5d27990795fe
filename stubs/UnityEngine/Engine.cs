// Stand-in for the Unity engine's player loop, for the host that plays the engine's part: scenes built
// in code, frames with Start/Update/FixedUpdate, Invoke and coroutines in scaled time, Destroy and
// LoadLevel at the end of the frame, and the calls by method name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal sealed class PendingInvoke
		{
			public MonoBehaviour target;
			public string method;
			public float due;
			public int frame;
		}

		public const float FrameTime = 1f / 60f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		private static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		private static string pendingLevel;
		private static bool loading;
		private static float fixedTime;
		private static int frame;

		/// <summary>
		/// Where Debug.Log writes.
		/// </summary>
		public static TextWriter Output = Console.Out;

		public static bool QuitRequested { get; internal set; }

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		/// <summary>
		/// Marks an object as an asset (a prefab): outside the scene, never active, kept across
		/// loads; Instantiate makes live copies of it.
		/// </summary>
		public static GameObject Prefab(GameObject root)
		{
			root.isAsset = true;
			return root;
		}

		/// <summary>
		/// All live objects of the loaded scene and those kept across loads.
		/// </summary>
		public static IEnumerable<GameObject> SceneObjects()
		{
			return objects.Where(o => !o.destroyed && !o.transform.root.gameObject.isAsset).ToArray();
		}

		/// <summary>
		/// Builds the named scene now, as the device does at launch.
		/// </summary>
		public static void LoadFirstLevel(string name)
		{
			pendingLevel = name;
			LoadPendingLevel();
		}

		internal static void LoadLevel(string name) { pendingLevel = name; }

		private static void LoadPendingLevel()
		{
			string name = pendingLevel;
			pendingLevel = null;
			Action build;
			if (!scenes.TryGetValue(name, out build))
			{
				Debug.LogError("Level '" + name + "' couldn't be loaded");
				return;
			}
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.destroyed && go.transform.parent == null && !go.isAsset && !go.keepOnLoad) DestroyNow(go);
			}
			Application.loadedLevelName = name;
			loading = true;
			try { build(); }
			finally { loading = false; }
			foreach (GameObject go in objects.ToArray())
			{
				if (go.transform.parent == null) AwakeObject(go, true);
			}
		}

		/// <summary>
		/// Runs one frame of 1/60 s.
		/// </summary>
		public static void Frame()
		{
			frame++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			RunStarts();
			while (Time.fixedDeltaTime > 0 && fixedTime + Time.fixedDeltaTime <= Time.time)
			{
				fixedTime += Time.fixedDeltaTime;
				foreach (MonoBehaviour b in Running()) Call(b, "FixedUpdate", null, false);
			}
			RunStarts();
			foreach (MonoBehaviour b in Running()) Call(b, "Update", null, false);
			RunInvokes();
			RunCoroutines();
			RunDestroys();
			if (pendingLevel != null) LoadPendingLevel();
			Input.EndFrame();
		}

		private static IEnumerable<MonoBehaviour> Running()
		{
			return behaviours.ToArray().Where(b => !b.destroyed && b.awoken && b.started && b.enabled && b.gameObject.activeInHierarchy);
		}

		private static void RunStarts()
		{
			behaviours.RemoveAll(b => b.destroyed);
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (!b.destroyed && b.awoken && !b.started && b.enabled && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Call(b, "Start", null, false);
				}
			}
		}

		internal static void AddInvoke(MonoBehaviour target, string method, float delay)
		{
			invokes.Add(new PendingInvoke { target = target, method = method, due = Time.time + Math.Max(0f, delay), frame = frame });
		}

		private static void RunInvokes()
		{
			foreach (PendingInvoke i in invokes.OrderBy(i => i.due).ToArray())
			{
				if (!invokes.Contains(i) || i.frame >= frame || i.due > Time.time + 1e-5f) continue;
				invokes.Remove(i);
				if (i.target.destroyed) continue;
				if (!Call(i.target, i.method, null, false)) Debug.LogError("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
			}
			invokes.RemoveAll(i => i.target.destroyed);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		private static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!c.done && c.resumeFrame < frame && Time.time >= c.resumeTime - 1e-5f) Step(c);
			}
			coroutines.RemoveAll(c => c.done || c.owner.destroyed);
		}

		private static void Step(Coroutine c)
		{
			if (c.done || c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
			{
				c.done = true;
				return;
			}
			bool more = false;
			Guard(c.owner, () => more = c.routine.MoveNext());
			if (!more)
			{
				c.done = true;
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeFrame = frame;
			c.resumeTime = Time.time + (wait != null ? wait.seconds : 0f);
		}

		internal static void Destroy(Object obj, float delay)
		{
			if (!ReferenceEquals(obj, null)) destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		private static void RunDestroys()
		{
			foreach (KeyValuePair<Object, float> d in destroys.ToArray())
			{
				if (d.Value > Time.time + 1e-5f) continue;
				destroys.Remove(d);
				DestroyNow(d.Key);
			}
		}

		private static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component)obj;
				c.gameObject.components.Remove(c);
				Release(c);
				return;
			}
			foreach (Transform child in go.transform) DestroyNow(child.gameObject);
			foreach (Component c in go.components.ToArray()) Release(c);
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			go.destroyed = true;
			objects.Remove(go);
		}

		private static void Release(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && b.awoken) Call(b, "OnDestroy", null, false);
			c.destroyed = true;
		}

		/// <summary>
		/// Awake for the components of an object that is active in the hierarchy, and its
		/// children; while a scene is being built it waits for the end of the build.
		/// </summary>
		internal static void AwakeObject(GameObject go, bool children)
		{
			if (loading || Cloner.copying > 0 || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && !b.awoken && !b.destroyed)
				{
					b.awoken = true;
					Call(b, "Awake", null, false);
				}
			}
			if (children)
			{
				foreach (Transform child in go.transform) AwakeObject(child.gameObject, true);
			}
		}

		/// <summary>
		/// Objects that become active get their Awake; objects that become inactive lose their
		/// coroutines.
		/// </summary>
		internal static void ActivationChanged(GameObject go, bool wasActive)
		{
			bool now = go.activeInHierarchy;
			if (!wasActive && now) AwakeObject(go, true);
			if (wasActive && !now)
			{
				foreach (Coroutine c in coroutines)
				{
					if (!c.owner.gameObject.activeInHierarchy) c.done = true;
				}
			}
		}

		/// <summary>
		/// Calls a method by name, of any visibility, with no argument or the one given; false when
		/// the object has no such method.
		/// </summary>
		internal static bool Call(object target, string name, object arg, bool hasArg)
		{
			MethodInfo m = Find(target.GetType(), name, hasArg ? 1 : 0) ?? Find(target.GetType(), name, hasArg ? 0 : 1);
			if (m == null) return false;
			object[] args = m.GetParameters().Length == 0 ? null : new[] { arg };
			Guard(target, () => m.Invoke(target, args));
			return true;
		}

		private static readonly Dictionary<Tuple<Type, string, int>, MethodInfo> methods = new Dictionary<Tuple<Type, string, int>, MethodInfo>();

		internal static MethodInfo Find(Type type, string name, int parameters)
		{
			Tuple<Type, string, int> key = Tuple.Create(type, name, parameters);
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
			}
			methods[key] = found;
			return found;
		}

		/// <summary>
		/// A script's exception is logged and the frame goes on, as in the engine.
		/// </summary>
		private static void Guard(object target, Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				string at = (e.StackTrace ?? string.Empty).Split('\n')[0].Trim();
				Debug.LogError(e.GetType().Name + ": " + e.Message + " (" + target.GetType().Name + ") " + at);
			}
		}
	}
}
