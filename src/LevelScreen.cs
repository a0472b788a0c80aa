/*
 * Drives a world-and-level selection menu. Start loads per-level and per-world unlock flags from
 * PlayerPrefs and resets to world 0. Update reads those flags and the current world every frame to
 * move lock overlays into or out of view. Menu_Action steps between worlds, World_Open shows the
 * sub-level popup for an unlocked world, and Open_Level turns world and slot into a scene index
 * while storing the slot in the static Which_Level.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelScreen : MonoBehaviour {

	public Sprite[] World;
	public Sprite[] World_OpenSprite;
	/// <summary>
	/// Static so other scenes can read the chosen level and world after a scene load; the menu
	/// buttons keep Which_world between 0 and 2.
	/// </summary>
	public static int  Which_Level,Which_world,World_Lock,World_Lock1,World_Lock2 ;
	public static int[] Level_Lock;
	public static int Level1_Lock,Level2_Lock,Level3_Lock,Level4_Lock,Level5_Lock,Level6_Lock,Level7_Lock,Level8_Lock,Level9_Lock;
	/// <summary>
	/// Cached unlock flags; PlayerPrefs.GetInt returns 0 for a missing key, so each slot reads as
	/// locked until a value is stored.
	/// </summary>
	int level1_free,level2_free,level3_free,level4_free,level5_free,level6_free,level7_free,level8_free,level9_free,World1_free,World2_free;
	AudioSource source;
	void Start () {


		MarioHealth.PlayerDead=0;

		level1_free = PlayerPrefs.GetInt ("Level1Lock");
		level2_free = PlayerPrefs.GetInt ("Level2Lock");
		level3_free = PlayerPrefs.GetInt ("Level3Lock");
		World1_free = PlayerPrefs.GetInt ("World1_free");
		level4_free = PlayerPrefs.GetInt ("Level4Lock");
		level5_free = PlayerPrefs.GetInt ("Level5Lock");
		level6_free = PlayerPrefs.GetInt ("Level6Lock");
		World2_free = PlayerPrefs.GetInt ("World2_free");
		level7_free = PlayerPrefs.GetInt ("Level7Lock");
		level8_free = PlayerPrefs.GetInt ("Level8Lock");
		level9_free = PlayerPrefs.GetInt ("Level9Lock");
		// Allocated here because Update logs element 3 every frame, which would throw if the array
		// were still null.
		Level_Lock = new int[5];
		source = gameObject.GetComponent<AudioSource> ();

	
		// The menu opens on world 0 whatever world was shown before.
		Which_world=0;
		Debug.Log("world;;;;;;"+Which_world);
	
		if(Which_world!=0)
		{
			
			GameObject.Find ("WorldBTn").GetComponent<Image> ().sprite =World[Which_world];
		
		}
	
	}



	void Update () {
		
		// The first matching branch wins. An offset of 15000 moves the world lock far off the
		// canvas, hiding it. World 2 counts as unlocked only when its stored value is 2, while
		// world 1 needs exactly 1 here.
		if(World_Lock==0 && Which_world==0)
		{
			GameObject.Find("Lock").GetComponent<Transform>().localPosition=new Vector2(15000,-31);
		} 
		else if(World1_free==1 && Which_world==1 )
		{
			GameObject.Find("Lock").GetComponent<Transform>().localPosition=new Vector2(15000,-31);
		}
		else if(World2_free==2 && Which_world==2)
		{
			GameObject.Find("Lock").GetComponent<Transform>().localPosition=new Vector2(15000,-31);
		}
		else if(Which_world==0 )
		{
			// Reached only when world 0 is locked, meaning World_Lock is not 0.
			GameObject.Find("Lock").GetComponent<Transform>().localPosition=new Vector2(1500,-31);
		}
		else
		{
			GameObject.Find("Lock").GetComponent<Transform>().localPosition=new Vector2(15,-31);
		}

		Debug.Log ("Level Lock"+Level_Lock[3]);

		// && binds tighter than ||, so each world pairs with its own flag: slot 2 of world w uses
		// the flag of level 3w+1. For example, world 1 checks level4_free; a value of 1 moves the
		// overlay to x 1500, otherwise it sits over the slot.
		if(level1_free==1 && Which_world ==0 || level4_free == 1 && Which_world == 1 || level7_free == 1 && Which_world == 2 )
		{
			GameObject.Find("LevelLock_2").GetComponent<Transform>().localPosition=new Vector2(1500,-31);
		}
		else
		{
			GameObject.Find("LevelLock_2").GetComponent<Transform>().localPosition=new Vector2(152,83);
		}

		// Same pattern for slot 3 with level 3w+2, e.g. level8_free for world 2.
		if(level2_free==1 && Which_world ==0  || level5_free == 1 && Which_world == 1 || level8_free == 1 && Which_world == 2)
		{
			GameObject.Find("LevelLock_3").GetComponent<Transform>().localPosition=new Vector2(1500,-31);
		}
		else
		{
			GameObject.Find("LevelLock_3").GetComponent<Transform>().localPosition=new Vector2(-193,-110);
		}

		if(level3_free==1 && Which_world ==0 || level6_free == 1 && Which_world == 1 || level9_free == 1 && Which_world == 2)
		{
			GameObject.Find("LevelLock_4").GetComponent<Transform>().localPosition=new Vector2(1500,-31);
		}
		else
		{
			GameObject.Find("LevelLock_4").GetComponent<Transform>().localPosition=new Vector2(152,-113);
		}
	}


	/// <summary>
	/// 1 steps to the next world and 2 to the previous; the sound plays before the bounds check, so
	/// a press at the edge still sounds.
	/// </summary>
	public void Menu_Action( int no)
	{
		if(no==1)
		{
			
			source.Play();
			if(Which_world>2)
			{
			
				return;
			}
			Which_world++;


			GameObject.Find("PrevBtn").GetComponent<Transform>().localPosition=new Vector2(-300,-7);
			GameObject.Find("Lizard").GetComponent<RectTransform>().transform.localScale=new Vector2(0,1);
			GameObject.Find("WorldBTn").GetComponent<Image> ().sprite =World[Which_world];
			// At the last world the next button is pushed off-screen and the fire art is scaled
			// up.
			if(Which_world==2)
			{
				GameObject.Find ("NextBTn").GetComponent<Transform> ().localPosition = new Vector2 (10000, 0);
				GameObject.Find("LeftFire").GetComponent<RectTransform>().transform.localScale=new Vector2(1,1);
				GameObject.Find("RightFire").GetComponent<RectTransform>().transform.localScale=new Vector2(1,1);
			}

		}


		else if(no==2)
		{

			source.Play();
			if(Which_world<1)
			{
		
				return;
			}
			Which_world--;

			// Stepping back from any world restores the next button and hides the fire art, which
			// only world 2 shows.
			GameObject.Find("WorldBTn").GetComponent<Image> ().sprite =World[Which_world];
				GameObject.Find("NextBTn").GetComponent<Transform>().localPosition=new Vector2(311,-7);
				GameObject.Find("LeftFire").GetComponent<RectTransform>().transform.localScale=new Vector2(0,1);
				GameObject.Find("RightFire").GetComponent<RectTransform>().transform.localScale=new Vector2(0,1);

			if(Which_world==0)
			{
				GameObject.Find("PrevBtn").GetComponent<Transform>().localPosition=new Vector2(10000,0);
				GameObject.Find("Lizard").GetComponent<RectTransform>().transform.localScale=new Vector2(1,1);
			}


		}
	}

	public void World_Open()
	{
		source.Play ();
		Debug.Log (Which_world);
		// Same unlock rules as Update's world lock, except world 1 accepts any non-zero flag. A
		// locked world plays the sound but opens nothing.
		if(World1_free!=0 && Which_world==1   ||    Which_world==2 && World2_free==2   ||   Which_world==0 && World_Lock ==0 )
		{
			GameObject.Find("WorldBTn").GetComponent<Image>().sprite=World_OpenSprite[Which_world];
			GameObject.Find("SubLevelScreen").GetComponent<Animator>().Play("SubLevel_PopUP_Open");

		}


	}

	public void Close_SubLevel()
	{

		source.Play ();
		GameObject.Find("SubLevelScreen").GetComponent<Animator>().Play("SubLevel_PopUPP_Close");

	}
	public void Back_Home()
	{

		source.Play ();
		Application.LoadLevel (15);
	}


	/// <summary>
	/// The scene index is 3 + 4 × world + (no − 1), so world 1, slot 3 loads scene 9. A slot
	/// outside 1–4 leaves Which_Level unchanged and loads no scene.
	/// </summary>
	public void Open_Level(int no)
	{


		MarioHealth.PlayerDead=0;
		source.Play ();
		if(Which_world==0)
		{



			if (no == 1)			
			{			
				Which_Level=1;
				Application.LoadLevel (3);			
			}			
			else if (no == 2)			
			{
				Which_Level=2;
				Application.LoadLevel (4);			
			}			
			else if (no == 3)			
			{
				Which_Level=3;
				Application.LoadLevel (5);			
			}			
			else if (no == 4)			
			{			
				Which_Level=4;
				Application.LoadLevel (6);			
			}

		}
		if(Which_world==1)
		{
		




			if (no == 1)			
			{			
				Which_Level=1;
				Application.LoadLevel (7);			
			}			
			else if (no == 2)			
			{
				Which_Level=2;
				Application.LoadLevel (8);			
			}			
			else if (no == 3)			
			{
				Which_Level=3;
				Application.LoadLevel (9);			
			}			
			else if (no == 4)			
			{			
				Which_Level=4;
				Application.LoadLevel (10);			
			}

		}
		if(Which_world==2)
		{







			if (no == 1)			
			{			
				Which_Level=1;
				Application.LoadLevel (11);			
			}			
			else if (no == 2)			
			{
				Which_Level=2;
				Application.LoadLevel (12);			
			}			
			else if (no == 3)			
			{
				Which_Level=3;
				Application.LoadLevel (13);			
			}			
			else if (no == 4)			
			{			
				Which_Level=4;
				Application.LoadLevel (14);			
			}

		}


	}
}
