using UnityEngine;
using Xunit;
using static Scenes;

// The tests share the stand-in's one scene.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Starts each test on a new game's level, built and joined as the example joins it.</summary>
public abstract class LevelTest
{
	protected LevelTest ()
	{
		Button_Press.isNext = Button_Press.isPrev = Button_Press.isJump = Button_Press.isFire = 0;
		Mario_move.isdamage = Mario_move.isCharLong = false;
		MarioHealth.PlayerDead = 0;
		CoinEarnScript.Coin_Earned = 0;
		Application.loadedLevel = -1;
		MainScreen ();
		Frames (1);
		Level ();
		Frames (1);
	}

	protected static AudioClip Played => GameObject.Find ("Sound").GetComponent<AudioSource> ().played;

	protected static AudioClip Sound (int no) => GameObject.Find ("Sound").GetComponent<SoundScript> ().Sounds [no];
}
