// Stand-in of Unity's player: loads MainMenuScene, then reads one command a line from standard input
// (click, key, drive, wait, show, quit) until quit, the end of the input, or Application.Quit.
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each command runs against the active objects, and then one frame passes. wait passes seconds /
/// 0.02 frames, rounded, so 1 gives 50, while show, errors and quit pass none. Frames stops once
/// Application.Quit has run, and if a scene loaded on its last frame it runs one more so that scene
/// starts.
/// </summary>
public static class Player {

	static Player () { Scenes.Register (); }

	static void Main () {
		Begin ();
		string line;
		while ((line = Console.ReadLine ()) != null && Command (line)) { }
	}

	public static void Begin () {                                // empty PlayerPrefs, time running, MainMenuScene
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Engine.quit = false;
		Application.LoadLevel (0);
		Frames (1);
	}

	public static bool Command (string line) {
		var words = line.Trim ().Split (' ', 2);
		var arg = words.Length > 1 ? words [1] : "";
		var found = GameObject.Find (arg);
		switch (words [0]) {
		case "click":
			var button = found ? found.GetComponent<Button> () : null;
			if (button == null) return Error ("no active button " + arg);
			button.onClick ();
			break;
		case "key":
			if (!Enum.TryParse (arg, out KeyCode key)) return Error ("no key " + arg);
			Engine.Press (key);
			break;
		case "drive":
			var limo = GameObject.Find ("LimoCarRCC");
			if (!limo || !found) return Error ("nothing to drive onto " + arg);
			if (limo.GetComponent<Rigidbody> ().isKinematic) Console.WriteLine ("The limo can't move now");
			else limo.transform.position = found.transform.position;
			break;
		case "wait":
			if (!float.TryParse (arg, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds)) return Error ("not a number of seconds: " + arg);
			Frames ((int) Math.Round (seconds / 0.02f));
			return !Engine.quit;
		case "show":
			foreach (var g in Engine.objects.Where (g => g.transform.parent == null)) Show (g, "");
			return true;
		case "quit":
			return false;
		default:
			return Error ("unknown command " + words [0]);
		}
		Frames (1);
		return !Engine.quit;
	}

	static void Frames (int count) {
		for (int i = 0; i < count && !Engine.quit; i++)
			if (Engine.Frame () && i == count - 1) count++;          // a scene loaded at the end of the last frame starts in one more
	}

	static bool Error (string message) {
		Console.WriteLine ("Error: " + message);
		return true;
	}

	static void Show (GameObject g, string indent) {
		if (!g || !g.activeSelf) return;
		var line = indent + g.name;
		var text = g.GetComponent<Text> ();
		var image = g.GetComponent<Image> ();
		if (text != null) line += " \"" + text.text + "\"";
		if (image != null && image.sprite != null) line += " [" + image.sprite + "]";
		if (g.transform.position.magnitude > 0) line += " at " + g.transform.position;
		if (g.transform.eulerAngles.magnitude > 0) line += " turned " + g.transform.eulerAngles;
		Console.WriteLine (line);
		for (int i = 0; i < g.transform.childCount; i++) Show (g.transform.GetChild (i).gameObject, indent + "  ");
	}
}
