using UnityEngine;

public class GamePlayController : MonoBehaviour {

	public GameObject pauseGameDialogueBg;
	public GameObject gameObjectiveDialog;
	public GameObject okBtn;
	public GameObject playContinueBtn;
	public AudioClip clickSound;

	private AudioSource audiosource;
	
	
	// Use this for initialization
	void Start () {
		// Click sounds play through the main camera's AudioSource, so the scene needs a camera
		// tagged MainCamera.
		audiosource = Camera.main.gameObject.transform.GetComponent<AudioSource>();
		gameObjectiveDialog.SetActive(true);
		okBtn.SetActive(false);
		pauseGameDialogueBg.SetActive (false);
		// The scene opens paused behind the objective dialog; playBtnContinueOnCliCk sets
		// timeScale back to 1.
		if (Time.timeScale == 1)                              // If timeScale is 1
		{
			Time.timeScale = 0;                               // then set it to 0
		}
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	public void puaseBtnOnClick()                      //On puase button click
	{
		audiosource.PlayOneShot(clickSound);
		pauseGameDialogueBg.SetActive(true);
		Time.timeScale = 0;                           //Set game play on 0
		// The scene needs an object tagged ads_obj that handles start_ad.
		GameObject.FindGameObjectWithTag ("ads_obj").SendMessage ("start_ad");
	}

	public void resumeBtnOnClick()                     //On resume button click
	{
		audiosource.PlayOneShot(clickSound);
		pauseGameDialogueBg.SetActive(false);
		Time.timeScale = 1;							   //Set game play time on 1
	}

	public void restartBtnOnClick()
	{
		audiosource.PlayOneShot(clickSound);
		pauseGameDialogueBg.SetActive(false);
		// timeScale is global and stays 0 across the reload, and the new Start shows the objective
		// dialog again.
		Application.LoadLevel(Application.loadedLevel);
	}

	public void mainMenuBtnOnClick()
	{
		audiosource.PlayOneShot(clickSound);
		
		Application.LoadLevel("MainMenuScene");// Load main menu
	}

	public void helpBtnOnClick()                       // On help button click
	{
		audiosource.PlayOneShot(clickSound);
		gameObjectiveDialog.SetActive(true);
		// Help reuses the objective dialog, showing OK in place of the continue button.
		okBtn.SetActive(true);
		playContinueBtn.SetActive(false);
		Time.timeScale = 0;                              // Set game play on 0
	}

	public void playBtnContinueOnCliCk()
	{
		audiosource.PlayOneShot(clickSound);
		Time.timeScale = 1;
		gameObjectiveDialog.gameObject.SetActive(false);
	}

	public void OkBtnOnClickToHideHelpDialgue()          // On ok button click to hide help dialog
	{
		audiosource.PlayOneShot(clickSound);
		okBtn.SetActive(false);
		gameObjectiveDialog.gameObject.SetActive(false);
		Time.timeScale = 1;                             // Set game play time on 1
	}
}
