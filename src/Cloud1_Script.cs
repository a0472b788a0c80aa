/*
 * Drifts the cloud left 0.01 units each physics step and wraps it back to x 251.2 once it passes x
 * -22, so it loops across the level.
 */
using UnityEngine;

public class Cloud1_Script : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	void FixedUpdate ()
	{
		gameObject.transform.position = new Vector3 (gameObject.transform.position.x - 0.01f, gameObject.transform.position.y, gameObject.transform.position.z);

		if (gameObject.transform.position.x < -22)
		{
			gameObject.transform.position = new Vector3 (251.2f , gameObject.transform.position.y , gameObject.transform.position.z);
		}

	}
}
