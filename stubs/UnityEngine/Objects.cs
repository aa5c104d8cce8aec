// Stand-in of the engine (UnityEngine), not the engine itself: objects, components and behaviours,
// with only the members the game calls. EngineHost.cs runs their frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public readonly Type Type;
		public RequireComponent(Type type) { Type = type; }
	}

	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool IsNull(Object o) { return (object)o == null || o.destroyed; }

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be copied here, and any other Object throws an invalid cast.
			// Unity clones a component's whole object and returns the copied component.
			return ((GameObject)original).Clone();
		}

		public static void Destroy(Object obj)
		{
			// Destruction happens at once, within this call, whereas Unity defers it to the end of
			// the frame.
			if (IsNull(obj)) return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) Destroy(child.gameObject);
				foreach (Component c in go.components.ToArray()) Destroy(c);
				go.transform.parent = null;
				EngineHost.scene.Remove(go);
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour mb) EngineHost.SendMessage(mb, "OnDestroy");
				c.gameObject.components.Remove(c);
			}
			obj.destroyed = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in EngineHost.scene)
				if (go.activeSelf)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c)) return c;
			return null;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public bool activeSelf = true;
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			EngineHost.scene.Add(this);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(req.Type) == null) AddComponent(req.Type);
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			// Awake is sent even when the object is inactive, whereas Unity holds it back until
			// the object becomes active.
			if (c is MonoBehaviour mb) EngineHost.SendMessage(mb, "Awake");
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(c => type.IsInstanceOfType(c));
		}

		public void SetActiveRecursively(bool state)
		{
			activeSelf = state;
			foreach (Transform child in transform.children) child.gameObject.SetActiveRecursively(state);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		internal GameObject Clone()
		{
			GameObject copy = new GameObject(name + "(Clone)");
			copy.activeSelf = activeSelf;
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			copy.transform.localScale = transform.localScale;
			// Only the root's components are copied, not its child objects, and copied fields
			// still refer to the original's objects. Unity clones the whole hierarchy and
			// redirects references inside it to the copies.
			foreach (Component c in components.Where(c => !(c is Transform)).ToArray())
				copy.components.Add(c.CloneFor(copy));
			foreach (MonoBehaviour mb in copy.components.OfType<MonoBehaviour>().ToArray())
				EngineHost.SendMessage(mb, "Awake");
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		internal virtual Component CloneFor(GameObject go)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = go;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine co = new Coroutine(this, routine);
			co.Step(false);
			if (!co.done) EngineHost.coroutines.Add(co);
			return co;
		}

		internal override Component CloneFor(GameObject go)
		{
			MonoBehaviour mb = (MonoBehaviour)base.CloneFor(go);
			mb.started = false;
			return mb;
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform m_Parent;

		/// <summary>
		/// Positions are stored independently of the parent, so moving a parent leaves its children
		/// in place, unlike Unity.
		/// </summary>
		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				if ((object)m_Parent != null) m_Parent.children.Remove(this);
				m_Parent = value;
				if ((object)value != null) value.children.Add(this);
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public void LookAt(Transform target) { LookAt(target.position); }

		public void LookAt(Vector3 worldPosition)
		{
			rotation = Quaternion.LookRotation(worldPosition - position);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Mesh : Object { }

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying;
		/// <summary>What the source played, with the volume of each, for the host to read.</summary>
		public readonly List<KeyValuePair<AudioClip, float>> played = new List<KeyValuePair<AudioClip, float>>();

		public void Play()
		{
			isPlaying = true;
			played.Add(new KeyValuePair<AudioClip, float>(clip, volume));
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			played.Add(new KeyValuePair<AudioClip, float>(clip, volumeScale));
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return EngineHost.scene.Where(go => go.activeSelf).Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}
	}

	public class AnimationClip : Object { }

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationClip> m_Clips = new Dictionary<string, AnimationClip>();
		public bool isPlaying;

		public void AddClip(AnimationClip clip, string newName) { m_Clips[newName] = clip; }

		public AnimationClip GetClip(string name)
		{
			AnimationClip clip;
			return m_Clips.TryGetValue(name, out clip) ? clip : null;
		}

		public bool Play(string animation)
		{
			isPlaying = GetClip(animation) != null;
			return isPlaying;
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Vector2 pixelOffset;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
	}
}
