// Stand-in for the Unity engine (not in this repository): objects, their components and the
// engine's calls into scripts. Nothing is drawn; renderers only keep what the scripts set.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>A destroyed object tests false, as the engine's objects do.</summary>
		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

		/// <summary>Copies a GameObject and its components (not its children) to the given place.
		/// The copy's Awake runs at once and its Start before its first Update.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.active = source.active;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (var c in source.components.Skip(1))
				c.CopyTo(copy);
			Application.Send(copy, "Awake");
			return copy;
		}

		/// <summary>Takes a GameObject (with its children) out of the scene, or a component off its object.</summary>
		public static void Destroy(Object obj)
		{
			if (!obj)
				return;
			obj.destroyed = true;
			var component = obj as Component;
			if (component != null)
			{
				component.gameObject.components.Remove(component);
				return;
			}
			var go = (GameObject)obj;
			Application.objects.Remove(go);
			foreach (var c in go.components)
				c.destroyed = true;
			foreach (var child in Application.objects.Where(o => o.transform.parent == go.transform).ToList())
				Destroy(child);
		}

		public static T[] FindObjectsOfType<T>() where T : Component
		{
			return Application.objects.Where(o => o.active).SelectMany(o => o.components.OfType<T>()).ToArray();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true;
		internal readonly List<Component> components = new List<Component>();

		/// <summary>Makes an object with a Transform in the scene being played.</summary>
		public GameObject(string name)
		{
			this.name = name;
			Application.objects.Add(this);
			AddComponent<Transform>();
		}

		public bool activeSelf { get { return active; } }
		public void SetActive(bool value) { active = value; }

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		/// <summary>Adds a component; a script's Awake runs when the scene is built.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public static GameObject Find(string name)
		{
			return Application.objects.FirstOrDefault(o => o.active && o.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public string tag { get { return gameObject.tag; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		internal virtual Component CopyTo(GameObject go)
		{
			var c = (Component)MemberwiseClone();
			c.gameObject = go;
			go.components.Add(c);
			return c;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		/// <summary>Calls the script's method of that name, private ones too, as the engine does.</summary>
		internal void Send(string method, object[] args)
		{
			var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null && m.GetParameters().Length == args.Length)
				m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal override Component CopyTo(GameObject go)
		{
			var c = (MonoBehaviour)base.CopyTo(go);
			c.started = false;
			return c;
		}
	}

	/// <summary>A child keeps its offset from its parent's position.</summary>
	public class Transform : Component
	{
		Vector3 local;
		float angle;
		Transform parentTransform;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			get { return parentTransform ? parentTransform.position + local : local; }
			set { local = parentTransform ? value - parentTransform.position : value; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set { var p = position; parentTransform = value; position = p; }
		}

		/// <summary>Only z counts; it lies in 0..360.</summary>
		public Vector3 eulerAngles
		{
			get { return new Vector3(0, 0, angle); }
			set { angle = Mathf.Repeat(value.z, 360); }
		}

		public Quaternion rotation
		{
			get { var q = new Quaternion(); q.eulerAngles = eulerAngles; return q; }
			set { eulerAngles = value.eulerAngles; }
		}
	}

	public class Material
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public void SetColor(string name, Color value) { values[name] = value; }
		public Color GetColor(string name) { object v; return values.TryGetValue(name, out v) ? (Color)v : new Color(1, 1, 1, 1); }
		public void SetTexture(string name, Texture2D value) { values[name] = value; }
		public Texture2D GetTexture(string name) { object v; return values.TryGetValue(name, out v) ? (Texture2D)v : null; }
		public void SetTextureOffset(string name, Vector2 value) { values[name + "Offset"] = value; }
	}

	public class Texture2D : Object
	{
		public Texture2D(int width, int height) { }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying = true;

		public void Stop() { isPlaying = false; }
	}

	/// <summary>A box of the given size about the object's position.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector2 size = new Vector2(1, 1);

		internal bool Holds(Vector2 p)
		{
			var c = transform.position;
			return Mathf.Abs(p.x - c.x) * 2 <= size.x && Mathf.Abs(p.y - c.y) * 2 <= size.y;
		}

		internal bool Overlaps(Collider other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			return Mathf.Abs(a.x - b.x) * 2 < size.x + other.size.x && Mathf.Abs(a.y - b.y) * 2 < size.y + other.size.y;
		}
	}

	public class Collider2D : Collider
	{
		/// <summary>The body this collider moves with: its own object's or its parent's.</summary>
		internal Rigidbody2D body
		{
			get { return gameObject.rigidbody2D ?? (transform.parent ? transform.parent.rigidbody2D : null); }
		}
	}

	public class Collision2D
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
		public bool fixedAngle;
		public float gravityScale = 1;
		public float drag;
		public float mass = 1;
		internal Vector2 force;

		public void AddForce(Vector2 f) { force = new Vector2(force.x + f.x, force.y + f.y); }

		/// <summary>The force is turned by the body's rotation.</summary>
		public void AddRelativeForce(Vector2 f)
		{
			float a = transform.eulerAngles.z * Mathf.Deg2Rad;
			float cos = (float)Math.Cos(a), sin = (float)Math.Sin(a);
			AddForce(new Vector2(f.x * cos - f.y * sin, f.x * sin + f.y * cos));
		}
	}

	/// <summary>An orthographic camera over the whole Screen.</summary>
	public class Camera : Component
	{
		public float orthographicSize = 5;

		public static Camera main { get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(); } }

		float halfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			var c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * halfWidth, c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			var c = transform.position;
			return new Vector3(((p.x - c.x) / halfWidth + 1) / 2 * Screen.width, ((p.y - c.y) / orthographicSize + 1) / 2 * Screen.height, p.z - c.z);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}
}
