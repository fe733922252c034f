using UnityEngine;

public class Arrow : MonoBehaviour {

	private Transform objectToLookAt;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Points at LifeDome only while a pick or drop point exists; otherwise it keeps its last
		// rotation.
		if(GameObject.FindWithTag("PickPoint") || GameObject.FindWithTag("DropPoint"))
		{
			objectToLookAt = GameObject.Find("LifeDome").transform;
			transform.LookAt(objectToLookAt);
		}
	}
}
