// Stand-in for the Unity 4 engine (UnityEngine): only the members that src/ calls, plus the frame
// loop, the mouse press and the reset that the start and the tests drive it with. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	// The scene and the frame loop: what Unity does between the scripts' calls.
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject> ();
		static List<Routine> routines = new List<Routine> ();

		// One frame of the given seconds: Awake and Start once, then Update, then the coroutines.
		public static void frame (float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			List<MonoBehaviour> live = objects.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (MonoBehaviour b in live.Where (b => !b.awoken)) {
				b.awoken = true;
				call (b, "Awake", null);
			}
			foreach (MonoBehaviour b in live.Where (b => !b.started)) {
				b.started = true;
				call (b, "Start", null);
			}
			foreach (MonoBehaviour b in live.Where (b => b.gameObject.in_scene ()))
				call (b, "Update", null);
			foreach (Routine r in routines.ToList ()) {
				r.wait -= Time.deltaTime;
				if (!r.owner.gameObject.in_scene () || (r.wait <= 0 && !r.advance ()))
					routines.Remove (r);
			}
			Input.down = false;
		}

		// An empty scene, time at normal speed, no mouse press and no stored prefs.
		public static void reset ()
		{
			objects.Clear ();
			routines.Clear ();
			Time.timeScale = 1;
			Time.deltaTime = 0;
			Input.down = false;
			Application.loadedLevelName = "";
			PlayerPrefs.DeleteAll ();
		}

		// A coroutine runs to its first yield at once, then resumes when its wait has passed.
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float wait;

			public bool advance ()
			{
				if (!steps.MoveNext ())
					return false;
				WaitForSeconds w = steps.Current as WaitForSeconds;
				wait = w == null ? 0 : w.seconds;
				return true;
			}
		}

		internal static void start_routine (MonoBehaviour owner, IEnumerator steps)
		{
			Routine r = new Routine { owner = owner, steps = steps };
			if (r.advance ())
				routines.Add (r);
		}

		internal static void call (object target, string method, object value)
		{
			MethodInfo m = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke (target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : new object[] { value }, null);
		}
	}

	public class Object
	{
		public virtual string name { get; set; }

		public static Object Instantiate (Object original)
		{
			if (original == null)
				throw new ArgumentException ("The Object you want to instantiate is null.");
			// A copy of the object itself: the prefabs here carry no components to copy.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject (source.name + "(Clone)");
			copy.tag = source.tag;
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			copy.SetActive (source.activeSelf);
			return copy;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = (GameObject)Instantiate (original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void DontDestroyOnLoad (Object target)
		{
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool kept;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public Camera camera { get { return GetComponent<Camera> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		internal bool in_scene ()
		{
			return activeSelf && Engine.objects.Contains (this);
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault (o => o.activeSelf && o.name == name);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		// Calls the method, public or not, on each component that has it.
		public void SendMessage (string methodName, object value = null)
		{
			foreach (Component c in components.ToList ())
				Engine.call (c, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public void StartCoroutine (IEnumerator routine)
		{
			Engine.start_routine (this, routine);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;

		public void Rotate (float x, float y, float z)
		{
			rotation.eulerAngles = rotation.eulerAngles + new Vector3 (x, y, z);
		}

		public void Translate (float x, float y, float z)
		{
			position = position + new Vector3 (x, y, z);
		}
	}

	// Its box is the object's position and this size.
	public class Collider : Component
	{
		public Vector3 size;
	}

	public class Collision
	{
		public Transform transform;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class AudioSource : Component
	{
		public bool mute, isPlaying;

		public void Play ()
		{
			isPlaying = true;
		}
	}

	// An orthographic UI camera: one screen pixel is one unit, and it looks along z.
	public class Camera : Component
	{
		public Ray ScreenPointToRay (Vector3 position)
		{
			return new Ray (transform.position + new Vector3 (position.x, position.y, 0), new Vector3 (0, 0, 1));
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		// The nearest active collider box that the ray passes through.
		public static bool Raycast (Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit ();
			float nearest = float.MaxValue;
			foreach (GameObject o in Engine.objects.Where (o => o.activeSelf && o.GetComponent<Collider> () != null)) {
				Vector3 centre = o.transform.position, size = o.GetComponent<Collider> ().size;
				float near = 0, far = float.MaxValue;
				for (int i = 0; i < 3; i++) {
					float low = centre [i] - size [i] / 2, high = centre [i] + size [i] / 2;
					if (ray.direction [i] == 0) {
						if (ray.origin [i] < low || ray.origin [i] > high)
							far = -1;
						continue;
					}
					float t1 = (low - ray.origin [i]) / ray.direction [i], t2 = (high - ray.origin [i]) / ray.direction [i];
					near = Math.Max (near, Math.Min (t1, t2));
					far = Math.Min (far, Math.Max (t1, t2));
				}
				if (near <= far && near < nearest) {
					nearest = near;
					hit.transform = o.transform;
				}
			}
			return hit.transform != null;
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

		public float this [int i] { get { return i == 0 ? x : i == 1 ? y : z; } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
	}

	public struct Color
	{
		public float r, g, b;

		public Color (float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
		}

		public static Color green { get { return new Color (0, 1, 0); } }
		public static Color red { get { return new Color (1, 0, 0); } }
		public static Color blue { get { return new Color (0, 0, 1); } }
		public static Color yellow { get { return new Color (1, 0.92f, 0.016f); } }
		public static Color magenta { get { return new Color (1, 0, 1); } }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float deltaTime, timeScale = 1;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool down;

		// A press at this screen point, seen by GetMouseButtonDown in the next frame only.
		public static void press (Vector3 point)
		{
			mousePosition = point;
			down = true;
		}

		public static bool GetMouseButtonDown (int button)
		{
			return down && button == 0;
		}
	}

	public static class Application
	{
		public static string loadedLevelName = "";

		// Scenes are laid out by the start: loading one names it and takes out all not kept.
		public static void LoadLevel (string name)
		{
			loadedLevelName = name;
			Engine.objects.RemoveAll (o => !o.kept);
		}

		public static void LoadLevelAsync (string name)
		{
			LoadLevel (name);
		}

		// Nothing opens a browser here.
		public static void OpenURL (string url)
		{
			Console.WriteLine ("OpenURL: " + url);
		}
	}

	// Ints kept in a small text file beside the build, one "key=value" a line.
	public static class PlayerPrefs
	{
		static string file = Path.Combine (AppContext.BaseDirectory, "PlayerPrefs.txt");

		static Dictionary<string, int> read ()
		{
			if (!File.Exists (file))
				return new Dictionary<string, int> ();
			return File.ReadAllLines (file).Select (l => l.Split ('=')).ToDictionary (p => p [0], p => int.Parse (p [1]));
		}

		public static int GetInt (string key)
		{
			int value;
			read ().TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value)
		{
			Dictionary<string, int> prefs = read ();
			prefs [key] = value;
			File.WriteAllLines (file, prefs.Select (p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll ()
		{
			File.Delete (file);
		}
	}

	// The assets shipped under src/Resources/, found beside the build.
	public static class Resources
	{
		public static Object Load (string path)
		{
			string folder = Path.Combine (AppContext.BaseDirectory, "Resources");
			if (!Directory.Exists (folder) || Directory.GetFiles (folder, path + ".*").Length == 0)
				return null;
			GameObject asset = new GameObject (path);
			Engine.objects.Remove (asset);
			return asset;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}
}
