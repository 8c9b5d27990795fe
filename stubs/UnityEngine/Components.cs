// Stand-ins for the Unity engine's built-in components and assets: renderers and materials, text,
// cameras with an orthographic screen mapping, particles, animation, audio, colliders and rigidbodies.
// Nothing is drawn and no physics runs: they keep the state the scripts set and read.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		/// <summary>
		/// The size is ignored in this stub, while Unity makes a texture of that width and height.
		/// </summary>
		public Texture2D(int width, int height) { }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureScale = Vector2.one;
		public Vector2 mainTextureOffset = Vector2.zero;

		public Material(string name) { this.name = name; }

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
			mainTextureScale = source.mainTextureScale;
			mainTextureOffset = source.mainTextureOffset;
		}

		/// <summary>
		/// The property name is ignored in this stub, so any name sets the main texture's offset or
		/// scale, while Unity sets only the named property.
		/// </summary>
		public void SetTextureOffset(string propertyName, Vector2 offset) { mainTextureOffset = offset; }
		public void SetTextureScale(string propertyName, Vector2 scale) { mainTextureScale = scale; }
	}

	/// <summary>
	/// Reading material gives the renderer its own copy of the shared material on first use.
	/// </summary>
	public class Renderer : Component
	{
		public bool enabled = true;
		internal Material[] shared = new Material[1];
		internal bool ownsMaterials;

		public Material sharedMaterial
		{
			get { return shared.Length > 0 ? shared[0] : null; }
			set { shared = new[] { value }; ownsMaterials = false; }
		}

		public Material material
		{
			get { return materials.Length > 0 ? shared[0] : null; }
			set { sharedMaterial = value; }
		}

		public Material[] materials
		{
			get
			{
				if (!ownsMaterials)
				{
					shared = shared.Select(m => m == null ? new Material("Default") : new Material(m) { name = m.name + " (Instance)" }).ToArray();
					ownsMaterials = true;
				}
				return shared;
			}
			set { shared = (Material[])value.Clone(); ownsMaterials = false; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class TrailRenderer : Renderer { }

	public class TextMesh : Component
	{
		public string text = string.Empty;
	}

	/// <summary>
	/// Maps screen pixels to the world as an orthographic camera looking along its forward axis.
	/// </summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		/// <summary>
		/// The enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get
			{
				return Engine.SceneObjects().Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
					.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}

		private float aspect { get { return (float)Screen.width / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 local = new Vector3((p.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect, (p.y / Screen.height - 0.5f) * 2f * orthographicSize, p.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3((local.x / (2f * orthographicSize * aspect) + 0.5f) * Screen.width, (local.y / (2f * orthographicSize) + 0.5f) * Screen.height, local.z);
		}

		public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z); }

		public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0f)), transform.rotation * Vector3.forward); }
	}

	public class ParticleSystem : Component
	{
		public float startSize = 1f;

		/// <summary>
		/// Emits nothing in this stub, while Unity emits count particles.
		/// </summary>
		public void Emit(int count) { }
	}

	public class AnimationClip : Object { }

	[System.Serializable]
	public class AnimationState
	{
		public string name;
		public float speed = 1f;
		public float time;
	}

	/// <summary>
	/// Clips by name; Play and CrossFade make a clip the playing one.
	/// </summary>
	public class Animation : Behaviour, IEnumerable
	{
		private readonly List<AnimationState> states = new List<AnimationState>();

		public string playing;

		public AnimationState this[string name] { get { return states.FirstOrDefault(s => s.name == name); } }

		public void AddClip(AnimationClip clip, string newName) { states.Add(new AnimationState { name = newName }); }

		public bool Play(string name)
		{
			AnimationState state = this[name];
			if (state == null) return false;
			state.time = 0f;
			playing = name;
			return true;
		}

		/// <summary>
		/// The fade length is ignored, so the clip starts at once, while Unity blends into it over
		/// that time.
		/// </summary>
		public void CrossFade(string name, float fadeLength) { Play(name); }

		public IEnumerator GetEnumerator() { return states.ToList().GetEnumerator(); }
	}

	public class Animator : Behaviour
	{
		public readonly SortedDictionary<string, bool> bools = new SortedDictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public bool mute;
		public int playCount;

		public void Play() { playCount++; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		protected virtual Vector3 Size { get { return Vector3.one; } }
		protected virtual Vector3 Center { get { return Vector3.zero; } }

		public Bounds bounds
		{
			get
			{
				// Rotation is left out in this stub: the box is the scaled size about the moved
				// center, while Unity's bounds enclose the rotated collider.
				Vector3 s = Vector3.Scale(transform.lossyScale, Size);
				return new Bounds(transform.TransformPoint(Center), new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)));
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;

		protected override Vector3 Size { get { return size; } }
		protected override Vector3 Center { get { return center; } }
	}

	public class Collision
	{
		public Collider collider;

		public Collision(Collider collider) { this.collider = collider; }
	}

	public enum ForceMode { VelocityChange }

	public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }

	/// <summary>
	/// Keeps the body's state; forces change the velocities. No simulation moves it.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;
		public bool useGravity = true;
		public RigidbodyInterpolation interpolation;

		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (!isKinematic) velocity += force;
		}

		public void AddForce(float x, float y, float z, ForceMode mode) { AddForce(new Vector3(x, y, z), mode); }

		public void AddTorque(Vector3 torque)
		{
			if (!isKinematic) angularVelocity += torque * Time.fixedDeltaTime;
		}

		public void Sleep() { }
		public void WakeUp() { }
	}
}
