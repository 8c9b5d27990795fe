using UnityEngine;

/// <summary>
/// Small builders for the scenes: plain objects, quads with a renderer and a collider, texts,
/// sounds, materials and prefabs. Objects and wiring only.
/// </summary>
public static class SceneKit
{
	public static GameObject Obj(string name, GameObject parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// A visible, touchable object: MeshRenderer with its own material and a BoxCollider.
	/// </summary>
	public static GameObject Quad(string name, GameObject parent, float x, float y, float z = 0, float sx = 1, float sy = 1)
	{
		GameObject go = Obj(name, parent, x, y, z);
		go.transform.localScale = new Vector3(sx, sy, 1);
		go.AddComponent<MeshRenderer>().sharedMaterial = new Material(name);
		go.AddComponent<BoxCollider>();
		return go;
	}

	/// <summary>
	/// A visible object without a collider.
	/// </summary>
	public static GameObject Sprite(string name, GameObject parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = Obj(name, parent, x, y, z);
		go.AddComponent<MeshRenderer>().sharedMaterial = new Material(name);
		return go;
	}

	public static TextMesh Text(string name, GameObject parent, float x = 0, float y = 0, string text = "")
	{
		GameObject go = Sprite(name, parent, x, y);
		TextMesh tm = go.AddComponent<TextMesh>();
		tm.text = text;
		return tm;
	}

	public static AudioSource Sound(string name, GameObject parent)
	{
		return Obj(name, parent).AddComponent<AudioSource>();
	}

	/// <summary>
	/// Puts the object and everything under it on the layer.
	/// </summary>
	public static void Layer(GameObject go, int layer)
	{
		go.layer = layer;
		foreach (Transform child in go.transform) Layer(child.gameObject, layer);
	}

	/// <summary>
	/// An object in the menu's or match's button style: a touchable quad whose component calls a
	/// method by name.
	/// </summary>
	public static GameObject Button(string name, GameObject parent, float x, float y, MonoBehaviour control, string method)
	{
		GameObject go = Quad(name, parent, x, y);
		global::Button b = go.AddComponent<global::Button>();
		b.control = control;
		b.methodToCall = method;
		return go;
	}

	public static GameObject Prefab(string name)
	{
		return Engine.Prefab(new GameObject(name));
	}

	public static Animation Clips(GameObject go, params string[] names)
	{
		Animation anim = go.AddComponent<Animation>();
		foreach (string clip in names) anim.AddClip(new AnimationClip { name = clip }, clip);
		return anim;
	}
}
