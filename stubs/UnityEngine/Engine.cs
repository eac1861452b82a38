// Stand-in for the Unity engine (not in this repository), which the game's scripts are built on and
// no package registry serves. It plays scenes frame by frame for a host program: the host registers
// each scene under its name with Application.AddScene, loads one, sets the input with Input.Hold and
// runs Application.Frame. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Application
	{
		/// <summary>The length of one frame, before Time.timeScale.</summary>
		const float frameTime = 0.02f;

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static List<GameObject> objects = new List<GameObject>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static string pending;
		static bool inFrame;

		public static string loadedLevelName { get; private set; }

		/// <summary>Registers the code that builds a scene's objects.</summary>
		public static void AddScene(string name, Action build) { scenes[name] = build; }

		/// <summary>Replaces the scene, at the end of the frame when called from a script.</summary>
		public static void LoadLevel(string name)
		{
			if (inFrame)
			{
				pending = name;
				return;
			}
			foreach (var o in objects.ToList())
				Object.Destroy(o);
			touching.Clear();
			scenes[name]();
			loadedLevelName = name;
			foreach (var o in objects.ToList())
				Send(o, "Awake");
			Start();
		}

		/// <summary>Advances time by one frame: FixedUpdate and the physics step at each
		/// Time.fixedDeltaTime step that has passed, the touches' OnMouseDown, then Update.</summary>
		public static void Frame()
		{
			inFrame = true;
			Time.now += frameTime * Time.timeScale;
			while (Time.fixedNow + Time.fixedDeltaTime <= Time.now + 1e-6)
			{
				Time.fixedNow += Time.fixedDeltaTime;
				Call("FixedUpdate");
				Physics2D.Step(Time.fixedDeltaTime);
			}
			Input.SendMouseDown();
			Call("Update");
			Input.fresh = false;
			inFrame = false;
			if (pending != null)
			{
				var name = pending;
				pending = null;
				LoadLevel(name);
			}
		}

		static void Start()
		{
			foreach (var b in Object.FindObjectsOfType<MonoBehaviour>().Where(b => !b.started))
			{
				b.started = true;
				Send(b, "Start");
			}
		}

		/// <summary>Sends a method to every live script, each one's Start first.</summary>
		static void Call(string method)
		{
			Start();
			foreach (var b in Object.FindObjectsOfType<MonoBehaviour>())
				Send(b, method);
		}

		static void Send(MonoBehaviour b, string method, params object[] args)
		{
			if (b && b.gameObject.active)
				b.Send(method, args);
		}

		internal static void Send(GameObject o, string method, params object[] args)
		{
			foreach (var b in o.components.OfType<MonoBehaviour>().ToList())
				Send(b, method, args);
		}

		internal static void Contacts()
		{
			var now = new HashSet<(Collider2D, Collider2D)>();
			var all = Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled).ToList();
			for (int i = 0; i < all.Count; i++)
			{
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider2D a = all[i], b = all[j];
					if ((a.body || b.body) && a.body != b.body && a.Overlaps(b))
						now.Add((a, b));
				}
			}
			foreach (var (a, b) in now.Where(p => !touching.Contains(p)).ToList())
			{
				if (a.isTrigger || b.isTrigger)
				{
					Send(a.gameObject, "OnTriggerEnter2D", b);
					Send(b.gameObject, "OnTriggerEnter2D", a);
				}
				else
				{
					Send(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
					Send(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
				}
			}
			foreach (var (a, b) in touching.Where(p => !now.Contains(p) && (p.Item1.isTrigger || p.Item2.isTrigger)))
			{
				Send(a.gameObject, "OnTriggerExit2D", b);
				Send(b.gameObject, "OnTriggerExit2D", a);
			}
			touching = now;
		}
	}

	public static class Time
	{
		internal static double now, fixedNow;

		public static float time { get { return (float)now; } }
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
	}

	public enum KeyCode
	{
		Escape,
	}

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		static HashSet<string> keys = new HashSet<string>();
		static Touch[] held = new Touch[0];
		internal static bool fresh;

		/// <summary>From the next frame on, holds these keys (by name, as "left") and touches these
		/// screen points, until the next call. They count as pressed in that first frame.</summary>
		public static void Hold(IEnumerable<string> keyNames, IEnumerable<Vector2> points)
		{
			keys = new HashSet<string>(keyNames);
			held = points.Select(p => new Touch { position = p }).ToArray();
			fresh = true;
		}

		public static bool GetKey(string name) { return keys.Contains(name); }
		public static bool GetKeyDown(KeyCode key) { return fresh && keys.Contains(key.ToString().ToLowerInvariant()); }
		public static int touchCount { get { return held.Length; } }
		public static Touch[] touches { get { return held; } }

		/// <summary>A touch that begins on an object's enabled collider sends it OnMouseDown.</summary>
		internal static void SendMouseDown()
		{
			var camera = Camera.main;
			if (!fresh || !camera)
				return;
			foreach (var t in held)
			{
				var hit = Physics2D.Hit<Collider>(camera.ScreenToWorldPoint(t.position));
				if (hit)
					Application.Send(hit.gameObject, "OnMouseDown");
			}
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	/// <summary>Boxes that only report when they begin or stop overlapping: no collision response.</summary>
	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);

		/// <summary>Only a zero direction is looked at: the first collider made that holds the point.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			return new RaycastHit2D { collider = Hit<Collider2D>(origin) };
		}

		internal static T Hit<T>(Vector2 point) where T : Collider
		{
			return Object.FindObjectsOfType<T>().FirstOrDefault(c => c.enabled && c.Holds(point));
		}

		/// <summary>Moves every non-kinematic body by its forces, gravity and drag, then reports contacts.</summary>
		internal static void Step(float dt)
		{
			foreach (var body in Object.FindObjectsOfType<Rigidbody2D>().Where(b => !b.isKinematic))
			{
				var v = body.velocity;
				float damp = 1 / (1 + body.drag * dt);
				v.x = (v.x + (body.force.x / body.mass + gravity.x * body.gravityScale) * dt) * damp;
				v.y = (v.y + (body.force.y / body.mass + gravity.y * body.gravityScale) * dt) * damp;
				body.velocity = v;
				body.force = Vector2.zero;
				body.transform.position = body.transform.position + (Vector3)v * dt;
			}
			Application.Contacts();
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width = 480;
		public static int height = 800;
		public static int sleepTimeout;
	}

	/// <summary>Ints and floats by key; Save writes them to playerprefs.txt in the working folder,
	/// which the next run reads back.</summary>
	public static class PlayerPrefs
	{
		const string file = "playerprefs.txt";
		static Dictionary<string, object> store;

		static Dictionary<string, object> values
		{
			get
			{
				if (store == null)
				{
					store = new Dictionary<string, object>();
					if (File.Exists(file))
					{
						foreach (var parts in File.ReadAllLines(file).Select(l => l.Split('\t')))
							store[parts[0]] = parts[1] == "i" ? int.Parse(parts[2]) : (object)float.Parse(parts[2], CultureInfo.InvariantCulture);
					}
				}
				return store;
			}
		}

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }

		public static int GetInt(string key)
		{
			object v;
			return values.TryGetValue(key, out v) && v is int ? (int)v : 0;
		}

		public static float GetFloat(string key)
		{
			object v;
			return values.TryGetValue(key, out v) && v is float ? (float)v : 0;
		}

		public static void Save()
		{
			File.WriteAllLines(file, values.Select(p => p.Key + "\t" + (p.Value is int ? "i" : "f") + "\t" + ((IFormattable)p.Value).ToString(null, CultureInfo.InvariantCulture)));
		}
	}

	/// <summary>Passes each call to the platform made active, as PlayGamesPlatform.Activate does.</summary>
	public static class Social
	{
		public static ISocialPlatform Active { get; set; }

		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
		public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowLeaderboardUI();
	}
}
