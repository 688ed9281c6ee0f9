// Stand-in for the Unity 4 engine, which can't be had here. It holds only the members that the
// game's scripts call, and behaves as Unity does where a job depends on it. Engine, at the end,
// is the stand-in's own: the start hands it the levels and runs the frames through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		public override string ToString () {
			return name;
		}

		/// <summary>
		/// Unlike Unity, which clones any object together with its whole hierarchy, this takes only
		/// a GameObject and copies its own components shallowly. Children are not cloned, and the
		/// copy's fields, such as the Transform's parent, point where the source's did.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original, copy = new GameObject(source.name + "(Clone)");
			copy.components.Clear();
			foreach (Component c in source.components)
				copy.Add((Component)c.MemberwiseClone());
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Unity destroys at the end of the frame and can also remove a single component. Here a
		/// GameObject leaves the scene at once, and anything else passed in is ignored.
		/// </summary>
		public static void Destroy (Object obj) {
			GameObject go = obj as GameObject;
			if (go != null)
				Engine.scene.Remove(go);
		}

		public static void DontDestroyOnLoad (Object target) {
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;
		public string tag = "Untagged";

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && Engine.scene.Contains(this) && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public void SetActive (bool value) {
			active = value;
		}

		public T GetComponent<T> () where T : Component {
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent (Type type) {
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public T AddComponent<T> () where T : Component, new() {
			return (T)Add(new T());
		}

		internal Component Add (Component c) {
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			return c;
		}

		public static GameObject Find (string name) {
			return Engine.scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public void SendMessage (string methodName, object value = null) {
			if (activeInHierarchy)
				Engine.Send(this, methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }

		public bool active { get { return gameObject.activeSelf; } set { gameObject.SetActive(value); } }
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void Invoke (string methodName, float time) {
			InvokeRepeating(methodName, time, 0);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Engine.invokes.Add(new Engine.Later { script = this, method = methodName, due = Engine.time + time, repeat = repeatRate });
		}

		public bool IsInvoking (string methodName) {
			return Engine.invokes.Any(l => l.script == this && l.method == methodName);
		}

		public void StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext())
				Engine.coroutines.Add(Tuple.Create(this, routine));
		}

		public static void print (object message) {
			Debug.Log(message);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3(v.x, v.y, 0);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			t = Math.Clamp(t, 0f, 1f);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public override string ToString () {
			return string.Format("({0:0.###}, {1:0.###}, {2:0.###})", x, y, z);
		}
	}

	public struct Quaternion {
	}

	public class Camera : Behaviour {
		public Ray ScreenPointToRay (Vector3 position) {
			// Unity projects the point through the camera. Here the ray's origin is simply the
			// screen point, which Raycast compares with the x and y of objects.
			return new Ray { origin = position };
		}
	}

	public struct Ray {
		public Vector3 origin;
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public static class Physics {
		// The first active collider whose object stands at the ray's screen point.
		public static bool Raycast (Ray ray, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit { collider = Engine.scene.Where(o => o.activeInHierarchy && o.transform.position.x == ray.origin.x && o.transform.position.y == ray.origin.y).Select(o => o.GetComponent<Collider>()).FirstOrDefault(c => c != null) };
			return hitInfo.collider != null;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		internal static List<Touch> touches = new List<Touch>();
		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch (int index) {
			return touches[index];
		}
	}

	public class Collider : Component {
	}

	public class Collision {
		public Collider collider;
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class Sprite : Object {
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class ParticleEmitter : Component {
		public float maxEmission;
	}

	public class AudioClip : Object {
		public float length;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		double playedAt = -1;

		public bool isPlaying { get { return playedAt >= 0 && (loop || Engine.frames * 0.02 - playedAt < clip.length); } }

		public void Play () {
			playedAt = Engine.frames * 0.02;
			Debug.Log(name + " plays " + clip + (loop ? ", looping" : ""));
		}
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values are kept in memory only and are lost when the process ends, unlike Unity, which
		/// saves them between runs.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt (string key) {
			int value;
			return ints.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			ints[key] = value;
		}
	}

	public static class Time {
		public static float timeScale = 1;
		/// <summary>
		/// Uses a fixed 0.02 s frame, where Unity measures each frame's real length. Both scale it
		/// by timeScale.
		/// </summary>
		public static float deltaTime { get { return 0.02f * timeScale; } }
	}

	public static class Application {
		public static int loadedLevel;

		public static void LoadLevel (int index) {
			Engine.pending = index;
		}

		public static void LoadLevel (string name) {
			LoadLevel(Array.IndexOf(Engine.levels, name));
		}

		public static void OpenURL (string url) {
			Debug.Log("Opened " + url);
		}
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine(message);
		}
	}

	public static class Mathf {
		public static int FloorToInt (float f) {
			return (int)Math.Floor(f);
		}
	}

	/// <summary>
	/// Not Unity's: what the engine does between the scripts' calls. The start names the levels in
	/// build order and makes a level's objects in build.
	/// </summary>
	public static class Engine {
		internal class Later {
			public MonoBehaviour script;
			public string method;
			public double due;
			public float repeat;
		}

		public static List<GameObject> scene = new List<GameObject>();
		public static string[] levels;
		public static Action<string> build;
		internal static List<Later> invokes = new List<Later>();
		internal static List<Tuple<MonoBehaviour, IEnumerator>> coroutines = new List<Tuple<MonoBehaviour, IEnumerator>>();
		internal static double time;
		internal static long frames;
		internal static int? pending;

		/// <summary>A prefab: an object kept out of the level, to be instantiated.</summary>
		public static GameObject Prefab (string name) {
			GameObject prefab = new GameObject(name);
			scene.Remove(prefab);
			return prefab;
		}

		/// <summary>Calls the method on each script of the object, Start first where it hasn't run.</summary>
		public static void Send (GameObject target, string method, object value = null) {
			foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList())
				Call(script, method, value);
		}

		static void Reach (MonoBehaviour script) {
			if (!script.started) {
				script.started = true;
				Call(script, "Start");
			}
		}

		static void Call (MonoBehaviour script, string method, object value = null) {
			Reach(script);
			MethodInfo m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				if (m != null)
					m.Invoke(script, m.GetParameters().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}

		/// <summary>One frame of 0.02 s: touches, Start and Update, coroutines, invokes, then a pending level load.</summary>
		public static void Frame (params Touch[] touches) {
			frames++;
			time += Time.deltaTime;
			Input.touches = touches.ToList();
			List<MonoBehaviour> scripts = scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour s in scripts)
				Reach(s);
			foreach (MonoBehaviour s in scripts.Where(s => s.gameObject.activeInHierarchy))
				Call(s, "Update");
			// Every coroutine resumes once per frame whatever it yielded. In Unity, a yielded wait
			// instruction delays it.
			foreach (var c in coroutines.ToList())
				if (!scene.Contains(c.Item1.gameObject) || !c.Item2.MoveNext())
					coroutines.Remove(c);
			foreach (Later l in invokes.Where(l => l.due <= time + 1e-6).ToList()) {
				if (l.repeat > 0)
					l.due += l.repeat;
				else
					invokes.Remove(l);
				if (scene.Contains(l.script.gameObject))
					Call(l.script, l.method);
			}
			Input.touches.Clear();
			if (pending != null) {
				Load(pending.Value);
				Frame();
			}
		}

		static void Load (int index) {
			pending = null;
			if (index < 0) {
				Console.WriteLine("The level couldn't be loaded: it is not in the build");
				return;
			}
			scene.RemoveAll(o => !o.kept);
			invokes.RemoveAll(l => !scene.Contains(l.script.gameObject));
			Application.loadedLevel = index;
			Console.WriteLine("Loaded level " + index + ": " + levels[index]);
			build(levels[index]);
		}
	}
}
