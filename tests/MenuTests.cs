/*
 * Checks the main menu and the level selection scene. These tests cover the exit dialog, the
 * outside pages, and how the UnlockedLevel pref decides which levels are locked and which is
 * selected. A selected level gets its "_2" sprite and is written to LevelID, and Select loads
 * GamePlay with that level.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game {

	[Fact]
	public void PlayOpensLevelSelectionWithOnlyLevelOneOpen () {
		// Invoking onClick directly lets the test see the hidden menu and the Loading screen
		// before the 0.04-second load.
		GameObject.Find ("Play").GetComponent<Button> ().onClick ();
		Assert.False (Shown ("Logo") || Shown ("Play") || Shown ("MoreApps"));
		Assert.True (Shown ("Loading"));
		var output = Play ("wait 0.04");
		Assert.Contains ("Scene loaded: LevelSelectionScene", output);
		Assert.Contains ("Ad shown", output);
		Assert.False (Locked (1));
		// With no UnlockedLevel stored, only level 1 is open.
		for (int level = 2; level <= 10; level++) Assert.True (Locked (level));
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelID"));
		Assert.Equal ("2D/LevelSelection/1_2", Sprite ("1"));
	}

	[Fact]
	public void BackKeyOpensExitDialogNoClosesItYesQuits () {
		Assert.False (Shown ("ExitDialog"));
		Play ("key Escape");
		Assert.True (Shown ("ExitDialog"));
		Play ("click No");
		Assert.False (Shown ("ExitDialog"));
		// Escape reopens the dialog, and Yes then quits.
		Assert.Contains ("Application quit", Play ("key Escape", "click Yes"));
	}

	[Fact]
	public void MoreAppsAndRateUsOpenTheirPages () {
		Assert.Contains ("URL opened: " + AGameUtils.MORE_APPS_URL, Play ("click MoreApps"));
		Assert.Contains ("URL opened: https://play.google.com/store/apps/details?id=" + AGameUtils.PACKAGE_NAME, Play ("click RateUs"));
	}

	[Fact]
	public void UnlockedLevelsAreOpenAndTheHighestSelected () {
		PlayerPrefs.SetInt ("UnlockedLevel", 3);
		Play ("click Play");
		// Levels above the unlocked count are locked: level 4 onward here, with level 3 still
		// open.
		for (int level = 1; level <= 10; level++) Assert.Equal (level > 3, Locked (level));
		Assert.Equal (3, PlayerPrefs.GetInt ("LevelID"));
		Assert.Equal ("2D/LevelSelection/3_2", Sprite ("3"));
	}

	[Fact]
	public void ClickingAnOpenLevelSelectsItAndALockedOneShowsTheNotice () {
		PlayerPrefs.SetInt ("UnlockedLevel", 3);
		Play ("click Play", "click 1");
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelID"));
		Assert.Equal ("2D/LevelSelection/1_2", Sprite ("1"));
		// Only the selected level shows its "_2" sprite, and every other level shows "_1".
		for (int level = 2; level <= 10; level++) Assert.Equal ("2D/LevelSelection/" + level + "_1", Sprite (level.ToString ()));
		Play ("click 5");
		Assert.True (Shown ("LockNotice"));
		// Clicking a locked level changes neither LevelID nor its sprite.
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelID"));
		Assert.Equal ("2D/LevelSelection/5_1", Sprite ("5"));
		Play ("click Ok");
		Assert.False (Shown ("LockNotice"));
	}

	[Fact]
	public void BackLoadsTheMenuAndSelectLoadsTheChosenLevel () {
		PlayerPrefs.SetInt ("UnlockedLevel", 3);
		Assert.Contains ("Scene loaded: MainMenuScene", Play ("click Play", "click Back"));
		Play ("click Play", "click 2");
		// Invoking onClick directly shows the Loading screen before the 0.04-second wait loads
		// level 2.
		GameObject.Find ("Select").GetComponent<Button> ().onClick ();
		Assert.True (Shown ("Loading"));
		Assert.Contains ("Scene loaded: GamePlay\nLevelID 2", Play ("wait 0.04"));
	}
}
