// Stand-in of Unity's object model: Object, GameObject, Component, Transform, Behaviour, MonoBehaviour.
using System.Collections;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) { return !ReferenceEquals (o, null) && !o.destroyed; }

		/// <summary>
		/// Unity's Destroy takes any Object, but this one takes only a GameObject, which goes, with
		/// its children, at the end of the frame whose clock reaches t seconds on.
		/// </summary>
		public static void Destroy (GameObject obj, float t = 0f) {
			Engine.destroys.Add ((obj, Engine.clock + t));
		}

		public override string ToString () { return name; }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Unlike Unity, no OnEnable or OnDisable is called.
		/// </summary>
		public void SetActive (bool value) { active = value; }

		/// <summary>
		/// Unity runs Awake as a script is added, but here nothing runs until Engine.Frame calls
		/// Start.
		/// </summary>
		public T AddComponent<T> () where T : Component, new () {
			var c = new T { gameObject = this, name = name };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : class { return components.OfType<T> ().FirstOrDefault (); }

		public T GetComponentInParent<T> () where T : class {
			for (var t = transform; t != null; t = t.parent)
				if (t.GetComponent<T> () != null) return t.GetComponent<T> ();
			return null;
		}

		/// <summary>
		/// Unity's SendMessage logs an error when nothing has the method, but this one passes
		/// silently.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			foreach (var b in components.OfType<MonoBehaviour> ().ToList ())
				Engine.Call (b, methodName, value);
		}

		public static GameObject Find (string name) { return Engine.Active ().FirstOrDefault (g => g.name == name); }
		/// <summary>
		/// A tag that is not defined gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag (string tag) { return Engine.Active ().FirstOrDefault (g => g.tag == tag); }
		public static GameObject FindGameObjectWithTag (string tag) { return FindWithTag (tag); }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T> (); }
	}

	/// <summary>
	/// Unlike Unity, a parent's rotation doesn't turn its children and there is no scale, so a
	/// child follows its parent's position only.
	/// </summary>
	public class Transform : Component {
		public Transform parent { get; private set; }
		readonly List<Transform> children = new List<Transform> ();
		Vector3 localPosition;                       // a child keeps its offset from its parent
		public Vector3 eulerAngles;

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }

		/// <summary>
		/// Unity's SetParent takes the child off its old parent and accepts null, but here the old
		/// parent keeps it in its list and null throws.
		/// </summary>
		public void SetParent (Transform p) {
			var world = position;
			parent = p;
			p.children.Add (this);
			position = world;
		}

		public void Rotate (Vector3 euler) {
			eulerAngles = eulerAngles + euler;
			eulerAngles = new Vector3 (eulerAngles.x % 360, eulerAngles.y % 360, eulerAngles.z % 360);
		}

		public void LookAt (Transform target) {
			var d = target.position - position;
			if (d.magnitude == 0) return;
			eulerAngles = new Vector3 (0 - MathF.Asin (d.y / d.magnitude) * 180 / MathF.PI, MathF.Atan2 (d.x, d.z) * 180 / MathF.PI, 0);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine (string methodName) {
			var routine = Engine.Call (this, methodName, null) as IEnumerator;
			if (routine != null) Engine.Step (this, routine);
		}
	}

	// The host's part: the scenes in their build order, the frames, the messages, physics and coroutines.
	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)> ();
		static List<(MonoBehaviour owner, IEnumerator routine, double until)> coroutines = new List<(MonoBehaviour, IEnumerator, double)> ();
		internal static List<(GameObject obj, double at)> destroys = new List<(GameObject, double)> ();
		internal static double clock;                               // scaled seconds since the start
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
		static int pending = -1;
		internal static int loadedLevel;
		internal static KeyCode? key;
		public static bool quit;

		public static void AddScene (string name, Action build) { scenes.Add ((name, build)); }

		public static void Press (KeyCode k) { key = k; }

		internal static void Load (string name) { Load (scenes.FindIndex (s => s.name == name)); }
		internal static void Load (int index) { pending = index; }

		public static IEnumerable<GameObject> Active () { return objects.Where (g => g.activeInHierarchy); }

		static bool Alive (Component c) { return c.gameObject && c.gameObject.activeInHierarchy; }

		public static bool Frame () {                              // true when a scene was loaded at its end
			Time.deltaTime = 0.02f * Time.timeScale;
			clock += Time.deltaTime;
			foreach (var b in Behaviours ())
				if (!b.started && b.enabled && Alive (b)) { b.started = true; Call (b, "Start", null); }
			foreach (var b in Behaviours ())
				if (b.started && b.enabled && Alive (b)) Call (b, "Update", null);
			foreach (var c in coroutines.ToList ()) {
				coroutines.Remove (c);
				if (!c.owner.gameObject) continue;                  // a coroutine ends with its object
				if (clock < c.until - 0.0001) coroutines.Add (c);
				else Step (c.owner, c.routine);
			}
			// Unity sends trigger and collision messages before Update, but here they come after
			// it, with no Exit or OnCollisionStay messages.
			Physics ();
			foreach (var d in destroys.Where (d => d.at <= clock + 0.0001).ToList ()) {
				destroys.Remove (d);
				Remove (d.obj);
			}
			key = null;
			if (pending >= 0) {
				foreach (var g in objects.ToList ()) g.destroyed = true;
				objects.Clear ();
				coroutines.Clear ();
				destroys.Clear ();
				touching.Clear ();
				loadedLevel = pending;
				pending = -1;
				Console.WriteLine ("Scene loaded: " + scenes [loadedLevel].name);
				scenes [loadedLevel].build ();
				return true;
			}
			return false;
		}

		static List<MonoBehaviour> Behaviours () { return Active ().SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList (); }

		static void Remove (GameObject g) {
			g.destroyed = true;
			objects.Remove (g);
			for (int i = 0; i < g.transform.childCount; i++) Remove (g.transform.GetChild (i).gameObject);
		}

		internal static void Step (MonoBehaviour owner, IEnumerator routine) {
			try {
				if (!routine.MoveNext ()) return;
			} catch (Exception e) {
				Console.WriteLine (e.GetType ().Name + ": " + e.Message);
				return;
			}
			var wait = routine.Current as WaitForSeconds;
			coroutines.Add ((owner, routine, clock + (wait == null ? 0 : wait.seconds)));
		}

		internal static object Call (MonoBehaviour b, string methodName, object value) {
			var m = b.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return null;
			try {
				return m.Invoke (b, m.GetParameters ().Length == 0 ? null : new [] { value });
			} catch (TargetInvocationException e) {
				Console.WriteLine (e.InnerException.GetType ().Name + ": " + e.InnerException.Message);   // printed, and the frame goes on
				return null;
			}
		}

		static void Physics () {
			var colliders = Active ().SelectMany (g => g.components.OfType<Collider> ()).ToList ();
			var now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders [i], b = colliders [j];
					if (!Alive (a) || !Alive (b) || Vector3.Distance (a.transform.position, b.transform.position) >= a.radius + b.radius) continue;
					bool first = now.Add ((a, b)) && !touching.Contains ((a, b));
					if (a.isTrigger || b.isTrigger) {
						a.gameObject.SendMessage (first ? "OnTriggerEnter" : "OnTriggerStay", b);
						b.gameObject.SendMessage (first ? "OnTriggerEnter" : "OnTriggerStay", a);
					} else if (first) {
						a.gameObject.SendMessage ("OnCollisionEnter", new Collision { gameObject = b.gameObject });
						b.gameObject.SendMessage ("OnCollisionEnter", new Collision { gameObject = a.gameObject });
					}
				}
			touching = now;
		}
	}
}
