/*
 * Plays levels of the GamePlay scene through typed commands and checks the scene objects, the
 * printed output and PlayerPrefs. Each test enters a level from the menu, clicks PlayContinue to
 * start time, then uses "drive" to put the limo on a named point and "wait" to let seconds of game
 * time pass. The timings pin down the pick sequence, the walk of a dropped passenger and the delay
 * before GameOverScene loads.
 */
using UnityEngine;
using Xunit;

public class DriveTests : Game {

	/// <summary>
	/// Looked up anew on each use, because a scene load replaces the objects a stored reference
	/// would point to.
	/// </summary>
	static GameObject Limo { get { return GameObject.Find ("LimoCarRCC"); } }

	static Vector3 Position (string name) { return GameObject.Find (name).transform.position; }

	void Enter (int level) {                                         // the level chosen in LevelSelectionScene
		// The selection scene preselects the highest unlocked level, so Select then loads the
		// level given here.
		PlayerPrefs.SetInt ("UnlockedLevel", level);
		Play ("click Play", "click Select");
	}

	[Fact]
	public void LevelOneFromPlayContinueToGameOver () {
		Enter (1);
		Assert.Equal ("Pick and drop passanger from mentioned spots.", GameObject.Find ("Objective").GetComponent<UnityEngine.UI.Text> ().text);
		// The limo starts on LimoPosition1 and the pick point waits on PickPosition1.
		Assert.Equal (Position ("LimoPosition1"), Limo.transform.position);
		Assert.Equal (Position ("PickPosition1"), Position ("PickPoint"));
		Play ("click PlayContinue", "drive PickPoint");
		// Camera.main being null means no enabled camera tagged MainCamera is left while the pick
		// camera shows.
		Assert.True (Shown ("PickDropCamera"));
		Assert.Null (Camera.main);
		Play ("wait 0.3");
		// Part of the way into the pick, the limo's body is frozen.
		Assert.True (Limo.GetComponent<Rigidbody> ().isKinematic);
		Assert.Contains ("The limo can't move now", Play ("drive DropPoint"));
		// The drive was refused, so the limo stays where the pick point was.
		Assert.Equal (Position ("PickPosition1"), Limo.transform.position);
		Play ("wait 2");
		Assert.False (Shown ("Passenger1"));                               // he got in
		Play ("wait 1.5");
		// At 3.8 seconds after reaching the point (0.3 + 2 + 1.5), the limo is free again and the
		// main camera is back.
		Assert.False (Limo.GetComponent<Rigidbody> ().isKinematic);
		Assert.NotNull (Camera.main);
		Assert.Equal (Position ("DropPosition1"), Position ("DropPoint"));
		Play ("drive DropPoint");
		Assert.False (Shown ("DropPoint"));
		var start = Position ("Dropped1");
		Play ("wait 1");
		// The dropped passenger walks toward the door, so one second later the distance is
		// smaller.
		Assert.True (Vector3.Distance (Position ("Dropped1"), Position ("Door1")) < Vector3.Distance (start, Position ("Door1")));
		Assert.DoesNotContain ("Scene loaded", Play ("wait 3.9"));
		// GameOverScene loads between 4.9 seconds (1 + 3.9) and 5.1 seconds after the drop.
		Assert.Contains ("Scene loaded: GameOverScene", Play ("wait 0.2"));
		Assert.Equal ("LevelComplete", PlayerPrefs.GetString ("GameOver"));
	}

	[Fact]
	public void LevelEightPicksThreeAndDropsThemOneByOne () {
		Enter (8);
		Play ("click PlayContinue", "drive PickPoint", "wait 3.5");
		Assert.False (Shown ("Passenger8"));
		Assert.True (Shown ("Passenger7"));                                // still waiting at the next pick point
		Assert.Equal (Position ("PickPosition7"), Position ("PickPoint"));
		Play ("drive PickPoint", "wait 3.5");
		Assert.False (Shown ("Passenger7"));
		Assert.Equal (Position ("PickPosition1"), Position ("PickPoint"));
		Play ("drive PickPoint", "wait 3.5");
		Assert.False (Shown ("Passenger1") || Shown ("PickPoint"));
		foreach (var drop in new [] { 8, 7, 1 }) {
			Assert.Equal (Position ("DropPosition" + drop), Position ("DropPoint"));
			Play ("drive DropPoint", "wait 2");
			Assert.True (Shown ("Dropped" + drop));
		}
		Assert.Contains ("Scene loaded: GameOverScene", Play ("wait 5"));
		Assert.Equal ("LevelComplete", PlayerPrefs.GetString ("GameOver"));
	}

	[Fact]
	public void EveryLevelCanBePlayedToTheEnd () {
		// Counts of pick and drop drives for levels 1 to 10, indexed by level - 1; level 4, for
		// example, takes 2 picks and 1 drop.
		int [] picks = { 1, 2, 2, 2, 2, 3, 3, 3, 3, 3 }, drops = { 1, 1, 2, 1, 2, 1, 2, 3, 3, 3 };
		Play ("click Play", "click Select");
		for (int level = 1; level <= 10; level++) {
			// Next advances LevelID, so it follows the loop counter.
			Assert.Equal (level, PlayerPrefs.GetInt ("LevelID"));
			Play ("click PlayContinue");
			for (int i = 0; i < picks [level - 1]; i++) Play ("drive PickPoint", "wait 3.5");
			for (int i = 0; i < drops [level - 1]; i++) Play ("drive DropPoint", "wait 2");
			Assert.Contains ("Scene loaded: GameOverScene", Play ("wait 5"));
			Assert.Equal ("LevelComplete", PlayerPrefs.GetString ("GameOver"));
			if (level < 10) Play ("click Next");
		}
		Assert.False (Shown ("Next"));                                     // no level after the 10th
		Assert.DoesNotContain ("Exception", Play ("click MainMenu", "click Play"));
		Assert.False (Locked (10));
		// The "_2" sprite marks the selected level, so finishing all ten unlocks and selects level
		// 10.
		Assert.Equal ("2D/LevelSelection/10_2", Sprite ("10"));
	}

	[Fact]
	public void EachCrashTakesAHeartAndTheThirdFailsTheGame () {
		Enter (1);
		Play ("click PlayContinue", "drive Obstacle1");
		Assert.False (Shown ("Heart1"));
		Assert.True (Shown ("Heart2") && Shown ("Heart3"));
		Play ("drive Obstacle2", "drive Obstacle3");
		Assert.False (Shown ("Heart2") || Shown ("Heart3"));
		Assert.DoesNotContain ("Scene loaded", Play ("wait 0.9"));
		Assert.Contains ("Scene loaded: GameOverScene", Play ("wait 0.2"));
		Assert.Equal ("GameFail", PlayerPrefs.GetString ("GameOver"));
	}

	[Fact]
	public void InLevelButtonsStopAndRunTime () {
		Enter (1);
		Assert.True (Shown ("ObjectiveDialog"));
		Assert.Equal (0, Time.timeScale);
		var wheel = GameObject.Find ("Wheel").transform;
		var turned = wheel.eulerAngles;
		Play ("wait 1");
		Assert.Equal (turned, wheel.eulerAngles);                          // the wheel stands still while time doesn't run
		Play ("click PlayContinue");
		Assert.False (Shown ("ObjectiveDialog"));
		Assert.Equal (1, Time.timeScale);
		Assert.NotEqual (turned, wheel.eulerAngles);
		Assert.Contains ("Ad shown", Play ("click Pause"));
		Assert.True (Shown ("PauseDialog"));
		Assert.Equal (0, Time.timeScale);
		Play ("click Resume");
		Assert.False (Shown ("PauseDialog"));
		Assert.Equal (1, Time.timeScale);
		Play ("click Help");
		// Help reopens the objective dialog with Ok in place of PlayContinue.
		Assert.True (Shown ("Ok") && !Shown ("PlayContinue"));
		Assert.Equal (0, Time.timeScale);
		Play ("click Ok");
		Assert.False (Shown ("ObjectiveDialog"));
		Assert.Equal (1, Time.timeScale);
		// Restart reloads GamePlay with the same LevelID.
		Assert.Contains ("Scene loaded: GamePlay\nLevelID 1", Play ("click Pause", "click Restart"));
		Assert.Contains ("Scene loaded: MainMenuScene", Play ("click Pause", "click MainMenu"));
	}

	[Fact]
	public void ArrowTurnsTowardThePointAndFollowsIt () {
		Enter (2);                                                         // limo at (0, 0, 100), pick point at (40, 0, 50)
		var arrow = GameObject.Find ("Arrow").transform;
		// The yaw is atan2(40 - 0, 50 - 100) = atan2(40, -50), about 141.3 degrees, checked to one
		// decimal.
		Assert.Equal (141.3, arrow.eulerAngles.y, 1);
		Play ("click PlayContinue", "drive PickPoint", "wait 0.1");       // the pick point moves to (40, 0, 0)
		// With the limo at (40, 0, 50) and the point at (40, 0, 0), the direction is straight down
		// z, so the yaw is 180.
		Assert.Equal (180, arrow.eulerAngles.y, 1);
	}
}
