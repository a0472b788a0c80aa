using UnityEngine;
using UnityEngine.SceneManagement;

public class FireBall : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
				
	}

	// Update is called once per frame
	void Update () 
	{
		// Turns one degree clockwise per frame, so the spin rate follows the frame rate.
		gameObject.transform.Rotate (0f, 0f, -1f);
	}

	// A thrown copy hurts whatever it touches, and is used up.
	void OnTriggerEnter2D(Collider2D other)
	{
		other.SendMessage ("ApplyDamage", 1f, SendMessageOptions.DontRequireReceiver);

		Destroy (gameObject);
	}
}
