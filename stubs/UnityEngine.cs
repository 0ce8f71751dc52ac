// Stand-in for the Unity engine (namespace UnityEngine), written for this project from what its
// scripts call; it is not Unity's code. It holds only the members that src/ and example/ use, and
// does what the game needs of them: a scene list that the host fills, loads taken after the frame,
// Unity's lifecycle order, Find of active objects, SendMessage and Invoke by name, Instantiate of
// prefabs, Animator triggers, a plain camera, input set by the host, PlayerPrefs kept in a file, and
// a printed line for each thing a player would see or hear. No physics, rendering or animation.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Clones a prefab (an object made outside a scene build) into the running scene.
		/// </summary>
		public static Object Instantiate (Object original)
		{
			GameObject copy = Host.Clone ((GameObject)original, null);
			copy.name += "(Clone)";
			if (copy.activeInHierarchy)
				Host.Switch (copy, true);
			return copy;
		}

		/// <summary>
		/// The components of that type on the scene's active objects.
		/// </summary>
		public static T[] FindObjectsOfType<T> () where T : Component
		{
			return Host.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<T> ()).ToArray ();
		}

		public static implicit operator bool (Object exists)
		{
			return exists != null;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		internal bool active = true;
		internal bool inScene;

		/// <summary>
		/// Made while the host builds a scene, the object belongs to that scene; made at any other
		/// time, it is a prefab.
		/// </summary>
		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			if (Host.building)
				Host.Add (this);
		}

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T GetComponent<T> () where T : class
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public void SetActive (bool value)
		{
			bool change = inScene && !Host.building && value != active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
			if (change && !value)
				Host.Switch (this, false);
			active = value;
			if (change && value)
				Host.Switch (this, true);
		}

		/// <summary>
		/// Calls the named method, private ones too, on every script of this object.
		/// </summary>
		public void SendMessage (string methodName)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToList ())
				Host.Call (script, methodName);
		}

		public static GameObject Find (string name)
		{
			return Host.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Host.objects.Where (o => o.tag == tag && o.activeInHierarchy).ToArray ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : class
		{
			return gameObject.GetComponent<T> ();
		}

		internal Component CloneFor (GameObject owner)
		{
			Component copy = (Component)MemberwiseClone ();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>
		/// Calls the named method, private ones too, after the given seconds of scaled time.
		/// </summary>
		public void Invoke (string methodName, float time)
		{
			Host.invokes.Add (new Host.Invocation (this, methodName, Time.time + time));
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	/// <summary>
	/// Position only: no rotation, and a parent's scale does not reach its children.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3 (1f, 1f, 1f);
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform> ();

		/// <summary>
		/// Setting the parent keeps the world position, as in Unity.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				position = world;
			}
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public int childCount {
			get { return children.Count; }
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public int GetSiblingIndex ()
		{
			return parentTransform.children.IndexOf (this);
		}

		public void Translate (Vector3 translation)
		{
			localPosition = localPosition + translation;
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 right {
			get { return new Vector2 (1f, 0f); }
		}

		public static Vector2 operator * (Vector2 v, float d)
		{
			return new Vector2 (v.x * d, v.y * d);
		}

		public static implicit operator Vector3 (Vector2 v)
		{
			return new Vector3 (v.x, v.y, 0f);
		}

		public static implicit operator Vector2 (Vector3 v)
		{
			return new Vector2 (v.x, v.y);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	/// <summary>
	/// The box of a 2D collider; 2D colliders lie in one plane, so only x and y count.
	/// </summary>
	public struct Bounds
	{
		public Vector3 center, size;

		public Bounds (Vector3 center, Vector3 size)
		{
			this.center = center;
			this.size = size;
		}

		public bool Intersects (Bounds other)
		{
			return Math.Abs (center.x - other.center.x) <= (size.x + other.size.x) / 2f && Math.Abs (center.y - other.center.y) <= (size.y + other.size.y) / 2f;
		}

		public bool Contains (Vector3 point)
		{
			return Intersects (new Bounds (point, new Vector3 ()));
		}
	}

	public abstract class Collider2D : Behaviour
	{
		public abstract Bounds bounds { get; }

		public bool OverlapPoint (Vector2 point)
		{
			return bounds.Contains (point);
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2 (1f, 1f);

		public override Bounds bounds {
			get { return new Bounds (transform.position, size); }
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	/// <summary>
	/// A named blank image: nothing is drawn.
	/// </summary>
	public class Sprite : Object
	{
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color gray {
			get { return new Color (0.5f, 0.5f, 0.5f, 1f); }
		}

		public static Color white {
			get { return new Color (1f, 1f, 1f, 1f); }
		}
	}

	/// <summary>
	/// A named sound: playing it prints its name.
	/// </summary>
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play ()
		{
			Console.WriteLine ("sound: " + clip.name);
		}

		public void Stop ()
		{
			Console.WriteLine ("sound stopped: " + clip.name);
		}

		public void PlayOneShot (AudioClip oneShot)
		{
			Console.WriteLine ("sound: " + oneShot.name);
		}
	}

	public class Animator : Behaviour
	{
		/// <summary>
		/// Host: each trigger's clip, given as the local position that the object ends on.
		/// </summary>
		public Dictionary<string, Vector3> clips = new Dictionary<string, Vector3> ();

		/// <summary>
		/// The clip plays after this frame's Updates.
		/// </summary>
		public void SetTrigger (string name)
		{
			Console.WriteLine ("animation: " + gameObject.name + " " + name);
			Host.triggers.Add (new KeyValuePair<Animator, string> (this, name));
		}
	}

	/// <summary>
	/// A plain orthographic camera: screen points are world points.
	/// </summary>
	public class Camera : Behaviour
	{
		public float aspect = 1f;
		public float orthographicSize = 5f;

		/// <summary>
		/// The first active camera tagged MainCamera.
		/// </summary>
		public static Camera main {
			get {
				GameObject found = Host.objects.FirstOrDefault (o => o.tag == "MainCamera" && o.activeInHierarchy);
				return found == null ? null : found.GetComponent<Camera> ();
			}
		}

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			return position;
		}
	}

	public static class Screen
	{
		public static int sleepTimeout;
		public static ScreenOrientation orientation;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum ScreenOrientation
	{
		Portrait = 1,
		Landscape = 3
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Ended,
		Canceled
	}

	/// <summary>
	/// One pointer (the mouse, which Unity also makes of the first touch) and the Escape key, both
	/// set by the host before each frame.
	/// </summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		static bool mouse, mouseBefore, escape, escapeBefore;

		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && mouse && !mouseBefore;
		}

		public static bool GetMouseButtonUp (int button)
		{
			return button == 0 && !mouse && mouseBefore;
		}

		public static bool GetMouseButton (int button)
		{
			return button == 0 && mouse;
		}

		public static bool GetKeyUp (KeyCode key)
		{
			return key == KeyCode.Escape && !escape && escapeBefore;
		}

		/// <summary>
		/// Host: puts the pointer on a world point, held down or not. A point off the main camera's
		/// view is moved to its edge, and a press cannot start there: then it returns false.
		/// </summary>
		public static bool SetPointer (Vector3 point, bool down)
		{
			Camera camera = Camera.main;
			Vector3 eye = camera.transform.position;
			float height = camera.orthographicSize, width = height * camera.aspect;
			mousePosition = new Vector3 (Mathf.Clamp (point.x, eye.x - width, eye.x + width), Mathf.Clamp (point.y, eye.y - height, eye.y + height), 0f);
			bool onScreen = mousePosition.x == point.x && mousePosition.y == point.y;
			mouse = down && (mouse || onScreen);
			return onScreen;
		}

		/// <summary>
		/// Host: holds a key down or lets it go.
		/// </summary>
		public static void SetKey (KeyCode key, bool down)
		{
			escape = key == KeyCode.Escape && down;
		}

		internal static void EndFrame ()
		{
			mouseBefore = mouse;
			escapeBefore = escape;
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1f;
	}

	public static class Mathf
	{
		public static float Clamp (float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}
	}

	public static class Application
	{
		public static int loadedLevel {
			get { return Host.scene; }
		}

		public static string loadedLevelName {
			get { return Host.scenes [Host.scene].Key; }
		}

		/// <summary>
		/// The scene loads after the current frame.
		/// </summary>
		public static void LoadLevel (int index)
		{
			Host.pending = index;
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("open URL: " + url);
		}

		public static void Quit ()
		{
			Console.WriteLine ("quit");
			Host.quit = true;
		}
	}

	/// <summary>
	/// Kept in a file beside the program, so the values outlive a run.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly string file = Path.Combine (AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, int> ();
					if (File.Exists (file))
						foreach (string line in File.ReadAllLines (file))
							values [line.Split ('=') [0]] = int.Parse (line.Split ('=') [1]);
				}
				return values;
			}
		}

		public static bool HasKey (string key)
		{
			return Values.ContainsKey (key);
		}

		public static int GetInt (string key)
		{
			int value;
			return Values.TryGetValue (key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			Values [key] = value;
		}

		public static void Save ()
		{
			File.WriteAllLines (file, Values.Select (pair => pair.Key + "=" + pair.Value));
		}

		public static void DeleteAll ()
		{
			Values.Clear ();
			Save ();
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine ("log: " + message);
		}
	}

	/// <summary>
	/// The engine's side for the host program: the scene list, scene loads and frames.
	/// </summary>
	public static class Host
	{
		public const float frameTime = 1f / 30f;
		public static bool quit;
		internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>> ();
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Invocation> invokes = new List<Invocation> ();
		internal static readonly List<KeyValuePair<Animator, string>> triggers = new List<KeyValuePair<Animator, string>> ();
		internal static bool building;
		internal static int scene = -1, pending = -1;

		internal class Invocation
		{
			public readonly MonoBehaviour target;
			public readonly string method;
			public readonly float time;

			public Invocation (MonoBehaviour target, string method, float time)
			{
				this.target = target;
				this.method = method;
				this.time = time;
			}
		}

		/// <summary>
		/// Adds a scene to the build list; build makes its objects.
		/// </summary>
		public static void AddScene (string name, Action build)
		{
			scenes.Add (new KeyValuePair<string, Action> (name, build));
		}

		/// <summary>
		/// One frame: Start for new scripts, Update, due Invokes, animator triggers, then a scene
		/// load that was asked for.
		/// </summary>
		public static void Frame ()
		{
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			for (List<MonoBehaviour> fresh; (fresh = Live ().Where (s => !s.started).ToList ()).Count > 0;)
				foreach (MonoBehaviour script in fresh)
					if (script.gameObject.activeInHierarchy && !script.started) {
						script.started = true;
						Call (script, "Start");
					}
			foreach (MonoBehaviour script in Live ().ToList ())
				if (script.gameObject.activeInHierarchy && script.enabled && script.started)
					Call (script, "Update");
			foreach (Invocation call in invokes.Where (c => c.time <= Time.time + 0.0001f).OrderBy (c => c.time).ToList ()) {
				invokes.Remove (call);
				Call (call.target, call.method);
			}
			foreach (KeyValuePair<Animator, string> trigger in triggers)
				if (trigger.Key.clips.ContainsKey (trigger.Value))
					trigger.Key.transform.localPosition = trigger.Key.clips [trigger.Value];
			triggers.Clear ();
			Input.EndFrame ();
			if (pending >= 0)
				Load ();
		}

		static IEnumerable<MonoBehaviour> Live ()
		{
			return objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ()).Where (s => s.enabled);
		}

		static void Load ()
		{
			foreach (GameObject root in objects.Where (o => o.transform.parent == null).ToList ())
				Switch (root, false);
			objects.ForEach (o => o.inScene = false);
			objects.Clear ();
			invokes.Clear ();
			triggers.Clear ();
			scene = pending;
			pending = -1;
			Console.WriteLine ("scene " + scene + " " + scenes [scene].Key);
			building = true;
			scenes [scene].Value ();
			building = false;
			foreach (GameObject root in objects.Where (o => o.transform.parent == null).ToList ())
				Switch (root, true);
		}

		internal static void Add (GameObject o)
		{
			o.inScene = true;
			objects.Add (o);
		}

		/// <summary>
		/// Awake (once) and OnEnable, or OnDisable, for an object whose hierarchy turns active or
		/// inactive, and for its active children.
		/// </summary>
		internal static void Switch (GameObject o, bool on)
		{
			if (!o.active)
				return;
			foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour> ().ToList ()) {
				if (on && !script.awoken) {
					script.awoken = true;
					Call (script, "Awake");
				}
				if (script.enabled)
					Call (script, on ? "OnEnable" : "OnDisable");
			}
			for (int i = 0; i < o.transform.childCount; i++)
				Switch (o.transform.GetChild (i).gameObject, on);
		}

		internal static GameObject Clone (GameObject original, Transform parent)
		{
			GameObject copy = new GameObject (original.name);
			copy.tag = original.tag;
			copy.active = original.active;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component component in original.components.Where (c => !(c is Transform)))
				copy.components.Add (component.CloneFor (copy));
			Add (copy);
			for (int i = 0; i < original.transform.childCount; i++)
				Clone (original.transform.GetChild (i).gameObject, copy.transform);
			return copy;
		}

		internal static void Call (MonoBehaviour target, string method)
		{
			MethodInfo found = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (found != null)
				found.Invoke (target, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}
}
