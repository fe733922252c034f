using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]   // the stand-in is static like Unity

// Each test starts from empty PlayerPrefs, Time.timeScale 1 and MainMenuScene, then types the player's commands.
public abstract class Game {
	readonly StringWriter output = new StringWriter ();

	protected Game () {
		Console.SetOut (output);
		Player.Begin ();
	}

	protected string Play (params string [] commands) {              // what the commands printed
		// The buffer is cleared on each call, so the result holds only this call's output.
		output.GetStringBuilder ().Clear ();
		foreach (var command in commands) Player.Command (command);
		return output.ToString ();
	}

	/// <summary>
	/// GameObject.Find skips inactive objects, so an inactive object and an absent one both count
	/// as not shown.
	/// </summary>
	protected static bool Shown (string name) { return GameObject.Find (name); }

	protected static string Sprite (string name) { return GameObject.Find (name).GetComponent<Image> ().sprite.name; }

	/// <summary>
	/// The level counts as locked while its first child is active.
	/// </summary>
	protected static bool Locked (int level) { return GameObject.Find (level.ToString ()).transform.GetChild (0).gameObject.activeSelf; }
}
