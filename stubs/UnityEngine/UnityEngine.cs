// Stand-in of the rest of the Unity engine that the game's scripts call: what a player would see or hear is printed.
namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
		public float magnitude { get { return MathF.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			var d = target - current;
			return d.magnitude <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / d.magnitude);
		}

		public override string ToString () { return string.Format (System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public static class Time {
		/// <summary>
		/// Unity's Time.deltaTime is read-only, but here Engine.Frame sets it to 0.02 times
		/// timeScale, so it is 0 while time is stopped.
		/// </summary>
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object> ();   // in memory, for the run

		public static int GetInt (string key) { return prefs.TryGetValue (key, out var v) ? (int) v : 0; }
		public static void SetInt (string key, int value) { prefs [key] = value; }
		public static string GetString (string key) { return prefs.TryGetValue (key, out var v) ? (string) v : ""; }
		public static void SetString (string key, string value) { prefs [key] = value; }
		public static void DeleteAll () { prefs.Clear (); }
	}

	public static class Application {
		public static int loadedLevel { get { return Engine.loadedLevel; } }

		public static void LoadLevel (string name) { Engine.Load (name); }
		public static void LoadLevel (int index) { Engine.Load (index); }
		public static void OpenURL (string url) { Console.WriteLine ("URL opened: " + url); }

		public static void Quit () {
			Console.WriteLine ("Application quit");
			Engine.quit = true;
		}
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Input {
		public static bool GetKeyDown (KeyCode key) { return Engine.key == key; }
	}

	/// <summary>
	/// Unity has a key for every input, but this enum has only Escape, so the key command accepts
	/// no other name.
	/// </summary>
	public enum KeyCode { Escape }

	public static class Resources {
		/// <summary>
		/// Unity returns null for a path with no asset, but this never does.
		/// </summary>
		public static T Load<T> (string path) where T : Object, new () { return new T { name = path }; }   // a blank placeholder: no art ships
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class Camera : Behaviour {
		public static Camera main { get { return Engine.Active ().Where (g => g.tag == "MainCamera").Select (g => g.GetComponent<Camera> ()).FirstOrDefault (c => c != null && c.enabled); } }
	}

	public class AudioSource : Behaviour {
		public void PlayOneShot (AudioClip clip) { Console.WriteLine ("Sound: " + clip.name); }
	}

	public class Animation : Behaviour {
		public void CrossFade (string animation) { }   // nothing is drawn
	}

	public class Rigidbody : Component {
		public bool isKinematic;
	}

	public class Collider : Component {
		public bool isTrigger;
		public float radius = 0.5f;   // every collider is a sphere
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
}

namespace UnityEngine.UI {

	public class Text : MonoBehaviour {
		public string text;
	}

	public class Image : MonoBehaviour {
		public Sprite sprite;
	}

	public class Button : MonoBehaviour {
		/// <summary>
		/// Unity's onClick is a UnityEvent that keeps every listener added, but here it is one
		/// Action, and assigning replaces it.
		/// </summary>
		public Action onClick;   // wired by the player, as the Inspector does
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		public static void LoadScene (string sceneName) { Engine.Load (sceneName); }
	}
}

namespace UnityEngine.Advertisements {

	public static class Advertisement {
		public static void Show () { Console.WriteLine ("Ad shown"); }   // Unity Ads: no ad network here
	}
}
