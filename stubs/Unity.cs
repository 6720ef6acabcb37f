// Stand-in for the Unity engine, the host that loads the game's scripts (namespaces UnityEngine,
// UnityEngine.UI, UnityEngine.SceneManagement). It is not the engine: nothing is rendered, simulated
// or heard. It keeps the scene's objects and components as plain state and runs their callbacks in
// frames (Host.Run); building a scene, moving the ball, delivering triggers and clicking buttons
// are the host's part, done by the example and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }
		public static implicit operator bool (Object o) => (object)o != null && !o.destroyed;
		public override string ToString () => name + " (" + GetType().FullName + ")";

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject copy = Host.Copy(original as GameObject);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy as T;
		}
		public static void Destroy (Object o) => Host.Doomed.Add(o);
		public static void DestroyImmediate (Object o, bool allowDestroyingAssets = false) => Host.Remove(o);
		/// <summary>
		/// A Component passed here throws on the cast, unlike Unity, which keeps that component's
		/// GameObject.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) => ((GameObject)target).kept = true;
		public static T FindObjectOfType<T> () where T : Object => Host.Active().SelectMany(g => g.components).OfType<T>().FirstOrDefault();
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Any string is accepted as a tag here, unlike Unity, which throws when a tag that is not
		/// defined is set.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		internal bool kept;
		internal List<Component> components = new List<Component>();

		public GameObject (string name = "GameObject")
		{
			this.name = name;
			transform = Add(new Transform());
			Host.Objects.Add(this);
		}
		public bool activeInHierarchy => activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy);
		// Deactivating an object stops the sounds in it.
		public void SetActive (bool value)
		{
			activeSelf = value;
			if (!value) foreach (AudioSource a in transform.GetComponentsInChildren<AudioSource>()) a.isPlaying = false;
		}
		/// <summary>
		/// Awake runs only at the next Host.Run frame here, unlike Unity, which calls it inside
		/// AddComponent on an active object.
		/// </summary>
		public T AddComponent<T> () where T : Component, new() => Add(new T());
		internal T Add<T> (T c) where T : Component
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public T GetComponent<T> () => components.OfType<T>().FirstOrDefault();
		/// <summary>
		/// Only the name is matched here; Unity also accepts a hierarchy path with slashes.
		/// </summary>
		public static GameObject Find (string name) => Host.Active().FirstOrDefault(g => g.name == name);
		/// <summary>
		/// A tag that is not defined gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag (string tag) => Host.Active().FirstOrDefault(g => g.tag == tag);
		// The host's way to deliver OnTriggerEnter, OnTriggerExit and OnCollisionEnter.
		public void SendMessage (string methodName, object value)
		{
			foreach (Component c in components.ToList()) Host.Call(c, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public bool enabled = true;
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T> () => gameObject.GetComponent<T>();
		/// <summary>
		/// Inactive children are included here, unlike Unity's call without arguments, which leaves
		/// them out.
		/// </summary>
		public T[] GetComponentsInChildren<T> () => Host.Tree(gameObject).SelectMany(g => g.components).OfType<T>().ToArray();
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;
		public void Invoke (string methodName, float time) => Host.Invokes.Add((this, methodName, Time.time + time));
		public void CancelInvoke (string methodName) => Host.Invokes.RemoveAll(i => i.Target == this && i.Method == methodName);
		public static void print (object message) => Console.WriteLine(message);
	}

	// The host's loop, and the engine's bookkeeping of the scene.
	public static class Host
	{
		public const float Frame = 0.02f;
		internal static List<GameObject> Objects = new List<GameObject>();
		internal static List<Object> Doomed = new List<Object>();
		internal static List<(MonoBehaviour Target, string Method, double At)> Invokes = new List<(MonoBehaviour, string, double)>();

		// Runs the game for the given seconds of real time, in frames.
		public static void Run (float seconds)
		{
			for (int f = 0; f < Math.Round(seconds / Frame); f++)
			{
				Time.deltaTime = Frame * Time.timeScale;
				Time.time += Time.deltaTime;
				for (bool woke = true; woke; )
				{
					woke = false;
					foreach (MonoBehaviour b in Behaviours().Where(b => !b.awoken))
					{
						b.awoken = woke = true;
						Call(b, "Awake");
					}
				}
				foreach (MonoBehaviour b in Behaviours().Where(b => !b.started && Live(b)))
				{
					b.started = true;
					Call(b, "Start");
				}
				// This loop calls no FixedUpdate, OnEnable, OnDisable or OnDestroy, unlike Unity.
				foreach (string callback in new[] { "Update", "LateUpdate" })
					foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
						if (Live(b)) Call(b, callback);
				foreach (var i in Invokes.Where(i => i.At <= Time.time).OrderBy(i => i.At).ToList())
					if (Invokes.Remove(i) && i.Target) Call(i.Target, i.Method);
				Input.released.Clear();
				foreach (Object o in Doomed.ToList()) Remove(o);
				Doomed.Clear();
			}
		}

		// Empties the scene and the clock, as a fresh start of the program.
		public static void Clear ()
		{
			foreach (GameObject g in Objects.ToList()) Remove(g);
			Invokes.Clear();
			Doomed.Clear();
			Input.released.Clear();
			Time.timeScale = 1;
			Time.time = 0;
			Application.loadedLevel = 0;
		}

		static List<MonoBehaviour> Behaviours () => Active().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
		static bool Live (MonoBehaviour b) => b && b.enabled && b.gameObject.activeInHierarchy;
		internal static List<GameObject> Active () => Objects.Where(g => g.activeInHierarchy).ToList();
		internal static IEnumerable<GameObject> Tree (GameObject g) => new[] { g }.Concat(g.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));

		// Calls a script's method by name, private ones too; what it throws is printed and the frame goes on.
		internal static void Call (Component c, string method, params object[] args)
		{
			MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
			try { m?.Invoke(c, args); }
			catch (TargetInvocationException e) { Console.WriteLine(e.InnerException); }
		}

		internal static void Remove (Object o)
		{
			if (o is GameObject g)
			{
				foreach (Transform child in g.transform.children.ToList()) Remove(child.gameObject);
				if (g.transform.parent) g.transform.parent.children.Remove(g.transform);
				Objects.Remove(g);
				foreach (Component c in g.components) c.destroyed = true;
			}
			else if (o is Component c) c.gameObject.components.Remove(c);
			o.destroyed = true;
		}

		// Copies a whole tree with its components' fields; a reference into the tree points at the copy.
		internal static GameObject Copy (GameObject original)
		{
			var map = new Dictionary<object, object>();
			var pairs = new List<(Component From, Component To)>();
			foreach (GameObject g in Tree(original))
			{
				var n = new GameObject(g == original ? g.name + "(Clone)" : g.name) { tag = g.tag };
				n.SetActive(g.activeSelf);
				map[g] = n;
				foreach (Component c in g.components)
					pairs.Add((c, c is Transform ? n.transform : n.Add((Component)Activator.CreateInstance(c.GetType(), true))));
			}
			foreach (var p in pairs) map[p.From] = p.To;
			foreach (var p in pairs)
			{
				for (Type t = p.From.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						f.SetValue(p.To, Remap(f.GetValue(p.From), map));
				if (p.To is MonoBehaviour b) b.awoken = b.started = false;
			}
			GameObject copy = (GameObject)map[original];
			copy.transform.parent = null;
			return copy;
		}

		static object Remap (object v, Dictionary<object, object> map)
		{
			if (v != null && map.TryGetValue(v, out object m)) return m;
			if (!(v is IList l) || !(v is Array || v.GetType().IsGenericType)) return v;
			IList n = v is Array a ? Array.CreateInstance(a.GetType().GetElementType(), a.Length) : (IList)Activator.CreateInstance(v.GetType());
			for (int i = 0; i < l.Count; i++)
				if (v is Array) n[i] = Remap(l[i], map);
				else n.Add(Remap(l[i], map));
			return n;
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition, localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;
		public Transform parent { get; internal set; }
		internal List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			// A parent's scale is not applied here, unlike Unity, where it also stretches the
			// child's offset.
			get => parent ? parent.position + parent.rotation * localPosition : localPosition;
			set => localPosition = parent ? Quaternion.Inverse(parent.rotation) * (value - parent.position) : value;
		}
		public Quaternion rotation
		{
			get => parent ? parent.rotation * localRotation : localRotation;
			set => localRotation = parent ? Quaternion.Inverse(parent.rotation) * value : value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public Vector3 forward => rotation * Vector3.forward;

		// Keeps the world position and rotation, as the engine does.
		public void SetParent (Transform p)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			if (parent) parent.children.Remove(this);
			parent = p;
			if (p) p.children.Add(this);
			position = pos;
			rotation = rot;
		}
		public void Translate (float x, float y, float z) => position += rotation * new Vector3(x, y, z);
		public void LookAt (Transform target)
		{
			Vector3 d = target.position - position;
			rotation = Quaternion.Euler(MathF.Atan2(-d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg, MathF.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 down => new Vector3(0, -1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public static bool operator == (Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
		public static bool operator != (Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals (object o) => o is Vector3 v && v == this;
		public override int GetHashCode () => (x, y, z).GetHashCode();
		public override string ToString () => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
		public static Vector3 MoveTowards (Vector3 a, Vector3 b, float maxDistanceDelta)
		{
			float m = (b - a).magnitude;
			return m <= maxDistanceDelta ? b : a + (b - a) * (maxDistanceDelta / m);
		}
	}

	// Rotation math is System.Numerics': the engine's Euler order (Z, then X, then Y) is its yaw-pitch-roll.
	public struct Quaternion
	{
		N.Quaternion q;
		Quaternion (N.Quaternion q) { this.q = q; }
		public static Quaternion identity => new Quaternion(N.Quaternion.Identity);
		public static Quaternion Euler (float x, float y, float z) => new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
		public static Quaternion Euler (Vector3 e) => Euler(e.x, e.y, e.z);
		public static Quaternion Inverse (Quaternion r) => new Quaternion(N.Quaternion.Inverse(r.q));
		public static Quaternion Lerp (Quaternion a, Quaternion b, float t) => new Quaternion(N.Quaternion.Lerp(a.q, b.q, Mathf.Clamp01(t)));
		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);
		public static Vector3 operator * (Quaternion r, Vector3 v)
		{
			N.Vector3 n = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), r.q);
			return new Vector3(n.X, n.Y, n.Z);
		}
		public Vector3 eulerAngles
		{
			get
			{
				float x = q.X, y = q.Y, z = q.Z, w = q.W, m12 = 2 * (y * z - w * x);
				float ex = MathF.Asin(Math.Clamp(-m12, -1, 1)), ey, ez = 0;
				if (MathF.Abs(m12) < 0.9999f)
				{
					ey = MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
					ez = MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				}
				else ey = MathF.Atan2(2 * (w * y - x * z), 1 - 2 * (y * y + z * z));
				return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
			}
		}
		static float Degrees (float radians) => (radians * Mathf.Rad2Deg + 360) % 360;
	}

	public static class Mathf
	{
		public const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;
		public static float Clamp01 (float t) => Math.Clamp(t, 0, 1);
		public static float Lerp (float a, float b, float t) => a + (b - a) * Clamp01(t);
		public static float MoveTowards (float current, float target, float maxDelta) => MathF.Abs(target - current) <= maxDelta ? target : current + MathF.Sign(target - current) * maxDelta;
		public static float LerpAngle (float a, float b, float t) => a + (((b - a) % 360 + 540) % 360 - 180) * Clamp01(t);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color Lerp (Color x, Color y, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
		}
	}

	public static class Time
	{
		public static float deltaTime, timeScale = 1;
		internal static double time;
	}

	public static class Random
	{
		static System.Random R = new System.Random();
		public static int Range (int min, int max) => R.Next(min, max);
	}

	public static class PlayerPrefs
	{
		static readonly string Save_File = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, string> Values = File.Exists(Save_File) ? File.ReadAllLines(Save_File).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
		public static int GetInt (string key, int defaultValue = 0) => Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
		public static float GetFloat (string key, float defaultValue = 0) => Values.TryGetValue(key, out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
		public static void SetInt (string key, int value) => Values[key] = value.ToString(CultureInfo.InvariantCulture);
		public static void SetFloat (string key, float value) => Values[key] = value.ToString("R", CultureInfo.InvariantCulture);
		/// <summary>
		/// Only Save writes the file here; Unity also saves on quit.
		/// </summary>
		public static void Save () => File.WriteAllLines(Save_File, Values.Select(v => v.Key + "\t" + v.Value));
		public static void DeleteAll () => Values.Clear();
	}

	public enum RuntimePlatform { WindowsEditor, LinuxPlayer }

	public static class Application
	{
		public static RuntimePlatform platform => isEditor ? RuntimePlatform.WindowsEditor : RuntimePlatform.LinuxPlayer;
		public static int loadedLevel;
		public static bool isEditor;
		public static void OpenURL (string url) => Console.WriteLine("Open URL " + url);
	}

	public enum KeyCode { Space }

	public static class Input
	{
		internal static HashSet<object> released = new HashSet<object>();
		public static bool GetKeyUp (KeyCode key) => released.Contains(key);
		public static bool GetMouseButtonUp (int button) => released.Contains(button);
		// The host releases a key (a KeyCode) or a mouse button (its number) for the next frame.
		public static void Release (object keyOrButton) => released.Add(keyOrButton);
	}

	public class ExecuteInEditMode : Attribute { }
	public class HideInInspector : Attribute { }
	public class HeaderAttribute : Attribute { public HeaderAttribute (string header) { } }

	public struct RaycastHit { public Vector3 point; }

	public static class Physics
	{
		// Against the axis-aligned boxes of active BoxColliders, nearest hit first.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = default;
			float best = float.MaxValue;
			foreach (BoxCollider b in FindBoxes())
			{
				Vector3 c = b.transform.position + b.center, lo = c - b.size * 0.5f, hi = c + b.size * 0.5f;
				float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z }, l = { lo.x, lo.y, lo.z }, h = { hi.x, hi.y, hi.z };
				// Starting near at 0 makes an origin inside a box a hit at the origin, and boxes
				// ignore rotation and scale. Unity's raycast does not detect a collider that
				// contains the origin.
				float near = 0, far = float.MaxValue;
				for (int i = 0; i < 3; i++)
					if (d[i] == 0) { if (o[i] < l[i] || o[i] > h[i]) near = float.MaxValue; }
					else
					{
						float t1 = (l[i] - o[i]) / d[i], t2 = (h[i] - o[i]) / d[i];
						near = Math.Max(near, Math.Min(t1, t2));
						far = Math.Min(far, Math.Max(t1, t2));
					}
				if (near <= far && near < best)
				{
					best = near;
					hitInfo.point = origin + direction * near;
				}
			}
			return best < float.MaxValue;
		}
		static IEnumerable<BoxCollider> FindBoxes () => Host.Active().SelectMany(g => g.components).OfType<BoxCollider>().Where(b => b.enabled);
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
		public float maxAngularVelocity = 7;
		// A force on a body of mass 1 over one physics step of 0.02 s.
		public void AddForce (Vector3 force) => velocity += force * 0.02f;
	}

	public class Collider : Component { }
	public class BoxCollider : Collider { public Vector3 center, size = Vector3.one; }
	public class SphereCollider : Collider { }
	public class Collision { public GameObject gameObject; }
	public class Renderer : Component { public Material material; }
	public class MeshRenderer : Renderer { }
	public class TrailRenderer : Renderer { }
	public class Material : Object { public Shader shader; public Color color; public Texture mainTexture; }
	public class Shader : Object { }
	public class Texture : Object { }
	public class Mesh : Object { }

	public class MeshFilter : Component
	{
		public Mesh mesh;
		public Mesh sharedMesh { get => mesh; set => mesh = value; }
	}

	public class AudioSource : Component
	{
		public bool isPlaying;
		public void Play ()
		{
			isPlaying = true;
			Console.WriteLine(name + " played its sound");
		}
	}

	public class Camera : Component
	{
		public float fieldOfView = 60;
		public static Camera main => Host.Active().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c);
	}

	public static class Resources
	{
		// A model file of that name under Resources/ loads as a model: an object, outside the scene, with its mesh.
		public static Object Load (string path)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			if (!Directory.Exists(dir) || !Directory.EnumerateFiles(dir, path + ".*").Any()) return null;
			var model = new GameObject(path);
			Host.Objects.Remove(model);
			model.AddComponent<MeshFilter>().mesh = new Mesh { name = path };
			return model;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component { public string text = ""; public Color color; }
	public class Image : Component { public float fillAmount = 1; }
	/// <summary>
	/// value is not clamped here, unlike Unity's Slider, which keeps it between minValue and
	/// maxValue (0 and 1 by default).
	/// </summary>
	public class Slider : Component { public float value; }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Scene files are not written: the host builds what the new scene holds.
		public static void LoadScene (int sceneBuildIndex)
		{
			// Objects are destroyed at once here, with no OnDestroy, unlike Unity, which finishes
			// the load in the next frame.
			foreach (GameObject g in Host.Objects.Where(g => !g.transform.parent && !g.kept).ToList()) Object.DestroyImmediate(g);
			Application.loadedLevel = sceneBuildIndex;
			Console.WriteLine("Scene " + sceneBuildIndex + " loaded");
		}
	}
}
