/*
 * Counts down from 3:00, one displayed second per Time_Change call, scheduled 2 seconds apart. The
 * Allow flag keeps Update from queuing more than one pending call. At 0:00 Update shows the black
 * screen and level-failed images by scaling them up, and stops scheduling ticks.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ClockHand : MonoBehaviour {

	private int min = 3;
	private int sec;
	private bool Allow = true;

	private Text Min_LBL, Sec_LBL;

	// Use this for initialization
	void Start () 
	{
		Min_LBL = GameObject.Find ("Time_LBL_Min").GetComponent<Text> ();
		Sec_LBL = GameObject.Find ("Time_LBL_Sec").GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void  Update () 
	{
		if (sec == 0 && min == 0) {
			GameObject.Find ("BlackScreen").GetComponent<Image> ().transform.localScale = new Vector2 (2 , 1);
			GameObject.Find ("LevelFailed").GetComponent<Image> ().transform.localScale = new Vector2 (1, 1);
			return;
		}


		if (Allow == true) 
		{

			Allow = false;

			Invoke ("Time_Change", 2f);
		}
	}

	void Time_Change()
	{
		Allow = true;

		GameObject.Find ("Clock_Hand").transform.Rotate (0f , 0f ,-1f);

		if (sec == 0 && min == 0) 
		{
			return;
		}

		// The minute is borrowed when seconds hit 0: from 3:00 min becomes 2 and sec goes 60 then
		// 59, giving "2" and "59".
		if (sec == 0)
			min = min - 1;

		if (sec == 0) {
			sec = 60;
		}

		sec--;


		Min_LBL.text = "" + min;



		// Single-digit seconds get a leading zero, so a sec of 4 shows "04".
		if (sec > 9)
			Sec_LBL.text = "" + sec;
		else
			Sec_LBL.text = ""+0+sec;

	}

}
