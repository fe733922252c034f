using UnityEngine;

public class PathFinding : MonoBehaviour {

	public Transform target;
	public float speed = 1.5f;                                   // walking pace

	// Update is called once per frame
	void Update () {
		transform.LookAt (target);
		transform.position = Vector3.MoveTowards (transform.position, target.position, speed * Time.deltaTime);
	}
}
