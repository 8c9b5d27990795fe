// Stand-in for the Unity engine's Object, GameObject and Component: names, a destroyed object
// comparing equal to null, components, activation with its Awake calls, SendMessage and Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		private string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		private static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && IsNull(this); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		/// <summary>
		/// Gives the short type name, as in "Ball (GameObject)", where Unity prints the full one,
		/// "Ball (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static Object Instantiate(Object original) { return Cloner.Instantiate(original, null, Quaternion.identity); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Cloner.Instantiate(original, position, rotation);
		}

		public static void Destroy(Object obj) { Engine.Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool selfActive = true;
		internal bool isAsset;
		internal bool keepOnLoad;
		private readonly Transform tf;

		/// <summary>
		/// Any number is stored, while Unity reports an error for a layer outside 0 to 31.
		/// </summary>
		public int layer;
		/// <summary>
		/// Any string is accepted, while Unity rejects a tag that is not defined in the project.
		/// </summary>
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			tf = new Transform();
			tf.go = this;
			components.Add(tf);
			Engine.objects.Add(this);
		}

		public Transform transform { get { return tf; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return selfActive; } }

		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || !selfActive) return false;
				Transform p = tf.parent;
				return p == null ? !isAsset : p.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (selfActive == value) return;
			bool was = activeInHierarchy;
			selfActive = value;
			Engine.ActivationChanged(this, was);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			if (c is MonoBehaviour) Engine.behaviours.Add((MonoBehaviour)c);
			if (activeInHierarchy) Engine.AwakeObject(this, false);
			return c;
		}

		public T GetComponent<T>() { return components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> found = new List<T>();
			Collect(this, includeInactive, found);
			return found.ToArray();
		}

		private static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
		{
			if (!includeInactive && !go.activeInHierarchy) return;
			found.AddRange(go.GetComponents<T>());
			foreach (Transform child in go.transform) Collect(child.gameObject, includeInactive, found);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }

		/// <summary>
		/// Calls the method on every component of an active object; nothing receiving it is an
		/// error unless the options say otherwise.
		/// </summary>
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour && !c.destroyed && Engine.Call(c, methodName, value, value != null)) received = true;
			}
			if (!received && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// An active object by name, or by a path of names from its root.
		/// </summary>
		public static GameObject Find(string name)
		{
			string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				if (parts.Length == 1 && go.name == parts[0]) return go;
				if (parts.Length == 2 && go.transform.parent == null && go.name == parts[0])
				{
					Transform t = go.transform.Find(parts[1]);
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
			}
			return null;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Component : Object
	{
		internal GameObject go;

		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public Renderer renderer { get { return go.renderer; } }
		public Collider collider { get { return go.collider; } }
		public Rigidbody rigidbody { get { return go.rigidbody; } }
		public Animation animation { get { return go.animation; } }

		public override string name { get { return go.name; } set { go.name = value; } }

		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal float resumeTime;
		internal int resumeFrame;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time); }
		public void CancelInvoke() { Engine.invokes.RemoveAll(i => i.target == this); }
		public void CancelInvoke(string methodName) { Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName); }
		public bool IsInvoking(string methodName) { return Engine.invokes.Any(i => i.target == this && i.method == methodName); }

		public Coroutine StartCoroutine(string methodName)
		{
			IEnumerator routine = Engine.Find(GetType(), methodName, 0).Invoke(this, null) as IEnumerator;
			return Engine.StartCoroutine(this, routine, methodName);
		}

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in Engine.coroutines.Where(c => c.owner == this && c.methodName == methodName)) c.done = true;
		}
	}
}
