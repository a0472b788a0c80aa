/*
 * Resets MarioHealth lives and health to 3 on start; button 1 plays a sound and loads scene 1.
 */
using UnityEngine;

public class MainScreen : MonoBehaviour {

	AudioSource source;
	void Start () {



		source = gameObject.GetComponent<AudioSource> ();

		MarioHealth.lifePoints=3;

		MarioHealth.healthPoint=3;


	}

	public void Button_Pressed(int no)
	{
		if (no == 1) {
			source.Play ();
			Application.LoadLevel (1);
		} else if(no == 2) {
		}
		else if(no == 3) {
		}


	}


	void Update () {
	
	}
}
