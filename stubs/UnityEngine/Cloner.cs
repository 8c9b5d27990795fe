// Stand-in for the Unity engine's Instantiate: copies a GameObject hierarchy with its components and
// their serialized field values, re-pointing references into the copied hierarchy at the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Cloner
	{
		internal static int copying;

		internal static Object Instantiate(Object original, Vector3? position, Quaternion rotation)
		{
			// An original that is neither a Component nor a GameObject, such as a Material, throws
			// InvalidCastException in this stub, where Unity returns a copy of it.
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<Component> sources = new List<Component>();
			copying++;
			GameObject copy;
			try
			{
				copy = Copy(source, map, sources);
				copy.name = source.name + "(Clone)";
				foreach (Component c in sources) CopyFields(c, (Component)map[c], map);
			}
			finally
			{
				copying--;
			}
			if (position.HasValue)
			{
				copy.transform.position = position.Value;
				copy.transform.rotation = rotation;
			}
			Engine.AwakeObject(copy, true);
			return (Object)map[original];
		}

		private static GameObject Copy(GameObject source, Dictionary<object, object> map, List<Component> sources)
		{
			GameObject copy = new GameObject(source.name);
			copy.layer = source.layer;
			copy.tag = source.tag;
			copy.selfActive = source.selfActive;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localEulerAngles = source.transform.localEulerAngles;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				map[c] = copy.AddComponent(c.GetType());
				sources.Add(c);
			}
			foreach (Transform child in source.transform)
			{
				GameObject childCopy = Copy(child.gameObject, map, sources);
				childCopy.transform.parent = copy.transform;
				childCopy.transform.localPosition = child.localPosition;
				childCopy.transform.localRotation = child.localRotation;
				childCopy.transform.localEulerAngles = child.localEulerAngles;
				childCopy.transform.localScale = child.localScale;
			}
			return copy;
		}

		/// <summary>
		/// Scripts copy their public fields; the engine's own components copy all their state.
		/// </summary>
		private static void CopyFields(object source, object target, Dictionary<object, object> map)
		{
			bool engineType = source.GetType().Assembly == typeof(Object).Assembly;
			for (Type t = source.GetType(); t != null && t != typeof(Object) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Only the public, writable fields of scripts are copied. Unity also copies
					// private fields marked SerializeField, which this stub leaves at their
					// defaults in the copy.
					bool serialized = engineType || f.IsPublic && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly;
					if (!serialized || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					object value;
					if (CloneValue(f.GetValue(source), map, out value)) f.SetValue(target, value);
				}
			}
		}

		private static bool CloneValue(object value, Dictionary<object, object> map, out object result)
		{
			result = value;
			if (value == null || value is string || value.GetType().IsValueType) return true;
			if (value is Object)
			{
				object copy;
				if (map.TryGetValue(value, out copy)) result = copy;
				return true;
			}
			if (value is Array)
			{
				Array source = (Array)value;
				Array array = Array.CreateInstance(value.GetType().GetElementType(), source.Length);
				for (int i = 0; i < source.Length; i++)
				{
					object element;
					if (CloneValue(source.GetValue(i), map, out element)) array.SetValue(element, i);
				}
				result = array;
				return true;
			}
			if (value is IList && value.GetType().IsGenericType)
			{
				IList list = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in (IList)value)
				{
					object element;
					CloneValue(item, map, out element);
					list.Add(element);
				}
				result = list;
				return true;
			}
			if (value.GetType().IsDefined(typeof(SerializableAttribute), false) && !(value is Delegate) && value.GetType().Assembly != typeof(object).Assembly)
			{
				object copy = Activator.CreateInstance(value.GetType(), true);
				CopyFields(value, copy, map);
				result = copy;
				return true;
			}
			return false;
		}
	}
}
