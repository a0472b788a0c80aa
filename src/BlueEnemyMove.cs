/*
 * Bobs the object up and down by 0.1 units, one move every 12 frames, so its speed depends on
 * frame rate.
 */
using UnityEngine;

public class BlueEnemyMove : MonoBehaviour {

	private bool turn;
	private int times = 0;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		// Over 11 frames times climbs from 0 to 11, and the 12th frame passes this test and moves.
		if (times > 10) 
		{
			times = 0;

			// turn starts false, so the first move is down and later moves alternate, keeping the
			// object within a 0.1 band.
			if(turn)
			{
				turn = false;
				gameObject.transform.position = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y + 0.1f, gameObject.transform.position.z);
			}
			else
			{
				turn = true;
				gameObject.transform.position = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y - 0.1f, gameObject.transform.position.z);
			}

		} 
		else 
		{
			times += 1;
		}
	}
}
