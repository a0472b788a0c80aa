/*
 * In every physics step while PlayerDead is 0, sets the camera's x to the followed target's x plus
 * 4.44 and leaves y and z unchanged.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
	public Transform target;
	public Transform target1;

	Vector3 velocity = Vector3.zero;

	void Start () 
	{
	}
	
	void FixedUpdate () 
	{
		Debug.Log ("mario health" + MarioHealth.PlayerDead);

		if (	(target && MarioHealth.PlayerDead == 0) || (target1 && MarioHealth.PlayerDead == 0)	) 
		{

			// target1 is followed while the shared long-character flag is set, otherwise target.
			// For example, a target at x 10 puts the camera at 14.44.
			if (Mario_move.isCharLong) {
				transform.position = new Vector3 (target1.position.x + 4.44f , transform.position.y, transform.position.z);
			}
			else{
				transform.position = new Vector3 (target.position.x + 4.44f , transform.position.y, transform.position.z);
			}
		}
			
	}
}
