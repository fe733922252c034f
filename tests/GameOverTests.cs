/*
 * Checks what GameOverScene shows for each outcome string that the game stores under the GameOver
 * key: its dialog, tag sprite, sound, ad and buttons, plus level unlocking and the rating prompt.
 * FinishLevelOne plays level 1 from start to GameOverScene. Reach skips play by setting the prefs
 * and loading GameOverScene directly, then waits for the load.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameOverTests : Game {

	string FinishLevelOne () {
		// The seven-second wait covers the roughly five-second delay between the drop and the
		// scene load.
		return Play ("click PlayContinue", "drive PickPoint", "wait 3.5", "drive DropPoint", "wait 7");
	}

	string Reach (string outcome) {                                  // an outcome that no script of the game sets
		// LevelID 4 is what restart2 is expected to reload.
		PlayerPrefs.SetInt ("LevelID", 4);
		PlayerPrefs.SetString ("GameOver", outcome);
		Application.LoadLevel ("GameOverScene");
		return Play ("wait 0.02");
	}

	[Fact]
	public void LevelCompleteUnlocksTheNextLevelOnlyWhenTheHighestIsFinished () {
		Play ("click Play", "click Select");
		var output = FinishLevelOne ();
		// The ad is shown first, then the outcome is printed, then its sound plays.
		Assert.Contains ("Scene loaded: GameOverScene\nAd shown\nLevelComplete\nSound: levelComplete", output);
		Assert.True (Shown ("LevelCompleteDialog") && Shown ("Next"));
		Assert.Equal (2, PlayerPrefs.GetInt ("UnlockedLevel"));
		Assert.Contains ("Scene loaded: GamePlay\nLevelID 1", Play ("click Restart_1"));
		FinishLevelOne ();
		// Replaying level 1 leaves UnlockedLevel at 2, because only finishing the highest unlocked
		// level raises it.
		Assert.Equal (2, PlayerPrefs.GetInt ("UnlockedLevel"));          // an older level replayed
		// Invoking onClick directly shows the Loading state before the scene loads 0.02 seconds
		// later.
		GameObject.Find ("Next").GetComponent<Button> ().onClick ();
		Assert.True (Shown ("Loading"));
		Assert.Contains ("Scene loaded: GamePlay\nLevelID 2", Play ("wait 0.02"));
	}

	[Fact]
	public void EveryThirdLevelCompletedAsksForARatingUntilReviewed () {
		Play ("click Play", "click Select");
		FinishLevelOne ();
		Play ("click Restart_1");
		FinishLevelOne ();
		Assert.False (Shown ("RateUsDialog"));
		Play ("click Restart_1");
		FinishLevelOne ();
		// The third completion brings up the prompt.
		Assert.True (Shown ("RateUsDialog"));
		Play ("click Cross");
		Assert.False (Shown ("RateUsDialog"));
		// Setting CallRU to 2 makes the next completion bring the prompt again.
		PlayerPrefs.SetInt ("CallRU", 2);
		Play ("click Restart_1");
		FinishLevelOne ();
		Play ("click Feedback");
		Assert.False (Shown ("RateUsDialog"));
		PlayerPrefs.SetInt ("CallRU", 2);
		Play ("click Restart_1");
		FinishLevelOne ();
		Assert.Contains ("URL opened: https://play.google.com/store/apps/details?id=" + AGameUtils.PACKAGE_NAME, Play ("click Review"));
		Assert.False (Shown ("RateUsDialog"));
		// Choosing Review stores RateUs as 1, after which no completion shows the prompt.
		Assert.Equal (1, PlayerPrefs.GetInt ("RateUs"));
		PlayerPrefs.SetInt ("CallRU", 2);
		Play ("click Restart_1");
		FinishLevelOne ();
		Assert.False (Shown ("RateUsDialog"));
	}

	[Fact]
	public void GameFailAndTimesUpShowTheirDialogs () {
		Play ("click Play", "click Select", "click PlayContinue", "drive Obstacle1", "drive Obstacle2", "drive Obstacle3");
		// The fail outcome prints before its sound, and both come between 1 and 1.1 seconds after
		// the third crash.
		Assert.Contains ("GameFail\nSound: levelFail", Play ("wait 1.1"));
		Assert.True (Shown ("GameOverDialog"));
		Assert.Contains ("Sound: timesUp", Reach ("Time'sUp"));
		Assert.True (Shown ("TimesUpDialog"));
		Assert.False (Shown ("GameOverDialog") || Shown ("LevelCompleteDialog"));
	}

	[Fact]
	public void CrashedAndViolationsShowTheirTagAndRestart2 () {
		foreach (var outcome in new [] { "Crashed", "Violation1", "Violation2" }) {
			Reach (outcome);
			// Each of these outcomes selects a tag sprite of the same name and shows only
			// restart2, with neither Restart_1 nor Next.
			Assert.Equal ("2D/GameOver/" + outcome, Sprite ("Tag"));
			Assert.False (Shown ("Restart_1") || Shown ("Next"));
			Assert.True (Shown ("restart2"));
		}
		Assert.Contains ("Scene loaded: GamePlay\nLevelID 4", Play ("click restart2"));
		Reach ("Crashed");
		// MainMenu here shows an ad before the menu loads.
		Assert.Contains ("Ad shown\nScene loaded: MainMenuScene", Play ("click MainMenu"));
	}
}
