/*
 * Runs a ten-level pick-up and drop-off mission for a limo, keyed on the integer stored under the
 * "LevelID" PlayerPrefs key. Start hides every passenger, then places the limo, the first waiting
 * passenger and the pick marker for the current level. Trigger entries drive the rest: each
 * pick-marker entry advances a static pick counter that selects the next passenger and marker
 * position, and each drop-marker entry advances a drop counter that spawns a walking passenger at
 * the limo. StopLimo and StartLimo freeze and release the limo's rigidbody and swap between two
 * cameras. Update watches the hearts and both markers to end the level as a failure or a
 * completion.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;


/// <summary>
/// Holds every level's layout as parallel arrays indexed by slot, so the slot numbers hard-coded
/// below must match the order of the objects assigned in the Inspector.
/// </summary>
public class Objectives : MonoBehaviour
{
	/// <summary>
	/// Only its position is used: it is moved to a start point in Start, and drop passengers appear
	/// at its position.
	/// </summary>
	public GameObject Limo;
	public Text objectiveText;
	/// <summary>
	/// Only slots 0 to 4 are read; levels 6 to 10 reuse them in the same order, so level N starts
	/// at slot (N - 1) % 5.
	/// </summary>
	public Transform[] limoPositions;
	/// <summary>
	/// Must have at least ten entries, because Start reaches slot 9 on level 10; the starting
	/// passenger of level N is slot N - 1.
	/// </summary>
	public GameObject[] pickPassangers;
	/// <summary>
	/// Must be at least as long as pickPassangers, because the loop in Start walks both arrays with
	/// the length of pickPassangers.
	/// </summary>
	public GameObject[] dropPassangers;
	/// <summary>
	/// Turned on at each pick or drop and turned off by StartLimo, while the main camera is
	/// disabled for the same span.
	/// </summary>
	public GameObject pickDropCamera;
	public GameObject mainCamera;
	/// <summary>
	/// Its active state is half of the completion test in Update, so it must be inactive only once
	/// all pickups of the level are done.
	/// </summary>
	public GameObject pickPoint;
	public Transform[] pickPointPositions;
	/// <summary>
	/// Inactive until the last pickup of a level; hiding it after the last drop-off, while
	/// pickPoint is also hidden, ends the level.
	/// </summary>
	public GameObject dropPoint;
	public Transform[] dropPointPositions;
	/// <summary>
	/// One object per life; each one is hidden in array order as lives are lost.
	/// </summary>
	public GameObject[] heartLife;
	/// <summary>
	/// Static, so the values are shared by every instance of this class and survive a scene reload;
	/// Start resets both so a replayed level begins at zero.
	/// </summary>
	static int pickPassangersCounter;
	static int dropPassangersCounter;
	/// <summary>
	/// Number of hearts already hidden, from 0 up to heartLife.Length.
	/// </summary>
	int lifeCounter;

	/// <summary>
	/// Builds the starting state of the level. Every branch below is chosen by an exact LevelID
	/// match; a value outside 1 to 10 matches none, which leaves the limo and pick marker at their
	/// scene positions and no passenger visible.
	/// </summary>
	void Start ()
	{
		pickPassangersCounter = 0;
		dropPassangersCounter=0;
		lifeCounter = 0;
		// Each passenger starts hidden and frozen with PathFinding off, so that only the one
		// activated for the level below is seen and none moves until its pickup triggers.
		for (int i = 0; i < pickPassangers.Length; i++) {
			pickPassangers [i].GetComponent<PathFinding> ().enabled = false;
			pickPassangers [i].GetComponent<Animation> ().CrossFade ("Idle_Combat_Base");
			pickPassangers [i].SetActive (false);
			pickPassangers [i].GetComponent<Rigidbody> ().isKinematic = true;

			dropPassangers [i].GetComponent<PathFinding> ().enabled = false;
			dropPassangers [i].SetActive (false);
		}

		// The level starts in its pickup phase: only the pick marker is shown.
		dropPoint.gameObject.SetActive (false);
		pickPoint.gameObject.SetActive (true);

		// Levels 1 to 5 use limo slot N - 1 and passenger and marker slot N - 1; for example,
		// level 3 places the limo at limoPositions[2] and shows pickPassangers[2] at
		// pickPointPositions[2].
		if (PlayerPrefs.GetInt ("LevelID") == 1) {
			Limo.transform.position = limoPositions [0].transform.position;
			pickPassangers [0].SetActive (true);
			pickPoint.transform.position = pickPointPositions [0].transform.position;
			objectiveText.GetComponent<Text> ().text = "Pick and drop passanger from mentioned spots.";
		}
		if (PlayerPrefs.GetInt ("LevelID") == 2) {
			Limo.transform.position = limoPositions [1].transform.position;
			pickPassangers [1].SetActive (true);
			pickPoint.transform.position = pickPointPositions [1].transform.position;
			objectiveText.GetComponent<Text> ().text = "Pick 2 passangers and drop 1 to his destination.";
		}
		if (PlayerPrefs.GetInt ("LevelID") == 3) {
			Limo.transform.position = limoPositions [2].transform.position;
			pickPassangers [2].SetActive (true);
			pickPoint.transform.position = pickPointPositions [2].transform.position;
			objectiveText.GetComponent<Text> ().text = "Pick 2 passangers and drop them to different location.";
		}
		if (PlayerPrefs.GetInt ("LevelID") == 4) {
			Limo.transform.position = limoPositions [3].transform.position;
			pickPassangers [3].SetActive (true);
			pickPoint.transform.position = pickPointPositions [3].transform.position;
			objectiveText.GetComponent<Text> ().text = "Pick 2 passangers and take them on different spots.";
		}
		if (PlayerPrefs.GetInt ("LevelID") == 5) {
			Limo.transform.position = limoPositions [4].transform.position;
			pickPassangers [4].SetActive (true);
			pickPoint.transform.position = pickPointPositions [4].transform.position;
			objectiveText.GetComponent<Text> ().text = "Pick 2 passangers and drop 2 to their business point.";
		}
		if (PlayerPrefs.GetInt ("LevelID") == 6) {
			// From level 6 the limo slot wraps back to 0, while the passenger and marker slots
			// continue at 5.
			Limo.transform.position = limoPositions [0].transform.position;
			pickPassangers [5].SetActive (true);
			pickPoint.transform.position = pickPointPositions [5].transform.position;
			objectiveText.GetComponent<Text> ().text = "Take 3 passangers and drop 1 to meeting point.";
		}
		if (PlayerPrefs.GetInt ("LevelID") == 7) {
			Limo.transform.position = limoPositions [1].transform.position;
			pickPassangers [6].SetActive (true);
			pickPoint.transform.position = pickPointPositions [6].transform.position;
			objectiveText.GetComponent<Text> ().text = "Pick 3 passangers and drop 2 of them to meeting point.";
		}
		if (PlayerPrefs.GetInt ("LevelID") == 8) {
			Limo.transform.position = limoPositions [2].transform.position;
			pickPassangers [7].SetActive (true);
			pickPoint.transform.position = pickPointPositions [7].transform.position;
			objectiveText.GetComponent<Text> ().text = "Take 3 Business person and drop them to meeting point.";
		}
		if (PlayerPrefs.GetInt ("LevelID") == 9) {
			Limo.transform.position = limoPositions [3].transform.position;
			pickPassangers [8].SetActive (true);
			pickPoint.transform.position = pickPointPositions [8].transform.position;
			objectiveText.GetComponent<Text> ().text = "Pick 3 persons and drop them to their office.";
		}
		if (PlayerPrefs.GetInt ("LevelID") == 10) {
			Limo.transform.position = limoPositions [4].transform.position;
			pickPassangers [9].SetActive (true);
			pickPoint.transform.position = pickPointPositions [9].transform.position;
			objectiveText.GetComponent<Text> ().text = "Pick 3 passangers and drop to their apartment.";
		}

		Debug.Log ("LevelID " + PlayerPrefs.GetInt ("LevelID"));

	}

	/// <summary>
	/// Freezes the limo's physics 0.3 seconds after it is started, so the car is not stopped in the
	/// same frame the marker was touched.
	/// </summary>
	IEnumerator StopLimo ()
	{
		yield return new WaitForSeconds (.3f);
		// The limo is found by its scene name, and GetComponentInParent finds the rigidbody on
		// that object or its nearest parent that has one.
		GameObject.Find("LimoCarRCC").GetComponentInParent<Rigidbody> ().isKinematic = true;
	}
	/// <summary>
	/// Undoes StopLimo and the camera swap after a 1.5 second wait: the limo can move again and the
	/// view returns to the main camera.
	/// </summary>
	IEnumerator StartLimo ()
	{
		yield return new WaitForSeconds (1.5f);
		GameObject.Find("LimoCarRCC").GetComponentInParent<Rigidbody> ().isKinematic = false;
		pickDropCamera.SetActive (false);
		// The main camera is found by tag here even while its Camera component is off, because
		// only the component, not its GameObject, was disabled; a disabled GameObject could not be
		// found by tag.
		GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Camera> ().enabled = true;
	}

	/// <summary>
	/// Any collision with an object whose tag is still "Untagged" costs one life, regardless of
	/// speed or repetition.
	/// </summary>
	void OnCollisionEnter(Collision collider)
	{
		// The bound check keeps lifeCounter from indexing past the array; with three hearts, the
		// third hit hides heartLife[2] and sets the counter to 3, which Update then treats as
		// failure.
		if (collider.gameObject.tag == "Untagged" && lifeCounter<heartLife.Length) {
			heartLife[lifeCounter].gameObject.SetActive(false);
			lifeCounter++;
			}

	}

	/// <summary>
	/// Handles three tags in turn: a boarding passenger, the pick marker and the drop marker. The
	/// checks are separate if statements, so an object can only match one tag but each is tested.
	/// </summary>
	void OnTriggerEnter (Collider collider)
	{
		Debug.Log ("I am in ObjectiveScript Trigger");

		// Releasing the limo is deferred to here for pickups, so the car stays frozen until the
		// walking passenger reaches this trigger.
		if (collider.gameObject.tag == "passenger") {
			Destroy (collider.gameObject);                       // the passenger who got in
			StartCoroutine ("StartLimo");
		}
		// Every pick-marker entry freezes the limo and switches to the pickup camera before the
		// level branch decides which passenger walks and where the marker goes next.
		if (collider.gameObject.tag == "PickPoint") {
			Debug.Log ("Inside Pick Trigger");
			pickDropCamera.SetActive (true);
			// The counter is incremented before the branches, so the first pickup of a level is
			// handled by the branch testing for 1.
			pickPassangersCounter++;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Camera> ().enabled = false;
			StartCoroutine ("StopLimo");

			// Level 1 has one pickup, so this first pickup also ends the pickup phase: the marker
			// is hidden and the drop marker appears at dropPointPositions[0].
			if (PlayerPrefs.GetInt ("LevelID") == 1 && pickPassangersCounter == 1) {
				Debug.Log ("pickPassangersCounter " + pickPassangersCounter);				
				pickPassangers [0].GetComponent<Animation> ().CrossFade ("Move_Walk225");
				pickPassangers [0].GetComponent<Rigidbody> ().isKinematic = false;
				pickPassangers [0].GetComponent<PathFinding> ().enabled = true;
				dropPoint.gameObject.SetActive (true);
				pickPoint.gameObject.SetActive (false);
				dropPoint.transform.position = dropPointPositions [0].transform.position;
			}
// For Level 2
			if (PlayerPrefs.GetInt ("LevelID") == 2) {
				// First of two pickups: the waiting passenger sets off and the next one is shown
				// frozen and idle at the marker's new position.
				if (pickPassangersCounter == 1) {
					Debug.Log ("pickPassangersCounter " + pickPassangersCounter);				
					pickPassangers [1].GetComponent<Animation> ().CrossFade ("Move_Walk225");
					pickPassangers [1].GetComponent<Rigidbody> ().isKinematic = false;
					pickPassangers [1].GetComponent<PathFinding> ().enabled = true;
					// Moving the marker away also ends OnTriggerStay holding the limo, so the limo
					// waits only for the boarding passenger to trigger StartLimo.
					pickPoint.transform.position = pickPointPositions [0].transform.position;
					pickPassangers [0].SetActive (true);
					pickPassangers [0].GetComponent<Animation> ().CrossFade ("Idle_Combat_Base");
					pickPassangers [0].GetComponent<Rigidbody> ().isKinematic = true;
				}
				// Last pickup of level 2: the second passenger sets off, the pick phase ends, and
				// the drop marker is placed at dropPointPositions[1].
				if (pickPassangersCounter == 2) {
					Debug.Log ("pickPassangersCounter " + pickPassangersCounter);				
					pickPassangers [0].GetComponent<Animation> ().CrossFade ("Move_Walk225");
					pickPassangers [0].GetComponent<Rigidbody> ().isKinematic = false;
					pickPassangers [0].GetComponent<PathFinding> ().enabled = true;
					dropPoint.gameObject.SetActive (true);
					pickPoint.gameObject.SetActive (false);
					dropPoint.transform.position = dropPointPositions [1].transform.position;
				}
				}
// For Level 3
			if (PlayerPrefs.GetInt ("LevelID") == 3) {
				// Level 3 follows the same two-step pattern with slot 2 first, then slot 1 at
				// pickPointPositions[1], ending with the drop marker at dropPointPositions[2].
				if (pickPassangersCounter == 1) {
					Debug.Log ("pickPassangersCounter " + pickPassangersCounter);				
					pickPassangers [2].GetComponent<Animation> ().CrossFade ("Move_Walk225");
					pickPassangers [2].GetComponent<Rigidbody> ().isKinematic = false;
					pickPassangers [2].GetComponent<PathFinding> ().enabled = true;
					pickPoint.transform.position = pickPointPositions [1].transform.position;
					pickPassangers [1].SetActive (true);
					pickPassangers [1].GetComponent<Animation> ().CrossFade ("Idle_Combat_Base");
					pickPassangers [1].GetComponent<Rigidbody> ().isKinematic = true;
				}
				if (pickPassangersCounter == 2) {
					Debug.Log ("pickPassangersCounter " + pickPassangersCounter);				
					pickPassangers [1].GetComponent<Animation> ().CrossFade ("Move_Walk225");
					pickPassangers [1].GetComponent<Rigidbody> ().isKinematic = false;
					pickPassangers [1].GetComponent<PathFinding> ().enabled = true;
					dropPoint.gameObject.SetActive (true);
					pickPoint.gameObject.SetActive (false);
					dropPoint.transform.position = dropPointPositions [2].transform.position;
				}
				}
// For Level 4
			if (PlayerPrefs.GetInt ("LevelID") == 4) {
				// Level 4 starts with slot 3 and shares its second passenger and marker slot 1
				// with level 3; only the drop position, slot 3, differs.
				if (pickPassangersCounter == 1) {
					Debug.Log ("pickPassangersCounter " + pickPassangersCounter);				
					pickPassangers [3].GetComponent<Animation> ().CrossFade ("Move_Walk225");
					pickPassangers [3].GetComponent<Rigidbody> ().isKinematic = false;
					pickPassangers [3].GetComponent<PathFinding> ().enabled = true;
					pickPoint.transform.position = pickPointPositions [1].transform.position;
					pickPassangers [1].SetActive (true);
					pickPassangers [1].GetComponent<Animation> ().CrossFade ("Idle_Combat_Base");
					pickPassangers [1].GetComponent<Rigidbody> ().isKinematic = true;
				}
				if (pickPassangersCounter == 2) {
					Debug.Log ("pickPassangersCounter " + pickPassangersCounter);				
					pickPassangers [1].GetComponent<Animation> ().CrossFade ("Move_Walk225");
					pickPassangers [1].GetComponent<Rigidbody> ().isKinematic = false;
					pickPassangers [1].GetComponent<PathFinding> ().enabled = true;
					dropPoint.gameObject.SetActive (true);
					pickPoint.gameObject.SetActive (false);
					dropPoint.transform.position = dropPointPositions [3].transform.position;
				}
			}
// For Level 5
			if (PlayerPrefs.GetInt ("LevelID") == 5) {
				// Level 5 starts with slot 4, then shows slot 0 at pickPointPositions[0], and
				// opens the drop marker at dropPointPositions[4].
				if (pickPassangersCounter == 1) {
					Debug.Log ("pickPassangersCounter " + pickPassangersCounter);				
					pickPassangers [4].GetComponent<Animation> ().CrossFade ("Move_Walk225");
					pickPassangers [4].GetComponent<Rigidbody> ().isKinematic = false;
					pickPassangers [4].GetComponent<PathFinding> ().enabled = true;
					pickPoint.transform.position = pickPointPositions [0].transform.position;
					pickPassangers [0].SetActive (true);
					pickPassangers [0].GetComponent<Animation> ().CrossFade ("Idle_Combat_Base");
					pickPassangers [0].GetComponent<Rigidbody> ().isKinematic = true;
				}
				if (pickPassangersCounter == 2) {
					Debug.Log ("pickPassangersCounter " + pickPassangersCounter);				
					pickPassangers [0].GetComponent<Animation> ().CrossFade ("Move_Walk225");
					pickPassangers [0].GetComponent<Rigidbody> ().isKinematic = false;
					pickPassangers [0].GetComponent<PathFinding> ().enabled = true;
					dropPoint.gameObject.SetActive (true);
					pickPoint.gameObject.SetActive (false);
					dropPoint.transform.position = dropPointPositions [4].transform.position;
				}
			 }
// Level 6
			if (PlayerPrefs.GetInt ("LevelID") == 6) {
				// Levels 6 to 10 have three pickups. Here the chain is slot 5, then slot 2, then
				// slot 0, each new passenger shown at the matching pickPointPositions slot.
				if (pickPassangersCounter == 1) {
					Debug.Log ("pickPassangersCounter " + pickPassangersCounter);				
					pickPassangers [5].GetComponent<Animation> ().CrossFade ("Move_Walk225");
					pickPassangers [5].GetComponent<Rigidbody> ().isKinematic = false;
					pickPassangers [5].GetComponent<PathFinding> ().enabled = true;
					pickPoint.transform.position = pickPointPositions [2].transform.position;
					pickPassangers [2].SetActive (true);
					pickPassangers [2].GetComponent<Animation> ().CrossFade ("Idle_Combat_Base");
					pickPassangers [2].GetComponent<Rigidbody> ().isKinematic = true;
				}
				if (pickPassangersCounter == 2) {
					Debug.Log ("pickPassangersCounter " + pickPassangersCounter);				
					pickPassangers [2].GetComponent<Animation> ().CrossFade ("Move_Walk225");
					pickPassangers [2].GetComponent<Rigidbody> ().isKinematic = false;
					pickPassangers [2].GetComponent<PathFinding> ().enabled = true;
					pickPoint.transform.position = pickPointPositions [0].transform.position;
					pickPassangers [0].SetActive (true);
					pickPassangers [0].GetComponent<Animation> ().CrossFade ("Idle_Combat_Base");
					pickPassangers [0].GetComponent<Rigidbody> ().isKinematic = true;
				}

				// The third pickup ends the pick phase; any further entry into a hidden marker
				// cannot happen, so the counter stops at 3.
				if (pickPassangersCounter == 3) {
					Debug.Log ("pickPassangersCounter " + pickPassangersCounter);				
					pickPassangers [0].GetComponent<Animation> ().CrossFade ("Move_Walk225");
					pickPassangers [0].GetComponent<Rigidbody> ().isKinematic = false;
					pickPassangers [0].GetComponent<PathFinding> ().enabled = true;
					dropPoint.gameObject.SetActive (true);
					pickPoint.gameObject.SetActive (false);
					dropPoint.transform.position = dropPointPositions [5].transform.position;
				}
			}
// Level 7
			if (PlayerPrefs.GetInt ("LevelID") == 7) {
				// Level 7 chains slots 6, 3 and 5, and opens the drop marker at
				// dropPointPositions[6].
				if (pickPassangersCounter == 1) {
					Debug.Log ("pickPassangersCounter " + pickPassangersCounter);				
					pickPassangers [6].GetComponent<Animation> ().CrossFade ("Move_Walk225");
					pickPassangers [6].GetComponent<Rigidbody> ().isKinematic = false;
					pickPassangers [6].GetComponent<PathFinding> ().enabled = true;
					pickPoint.transform.position = pickPointPositions [3].transform.position;
					pickPassangers [3].SetActive (true);
					pickPassangers [3].GetComponent<Animation> ().CrossFade ("Idle_Combat_Base");
					pickPassangers [3].GetComponent<Rigidbody> ().isKinematic = true;
				}
				if (pickPassangersCounter == 2) {
					Debug.Log ("pickPassangersCounter " + pickPassangersCounter);				
					pickPassangers [3].GetComponent<Animation> ().CrossFade ("Move_Walk225");
					pickPassangers [3].GetComponent<Rigidbody> ().isKinematic = false;
					pickPassangers [3].GetComponent<PathFinding> ().enabled = true;
					pickPoint.transform.position = pickPointPositions [5].transform.position;
					pickPassangers [5].SetActive (true);
					pickPassangers [5].GetComponent<Animation> ().CrossFade ("Idle_Combat_Base");
					pickPassangers [5].GetComponent<Rigidbody> ().isKinematic = true;
				}
				if (pickPassangersCounter == 3) {
					Debug.Log ("pickPassangersCounter " + pickPassangersCounter);				
					pickPassangers [5].GetComponent<Animation> ().CrossFade ("Move_Walk225");
					pickPassangers [5].GetComponent<Rigidbody> ().isKinematic = false;
					pickPassangers [5].GetComponent<PathFinding> ().enabled = true;
					dropPoint.gameObject.SetActive (true);
					pickPoint.gameObject.SetActive (false);
					dropPoint.transform.position = dropPointPositions [6].transform.position;
				}
			}
// Level 8
			if (PlayerPrefs.GetInt ("LevelID") == 8) {
				// Level 8 chains slots 7, 6 and 0, and opens the drop marker at
				// dropPointPositions[7].
				if (pickPassangersCounter == 1) {
					Debug.Log ("pickPassangersCounter " + pickPassangersCounter);				
					pickPassangers [7].GetComponent<Animation> ().CrossFade ("Move_Walk225");
					pickPassangers [7].GetComponent<Rigidbody> ().isKinematic = false;
					pickPassangers [7].GetComponent<PathFinding> ().enabled = true;
					pickPoint.transform.position = pickPointPositions [6].transform.position;
					pickPassangers [6].SetActive (true);
					pickPassangers [6].GetComponent<Animation> ().CrossFade ("Idle_Combat_Base");
					pickPassangers [6].GetComponent<Rigidbody> ().isKinematic = true;
				}
				if (pickPassangersCounter == 2) {
					Debug.Log ("pickPassangersCounter " + pickPassangersCounter);				
					pickPassangers [6].GetComponent<Animation> ().CrossFade ("Move_Walk225");
					pickPassangers [6].GetComponent<Rigidbody> ().isKinematic = false;
					pickPassangers [6].GetComponent<PathFinding> ().enabled = true;
					pickPoint.transform.position = pickPointPositions [0].transform.position;
					pickPassangers [0].SetActive (true);
					pickPassangers [0].GetComponent<Animation> ().CrossFade ("Idle_Combat_Base");
					pickPassangers [0].GetComponent<Rigidbody> ().isKinematic = true;
				}
				if (pickPassangersCounter == 3) {
					Debug.Log ("pickPassangersCounter " + pickPassangersCounter);				
					pickPassangers [0].GetComponent<Animation> ().CrossFade ("Move_Walk225");
					pickPassangers [0].GetComponent<Rigidbody> ().isKinematic = false;
					pickPassangers [0].GetComponent<PathFinding> ().enabled = true;
					dropPoint.gameObject.SetActive (true);
					pickPoint.gameObject.SetActive (false);
					dropPoint.transform.position = dropPointPositions [7].transform.position;
				}
			}
// Level 9
			if (PlayerPrefs.GetInt ("LevelID") == 9) {
				// Level 9 chains slots 8, 2 and 1, and opens the drop marker at
				// dropPointPositions[8].
				if (pickPassangersCounter == 1) {
					Debug.Log ("pickPassangersCounter " + pickPassangersCounter);				
					pickPassangers [8].GetComponent<Animation> ().CrossFade ("Move_Walk225");
					pickPassangers [8].GetComponent<Rigidbody> ().isKinematic = false;
					pickPassangers [8].GetComponent<PathFinding> ().enabled = true;
					pickPoint.transform.position = pickPointPositions [2].transform.position;
					pickPassangers [2].SetActive (true);
					pickPassangers [2].GetComponent<Animation> ().CrossFade ("Idle_Combat_Base");
					pickPassangers [2].GetComponent<Rigidbody> ().isKinematic = true;
				}
				if (pickPassangersCounter == 2) {
					Debug.Log ("pickPassangersCounter " + pickPassangersCounter);				
					pickPassangers [2].GetComponent<Animation> ().CrossFade ("Move_Walk225");
					pickPassangers [2].GetComponent<Rigidbody> ().isKinematic = false;
					pickPassangers [2].GetComponent<PathFinding> ().enabled = true;
					pickPoint.transform.position = pickPointPositions [1].transform.position;
					pickPassangers [1].SetActive (true);
					pickPassangers [1].GetComponent<Animation> ().CrossFade ("Idle_Combat_Base");
					pickPassangers [1].GetComponent<Rigidbody> ().isKinematic = true;
				}
				if (pickPassangersCounter == 3) {
					Debug.Log ("pickPassangersCounter " + pickPassangersCounter);				
					pickPassangers [1].GetComponent<Animation> ().CrossFade ("Move_Walk225");
					pickPassangers [1].GetComponent<Rigidbody> ().isKinematic = false;
					pickPassangers [1].GetComponent<PathFinding> ().enabled = true;
					dropPoint.gameObject.SetActive (true);
					pickPoint.gameObject.SetActive (false);
					dropPoint.transform.position = dropPointPositions [8].transform.position;
				}
			}
// Level 10
			if (PlayerPrefs.GetInt ("LevelID") == 10) {
				// Level 10 chains slots 9, 7 and 6, and opens the drop marker at
				// dropPointPositions[9].
				if (pickPassangersCounter == 1) {
					Debug.Log ("pickPassangersCounter " + pickPassangersCounter);				
					pickPassangers [9].GetComponent<Animation> ().CrossFade ("Move_Walk225");
					pickPassangers [9].GetComponent<Rigidbody> ().isKinematic = false;
					pickPassangers [9].GetComponent<PathFinding> ().enabled = true;
					pickPoint.transform.position = pickPointPositions [7].transform.position;
					pickPassangers [7].SetActive (true);
					pickPassangers [7].GetComponent<Animation> ().CrossFade ("Idle_Combat_Base");
					pickPassangers [7].GetComponent<Rigidbody> ().isKinematic = true;
				}
				if (pickPassangersCounter == 2) {
					Debug.Log ("pickPassangersCounter " + pickPassangersCounter);				
					pickPassangers [7].GetComponent<Animation> ().CrossFade ("Move_Walk225");
					pickPassangers [7].GetComponent<Rigidbody> ().isKinematic = false;
					pickPassangers [7].GetComponent<PathFinding> ().enabled = true;
					pickPoint.transform.position = pickPointPositions [6].transform.position;
					pickPassangers [6].SetActive (true);
					pickPassangers [6].GetComponent<Animation> ().CrossFade ("Idle_Combat_Base");
					pickPassangers [6].GetComponent<Rigidbody> ().isKinematic = true;
				}
				if (pickPassangersCounter == 3) {
					Debug.Log ("pickPassangersCounter " + pickPassangersCounter);				
					pickPassangers [6].GetComponent<Animation> ().CrossFade ("Move_Walk225");
					pickPassangers [6].GetComponent<Rigidbody> ().isKinematic = false;
					pickPassangers [6].GetComponent<PathFinding> ().enabled = true;
					dropPoint.gameObject.SetActive (true);
					pickPoint.gameObject.SetActive (false);
					dropPoint.transform.position = dropPointPositions [9].transform.position;
				}
			}	
		}
	// Droping functionality
		if (collider.gameObject.tag == "DropPoint")
		{
			// Each drop-marker entry freezes the limo and swaps cameras like a pickup; the level
			// branch then shows a passenger walking away from the limo.
			Debug.Log ("Inside Drop Trigger");
			pickDropCamera.SetActive (true);
			// Counts drop-offs within the level; the branch for the count shown decides whether
			// the marker moves on or is hidden.
			dropPassangersCounter++;
			GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Camera> ().enabled = false;
			// Unlike pickups, every drop branch below starts StartLimo itself, since no passenger
			// boards to do it.
			StartCoroutine ("StopLimo");
// For Level 1
			if (PlayerPrefs.GetInt("LevelID") == 1 && dropPassangersCounter == 1)
			{
				Debug.Log ("dropPassangersCounter " + dropPassangersCounter);				
			    // The drop passenger is activated and then placed at the limo's current position,
			    // so it appears to step out of the car wherever the marker was reached.
			    dropPassangers[0].SetActive(true);
				// Level 1 has a single drop-off, so hiding the drop marker here, with the pick
				// marker already hidden, meets the completion test in Update.
				dropPassangers [0].transform.position = Limo.transform.position;
				dropPassangers[0].GetComponent<PathFinding>().enabled =true;
				dropPassangers[0].GetComponent<Animation>().CrossFade("Move_Walk225");
				dropPoint.gameObject.SetActive (false);
				StartCoroutine ("StartLimo");
			}
// For Level 2
			if (PlayerPrefs.GetInt ("LevelID") == 2 && dropPassangersCounter == 1)
			{
				Debug.Log ("dropPassangersCounter " + dropPassangersCounter);				
				// Level 2 also ends after one drop-off, using drop passenger slot 1.
				dropPassangers[1].SetActive(true);
				dropPassangers [1].transform.position = Limo.transform.position;
				dropPassangers[1].GetComponent<PathFinding>().enabled =true;
				dropPassangers[1].GetComponent<Animation>().CrossFade("Move_Walk225");
				dropPoint.gameObject.SetActive (false);
				StartCoroutine ("StartLimo");
			}
// For Level 3
			if (PlayerPrefs.GetInt ("LevelID") == 3)
			{
			// Level 3 has two drop-offs: the first moves the marker to dropPointPositions[1] and
			// keeps it active, the second hides it.
			if (dropPassangersCounter == 1)
			{
				Debug.Log ("dropPassangersCounter " + dropPassangersCounter);				
				dropPassangers[2].SetActive(true);
				dropPassangers [2].transform.position = Limo.transform.position;
				dropPassangers[2].GetComponent<PathFinding>().enabled =true;
				dropPassangers[2].GetComponent<Animation>().CrossFade("Move_Walk225");
				dropPoint.transform.position = dropPointPositions [1].transform.position;
				StartCoroutine ("StartLimo");
				// Removes the first drop passenger 12 seconds after it sets off.
				Destroy (dropPassangers [2], 12);
			}
			// The second drop-off reuses drop passenger slot 1 and closes the level by hiding the
			// marker.
			if (dropPassangersCounter == 2)
			{
				Debug.Log ("dropPassangersCounter " + dropPassangersCounter);				
				dropPassangers[1].SetActive(true);
				dropPassangers [1].transform.position = Limo.transform.position;
				dropPassangers[1].GetComponent<PathFinding>().enabled =true;
				dropPassangers[1].GetComponent<Animation>().CrossFade("Move_Walk225");
				dropPoint.gameObject.SetActive (false);
				StartCoroutine ("StartLimo");
			 }
		}
// For Level 4
			if (PlayerPrefs.GetInt ("LevelID") == 4 && dropPassangersCounter == 1)
			{
				// Level 4 ends after one drop-off, with drop passenger slot 3.
				Debug.Log ("dropPassangersCounter " + dropPassangersCounter);				
				dropPassangers[3].SetActive(true);
				dropPassangers [3].transform.position = Limo.transform.position;
				dropPassangers[3].GetComponent<PathFinding>().enabled =true;
				dropPassangers[3].GetComponent<Animation>().CrossFade("Move_Walk225");
				dropPoint.gameObject.SetActive (false);
				StartCoroutine ("StartLimo");
			}
// For Level 5
			if (PlayerPrefs.GetInt ("LevelID") == 5)
			{
				// Level 5 has two drop-offs: slot 4 first, with the marker moved to
				// dropPointPositions[0], then slot 0, which hides the marker.
				if (dropPassangersCounter == 1)
				{
					Debug.Log ("dropPassangersCounter " + dropPassangersCounter);				
					dropPassangers[4].SetActive(true);
					dropPassangers [4].transform.position = Limo.transform.position;
					dropPassangers[4].GetComponent<PathFinding>().enabled =true;
					dropPassangers[4].GetComponent<Animation>().CrossFade("Move_Walk225");
					dropPoint.transform.position = dropPointPositions [0].transform.position;
					StartCoroutine ("StartLimo");
					Destroy (dropPassangers [4], 12);
				}
				if (dropPassangersCounter == 2)
				{
					Debug.Log ("dropPassangersCounter " + dropPassangersCounter);				
					dropPassangers[0].SetActive(true);
					dropPassangers [0].transform.position = Limo.transform.position;
					dropPassangers[0].GetComponent<PathFinding>().enabled =true;
					dropPassangers[0].GetComponent<Animation>().CrossFade("Move_Walk225");
					dropPoint.gameObject.SetActive (false);
					StartCoroutine ("StartLimo");
				}
			}
// For Level 6
			if (PlayerPrefs.GetInt ("LevelID") == 6 && dropPassangersCounter == 1)
			{
				// Level 6 picks up three passengers but ends after one drop-off, with drop
				// passenger slot 5.
				Debug.Log ("dropPassangersCounter " + dropPassangersCounter);				
				dropPassangers[5].SetActive(true);
				dropPassangers [5].transform.position = Limo.transform.position;
				dropPassangers[5].GetComponent<PathFinding>().enabled =true;
				dropPassangers[5].GetComponent<Animation>().CrossFade("Move_Walk225");
				dropPoint.gameObject.SetActive (false);
				StartCoroutine ("StartLimo");
			}
// Level 7
			if (PlayerPrefs.GetInt ("LevelID") == 7)
			{
			// Level 7 has two drop-offs: slot 6 with the marker moved to dropPointPositions[3],
			// then slot 3.
			if (dropPassangersCounter == 1)
			{
				Debug.Log ("dropPassangersCounter " + dropPassangersCounter);				
				dropPassangers[6].SetActive(true);
				dropPassangers [6].transform.position = Limo.transform.position;
				dropPassangers[6].GetComponent<PathFinding>().enabled =true;
				dropPassangers[6].GetComponent<Animation>().CrossFade("Move_Walk225");
				dropPoint.transform.position = dropPointPositions [3].transform.position;
				StartCoroutine ("StartLimo");
				Destroy (dropPassangers [6], 12);
			}
			if (dropPassangersCounter == 2)
			{
				Debug.Log ("dropPassangersCounter " + dropPassangersCounter);				
				dropPassangers[3].SetActive(true);
				dropPassangers [3].transform.position = Limo.transform.position;
				dropPassangers[3].GetComponent<PathFinding>().enabled =true;
				dropPassangers[3].GetComponent<Animation>().CrossFade("Move_Walk225");
				dropPoint.gameObject.SetActive (false);
				StartCoroutine ("StartLimo");
			}
		}
// Level 8
			if (PlayerPrefs.GetInt ("LevelID") == 8)
			{
			// Level 8 has three drop-offs; the marker moves to dropPointPositions[6], then to
			// dropPointPositions[0], and is hidden on the third.
			if (dropPassangersCounter == 1)
			{
				Debug.Log ("dropPassangersCounter " + dropPassangersCounter);				
				dropPassangers[7].SetActive(true);
				dropPassangers [7].transform.position = Limo.transform.position;
				dropPassangers[7].GetComponent<PathFinding>().enabled =true;
				dropPassangers[7].GetComponent<Animation>().CrossFade("Move_Walk225");
				dropPoint.transform.position = dropPointPositions [6].transform.position;
				StartCoroutine ("StartLimo");
				Destroy (dropPassangers [7], 12);
			 }
				if (dropPassangersCounter == 2)
				{
					Debug.Log ("dropPassangersCounter " + dropPassangersCounter);				
					dropPassangers[6].SetActive(true);
					dropPassangers [6].transform.position = Limo.transform.position;
					dropPassangers[6].GetComponent<PathFinding>().enabled =true;
					dropPassangers[6].GetComponent<Animation>().CrossFade("Move_Walk225");
					dropPoint.transform.position = dropPointPositions [0].transform.position;
					StartCoroutine ("StartLimo");
					Destroy (dropPassangers [6], 12);
				}
				// The third drop-off of level 8 shows slot 0 and closes the level.
				if (dropPassangersCounter == 3)
				{
					Debug.Log ("dropPassangersCounter " + dropPassangersCounter);				
					dropPassangers[0].SetActive(true);
					dropPassangers [0].transform.position = Limo.transform.position;
					dropPassangers[0].GetComponent<PathFinding>().enabled =true;
					dropPassangers[0].GetComponent<Animation>().CrossFade("Move_Walk225");
					dropPoint.gameObject.SetActive (false);
					StartCoroutine ("StartLimo");
				}
			}
// Level 9
			if (PlayerPrefs.GetInt ("LevelID") == 9)
			{
				// Level 9 drops slot 8, moving the marker to dropPointPositions[2], then slot 2,
				// moving it to dropPointPositions[1], then slot 1, which hides the marker.
				if (dropPassangersCounter == 1)
				{
					Debug.Log ("dropPassangersCounter " + dropPassangersCounter);				
					dropPassangers[8].SetActive(true);
					dropPassangers [8].transform.position = Limo.transform.position;
					dropPassangers[8].GetComponent<PathFinding>().enabled =true;
					dropPassangers[8].GetComponent<Animation>().CrossFade("Move_Walk225");
					dropPoint.transform.position = dropPointPositions [2].transform.position;
					StartCoroutine ("StartLimo");
					Destroy (dropPassangers [8], 12);
				}
				if (dropPassangersCounter == 2)
				{
					Debug.Log ("dropPassangersCounter " + dropPassangersCounter);				
					dropPassangers[2].SetActive(true);
					dropPassangers [2].transform.position = Limo.transform.position;
					dropPassangers[2].GetComponent<PathFinding>().enabled =true;
					dropPassangers[2].GetComponent<Animation>().CrossFade("Move_Walk225");
					dropPoint.transform.position = dropPointPositions [1].transform.position;
					StartCoroutine ("StartLimo");
					Destroy (dropPassangers [2], 12);
				}
				if (dropPassangersCounter == 3)
				{
					Debug.Log ("dropPassangersCounter " + dropPassangersCounter);				
					dropPassangers[1].SetActive(true);
					dropPassangers [1].transform.position = Limo.transform.position;
					dropPassangers[1].GetComponent<PathFinding>().enabled =true;
					dropPassangers[1].GetComponent<Animation>().CrossFade("Move_Walk225");
					dropPoint.gameObject.SetActive (false);
					StartCoroutine ("StartLimo");
				}
			}
// Level 10
			if (PlayerPrefs.GetInt ("LevelID") == 10)
			{
				// Level 10 drops slot 9, then slot 6, then slot 7; the first two are destroyed
				// after 12 seconds and the third hides the marker.
				if (dropPassangersCounter == 1)
				{
					Debug.Log ("dropPassangersCounter " + dropPassangersCounter);				
					dropPassangers[9].SetActive(true);
					dropPassangers [9].transform.position = Limo.transform.position;
					dropPassangers[9].GetComponent<PathFinding>().enabled =true;
					dropPassangers[9].GetComponent<Animation>().CrossFade("Move_Walk225");
					
					// Moves the marker to dropPointPositions[6] for the second drop-off; the next
					// one moves it to dropPointPositions[7].
					dropPoint.transform.position = dropPointPositions [6].transform.position;
					StartCoroutine ("StartLimo");
					Destroy (dropPassangers [9], 12);
				}
				if (dropPassangersCounter == 2)
				{
					Debug.Log ("dropPassangersCounter " + dropPassangersCounter);				
					dropPassangers[6].SetActive(true);
					dropPassangers [6].transform.position = Limo.transform.position;
					dropPassangers[6].GetComponent<PathFinding>().enabled =true;
					dropPassangers[6].GetComponent<Animation>().CrossFade("Move_Walk225");
					dropPoint.transform.position = dropPointPositions [7].transform.position;
					StartCoroutine ("StartLimo");
					Destroy (dropPassangers [6], 12);
				}
				if (dropPassangersCounter == 3)
				{
					Debug.Log ("dropPassangersCounter " + dropPassangersCounter);				
					dropPassangers[7].SetActive(true);
					dropPassangers [7].transform.position = Limo.transform.position;
					dropPassangers[7].GetComponent<PathFinding>().enabled =true;
					dropPassangers[7].GetComponent<Animation>().CrossFade("Move_Walk225");
					dropPoint.gameObject.SetActive (false);
					StartCoroutine ("StartLimo");
				}
			}
		}
	}
	/// <summary>
	/// Runs on every physics step while another collider stays inside this trigger, and logs each
	/// time.
	/// </summary>
	void OnTriggerStay (Collider collider)
	{
		Debug.Log ("I am in ObjectiveScript TriggerStay");
		if (collider.tag == "PickPoint") {
			// Re-freezes the limo on every step it stays on the pick marker, so it stays parked
			// until the marker is moved away or hidden.
			GameObject.Find("LimoCarRCC").GetComponentInParent<Rigidbody> ().isKinematic = true;
		}
	}
	/// <summary>
	/// Waits 5 seconds, then records a completed level and loads the game-over scene.
	/// </summary>
	IEnumerator LevelComplete ()
	{
		yield return new WaitForSeconds (5f);
		// The "GameOver" key tells the loaded scene which outcome occurred; GameFail writes
		// "GameFail" to the same key.
		PlayerPrefs.SetString ("GameOver", "LevelComplete");
		Application.LoadLevel ("GameOverScene");
	}
	/// <summary>
	/// Waits 1 second, then records a failed level and loads the same game-over scene.
	/// </summary>
	IEnumerator GameFail ()
	{
		yield return new WaitForSeconds (1f);
		PlayerPrefs.SetString ("GameOver", "GameFail");
		Application.LoadLevel ("GameOverScene");
	}
	/// <summary>
	/// Polls the end conditions every frame instead of acting at the moment a life is lost or a
	/// marker is hidden.
	/// </summary>
	void Update () {
		// Failure occurs once every heart is hidden; with an empty heartLife array the counter and
		// length are both 0, so the equality holds from the first frame.
		if (lifeCounter == heartLife.Length)
		{
			StartCoroutine ("GameFail");
		}
		
		
		// Completion is read only from marker state: both markers are inactive only after the last
		// drop-off of a level has hidden the drop marker, since the pick marker is hidden earlier.
		if (!pickPoint.gameObject.activeSelf && !dropPoint.gameObject.activeSelf) {
			StartCoroutine ("LevelComplete");
			Debug.Log ("Level is completed");
		}


	}
}
