/*
 * Reads the saved IsFirst value in Awake and loads scene build index 15 whenever it is nonzero.
 */
using UnityEngine;

public class IsFirstTime : MonoBehaviour {

	private int get_value;
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	void Awake ()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so with no saved value the current scene
		// stays.
		get_value = PlayerPrefs.GetInt ("IsFirst");

		Debug.Log ("Get_Value" + get_value);

		if (get_value != 0) {
			Application.LoadLevel (15);
		}
	}
}
