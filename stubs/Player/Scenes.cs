// Stand-in of the game's four Unity scenes, in their build order: each builder makes the scene's objects
// and fills every script's fields as the Inspector would. No art ships: sounds and sprites are named blanks.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Register hands the four builders to Engine in order, so index 0, which Player.Begin loads, is
/// MainMenuScene. A builder runs from Engine.Frame only after every object of the scene before it
/// has been dropped. Each builder makes GameObjects with Make, which sets them on the ground plane
/// at (x, 0, z) and keeps their world position when it parents them, and it hooks each Button to a
/// method of the scene's script. Row spaces numbered objects by step along z, so PickPosition3 from
/// Row ("PickPosition", 10, 40, 50) stands at (40, 0, 100). Point tags its trigger with its own
/// name.
/// </summary>
static class Scenes {

	public static void Register () {
		Engine.AddScene ("MainMenuScene", MainMenu);
		Engine.AddScene ("LevelSelectionScene", LevelSelection);
		Engine.AddScene ("GamePlay", GamePlay);
		Engine.AddScene ("GameOverScene", GameOver);
	}

	static void MainMenu () {
		MainCamera ();
		var m = Make ("MainMenuScene").AddComponent<MainMenuScene> ();
		m.clickSound = Clip ("click");
		m.logoImage = Make ("Logo");
		m.playBtn = Button ("Play", null, m.playPressed);
		m.moreAppBtn = Button ("MoreApps", null, m.moreAppsPressed);
		Button ("RateUs", null, m.RateUsPressed);
		m.exitDialogue = Make ("ExitDialog");
		Button ("Yes", m.exitDialogue, m.YesButtonOnClick);
		Button ("No", m.exitDialogue, m.NoButtonOnClick);
		m.loadingImage = Make ("Loading");
	}

	static void LevelSelection () {
		MainCamera ();
		Ads ();
		var s = Make ("LevelSelectionScene").AddComponent<LevelSelectionScene> ();
		s.clickSound = Clip ("click");
		for (int i = 1; i <= 10; i++) {
			var level = Make (i.ToString ());
			level.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("2D/LevelSelection/" + i + "_1");
			var button = level.AddComponent<Button> ();
			button.onClick = () => s.SelectLevel (button);
			Make ("Lock", level);
		}
		s.lockImage = Make ("LockNotice");
		s.okBtn = Button ("Ok", s.lockImage, s.okBtnOnClick);
		Button ("Back", null, s.OnBack);
		Button ("Select", null, s.OnSelect);
		s.loadImage = Make ("Loading");
	}

	static void GamePlay () {
		var camera = MainCamera ();
		Ads ();
		var c = Make ("GamePlayController").AddComponent<GamePlayController> ();
		c.clickSound = Clip ("click");
		Button ("Pause", null, c.puaseBtnOnClick);
		Button ("Help", null, c.helpBtnOnClick);
		c.pauseGameDialogueBg = Make ("PauseDialog");
		Button ("Resume", c.pauseGameDialogueBg, c.resumeBtnOnClick);
		Button ("Restart", c.pauseGameDialogueBg, c.restartBtnOnClick);
		Button ("MainMenu", c.pauseGameDialogueBg, c.mainMenuBtnOnClick);
		c.gameObjectiveDialog = Make ("ObjectiveDialog");
		var text = Make ("Objective", c.gameObjectiveDialog).AddComponent<Text> ();
		c.playContinueBtn = Button ("PlayContinue", c.gameObjectiveDialog, c.playBtnContinueOnCliCk);
		c.okBtn = Button ("Ok", c.gameObjectiveDialog, c.OkBtnOnClickToHideHelpDialgue);

		var limo = Make ("LimoCarRCC");
		limo.AddComponent<Rigidbody> ();
		limo.AddComponent<Collider> ().radius = 1;
		var o = limo.AddComponent<Objectives> ();
		Make ("Wheel", limo).AddComponent<CarMove> ();
		Make ("Arrow", limo).AddComponent<Arrow> ();
		o.Limo = limo;
		o.objectiveText = text;
		o.mainCamera = camera;
		o.pickDropCamera = Make ("PickDropCamera");
		o.pickDropCamera.AddComponent<Camera> ();
		o.pickDropCamera.SetActive (false);
		o.limoPositions = Row ("LimoPosition", 5, 0, 100);
		o.pickPointPositions = Row ("PickPosition", 10, 40, 50);
		o.dropPointPositions = Row ("DropPosition", 10, 80, 50);
		var doors = Row ("Door", 10, 86, 50);                    // where dropped passengers walk to, past their drop point
		o.pickPassangers = new GameObject [10];
		o.dropPassangers = new GameObject [10];
		for (int i = 0; i < 10; i++) {
			o.pickPassangers [i] = Passenger ("Passenger" + (i + 1), 44, i * 50, limo.transform);
			o.pickPassangers [i].tag = "passenger";
			o.pickPassangers [i].AddComponent<Collider> ().isTrigger = true;
			o.dropPassangers [i] = Passenger ("Dropped" + (i + 1), 0, 0, doors [i]);
		}
		o.pickPoint = Point ("PickPoint");
		o.dropPoint = Point ("DropPoint");
		o.heartLife = new [] { Make ("Heart1"), Make ("Heart2"), Make ("Heart3") };
		for (int i = 1; i <= 3; i++)
			Make ("Obstacle" + i, null, -40, i * 50).AddComponent<Collider> ().radius = 1;
	}

	static void GameOver () {
		MainCamera ();
		Ads ();
		var g = Make ("GameOver").AddComponent<GameOver> ();
		g.clickSound = Clip ("click");
		g.levelCompleteSound = Clip ("levelComplete");
		g.timesUpSound = Clip ("timesUp");
		g.levelFailSound = Clip ("levelFail");
		var panel = Make ("Panel");
		Make ("Tag", panel).AddComponent<Image> ();
		Button ("Restart_1", panel, g.OnRestartBtnClick);
		g.NextButton = Button ("Next", panel, g.OnNextBtnClick);
		Button ("MainMenu", panel, g.OnMainMenueBtnClick);
		g.levelCompleteDialog = Hidden (Make ("LevelCompleteDialog"));
		g.timesUpDialog = Hidden (Make ("TimesUpDialog"));
		g.gameoverDialog = Hidden (Make ("GameOverDialog"));
		g.rateUsDialog = Hidden (Make ("RateUsDialog"));
		Button ("Feedback", g.rateUsDialog, g.OnFeedback);
		Button ("Review", g.rateUsDialog, g.OnReview);
		Button ("Cross", g.rateUsDialog, g.OnCross);
		g.restart2 = Hidden (Button ("restart2", null, g.OnRestartBtnClick));
		g.loadingImage = Hidden (Make ("Loading"));
	}

	static GameObject Make (string name, GameObject parent = null, float x = 0, float z = 0) {
		var g = new GameObject (name);
		g.transform.position = new Vector3 (x, 0, z);
		if (parent) g.transform.SetParent (parent.transform);
		return g;
	}

	static GameObject Hidden (GameObject g) {
		g.SetActive (false);
		return g;
	}

	static GameObject Button (string name, GameObject parent, Action onClick) {
		var g = Make (name, parent);
		g.AddComponent<Button> ().onClick = onClick;
		return g;
	}

	static AudioClip Clip (string name) { return new AudioClip { name = name }; }

	static GameObject MainCamera () {
		var g = Make ("Main Camera");
		g.tag = "MainCamera";
		g.AddComponent<Camera> ();
		g.AddComponent<AudioSource> ();
		return g;
	}

	static void Ads () {
		var g = Make ("AdsManager");
		g.tag = "ads_obj";
		g.AddComponent<AdsManager> ();
	}

	static Transform [] Row (string name, int count, float x, float step) {
		return Enumerable.Range (0, count).Select (i => Make (name + (i + 1), null, x, i * step).transform).ToArray ();
	}

	static GameObject Passenger (string name, float x, float z, Transform target) {
		var g = Make (name, null, x, z);
		g.AddComponent<Rigidbody> ();
		g.AddComponent<Animation> ();
		g.AddComponent<PathFinding> ().target = target;
		return g;
	}

	static GameObject Point (string name) {                     // the pick or drop point: a trigger with its LifeDome
		var g = Make (name);
		g.tag = name;
		var trigger = g.AddComponent<Collider> ();
		trigger.isTrigger = true;
		trigger.radius = 2;
		Make ("LifeDome", g);
		return g;
	}
}
