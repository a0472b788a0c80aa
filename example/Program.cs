/*
 * Drives the game's scripts through one scripted session and prints what each step left behind. It
 * covers a first launch, then the main screen's button, then paging the level select and opening
 * level 2. It then plays a level: the hero walks, jumps, fires three fireballs at the enemy,
 * collects coins, bumps bricks, grows from a plant, breaks a brick, waits on the clock and falls
 * into a pit. Scenes builds each screen and delivers touches and hits, and Frames advances time in
 * 0.02 s steps.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using static Scenes;

// The start: plays the engine's part for the main screen, the level select and one level, and
// prints what the scripts did.
static class Program
{
	static void Say (string what) => Console.WriteLine ("== " + what);

	static string Label (string name) => GameObject.Find (name).GetComponent<Text> ().text;

	static void Main ()
	{
		Engine.Clear ();
		// IsFirstTime runs its Awake as AddComponent attaches it, so the printed loadedLevel shows
		// what that first script chose.
		new GameObject ("Launch").AddComponent<IsFirstTime> ();
		Say ("launch: loaded level " + Application.loadedLevel);

		MainScreen main = MainScreen ();
		Frames (1);
		main.Button_Pressed (1);
		Say ("new game: lives " + MarioHealth.lifePoints + ", health " + MarioHealth.healthPoint + ", loaded level " + Application.loadedLevel);

		LevelScreen levels = LevelSelect ();
		Frames (1);
		levels.Menu_Action (1);
		Say ("next world: " + GameObject.Find ("WorldBTn").GetComponent<Image> ().sprite.name);
		levels.Menu_Action (2);
		levels.World_Open ();
		Say ("world open: " + GameObject.Find ("SubLevelScreen").GetComponent<Animator> ().state);
		levels.Open_Level (2);
		Say ("level 2: loaded level " + Application.loadedLevel);

		Level ();
		Frames (1);
		// Mario_move sets x velocity to speed 3 on each fixed step while isNext is 1: 50 frames ×
		// 3 × 0.02 moves the hero from x 0 to 3.
		buttons.next_action (1);
		Frames (50);
		buttons.next_up (0);
		Say ("walked right: hero x " + smallHero.transform.position.x + ", camera x " + camera.transform.position.x);
		buttons.jump_action (1);
		Frames (1);
		// AddForce adds 300 × 0.02, so the printed y velocity is 6.
		Say ("jumped: hero velocity y " + smallHero.GetComponent<Rigidbody2D> ().velocity.y);
		smallHero.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 0);
		for (int i = 0; i < 3; i++) {
			buttons.Bullet_Fire (1);
			Frames (2);
			GameObject ball = GameObject.Find ("FireBall(Clone)");
			Say ("fireball at x " + ball.transform.position.x + " hits the enemy");
			// No physics runs here, so each fireball's contact with the enemy has to be delivered
			// by hand.
			Touch (ball, enemy);
			Frames (1);
		}
		// The bool cast is false both when Find returns null and when the object has been
		// destroyed.
		Say ("enemy left: " + (bool)GameObject.Find ("BlackEnemy"));

		Touch (GameObject.Find ("Coin"), smallHero);
		Hit (GameObject.Find ("CoinBrick"), smallHero, 0, 1);
		Frames (1);
		Say ("coins: " + Label ("NoOfCoins"));
		Hit (GameObject.Find ("FlowerBrick"), smallHero, 0, 1);
		Frames (10);
		GameObject plant = GameObject.Find ("plant(Clone)");
		Say ("plant out: x " + plant.transform.position.x + ", velocity x " + plant.GetComponent<Rigidbody2D> ().velocity.x);
		Touch (smallHero, plant);
		Frames (1);
		Say ("grown: big form shown " + bigHero.activeSelf + ", small form shown " + smallHero.activeSelf);
		GameObject brick = GameObject.Find ("NewBrick");
		Hit (brick, bigHero, 0, 1);
		Frames (10);
		Say ("brick broken: alpha " + brick.GetComponent<SpriteRenderer> ().color.a + ", first piece y " + brick.transform.GetChild (0).position.y);

		Frames (100);
		Say ("clock: " + Label ("Time_LBL_Min") + ":" + Label ("Time_LBL_Sec"));

		Hit (pit, bigHero, 0, 1);
		Say ("died: " + Label ("Text"));
		// 150 frames of 0.02 s are the 3 seconds named in the printout.
		Frames (150);
		Say ("after 3 s: health " + MarioHealth.healthPoint + ", loaded level " + Application.loadedLevel);
	}
}
