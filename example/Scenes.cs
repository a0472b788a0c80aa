/*
 * Plays the host's part for the scripts. It builds each screen from objects named and tagged as
 * the scripts look them up, attaches the real scripts and keeps the level's key objects in static
 * fields for the example and the tests. Each builder first calls Engine.Clear, so only one screen
 * exists at a time. Frames advances time, and Touch and Hit stand in for physics by sending the
 * trigger and collision messages directly to a target's scripts.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part that the engine plays: builds the scene objects that the scripts find by name,
/// attaches the real scripts, runs frames and delivers the touches that physics would.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Set by Level only; after a later Engine.Clear they still point at the removed objects until
	/// Level runs again.
	/// </summary>
	public static GameObject smallHero, bigHero, camera, enemy, bat, pit;
	public static Button_Press buttons;

	/// <summary>Every object gets a RectTransform, so the UI scripts find one where they look.</summary>
	public static GameObject Make (string name, string tag = "Untagged", GameObject parent = null)
	{
		GameObject g = new GameObject (name, typeof (RectTransform)) { tag = tag };
		if (parent != null)
			g.transform.parent = parent.transform;
		return g;
	}

	static Sprite[] Sprites (string name, int count)
	{
		// Gives sprites named after their index, such as World0 to World2 for a count of 3.
		return Enumerable.Range (0, count).Select (i => new Sprite { name = name + i }).ToArray ();
	}

	public static void Frames (int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame ();
	}

	/// <summary>A trigger touch as target sees it: other's collider enters, or leaves.</summary>
	public static void Touch (GameObject target, GameObject other, bool leave = false)
	{
		// DontRequireReceiver lets a touch reach an object that has no handler without logging
		// anything.
		target.SendMessage (leave ? "OnTriggerExit2D" : "OnTriggerEnter2D", other.GetComponent<Collider2D> (), SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>A collision as target sees it, with the contact's normal.</summary>
	public static void Hit (GameObject target, GameObject other, float normalX, float normalY)
	{
		// The tests pass (0, 1) for a hit from below, (0, -1) for one from above and (±1, 0) for a
		// side hit; only the first contact carries the normal.
		target.SendMessage ("OnCollisionEnter2D", new Collision2D (other, new Vector2 (normalX, normalY)), SendMessageOptions.DontRequireReceiver);
	}

	public static MainScreen MainScreen ()
	{
		// Clearing also drops pending Invokes and Destroys, so nothing scheduled on the previous
		// screen fires on this one.
		Engine.Clear ();
		GameObject screen = Make ("MainScreen");
		screen.AddComponent<AudioSource> ();
		return screen.AddComponent<MainScreen> ();
	}

	public static LevelScreen LevelSelect ()
	{
		Engine.Clear ();
		foreach (string name in new[] { "PrevBtn", "NextBTn", "Lizard", "LeftFire", "RightFire", "Lock", "LevelLock_2", "LevelLock_3", "LevelLock_4" })
			Make (name);
		Make ("WorldBTn").AddComponent<Image> ();
		Make ("SubLevelScreen").AddComponent<Animator> ();
		GameObject screen = Make ("LevelScreen");
		screen.AddComponent<AudioSource> ();
		LevelScreen levels = screen.AddComponent<LevelScreen> ();
		levels.World = Sprites ("World", 3);
		levels.World_OpenSprite = Sprites ("World_Open", 3);
		return levels;
	}

	static GameObject Hero (string form, string tag)
	{
		// The hero object is the child of a form object (SmallPlayer or BigPlayer); Mario_move
		// finds BigPlayer and shows its child 0, so each form must keep exactly this layout. Both
		// forms start at x 0.
		GameObject hero = Make ("Character_StandUp_01", tag, Make (form));
		// The enemy test expects this scale of 3 to be restored after a hurt hero's gravity is set
		// to 0.
		hero.AddComponent<Rigidbody2D> ().gravityScale = 3;
		hero.AddComponent<BoxCollider2D> ();
		hero.AddComponent<Animator> ();
		hero.AddComponent<MarioHealth> ();
		hero.AddComponent<Mario_move> ();
		return hero;
	}

	static GameObject Brick (string name, string tag, float x)
	{
		GameObject brick = Make (name, tag);
		brick.transform.position = new Vector3 (x, 2, 0);
		brick.AddComponent<SpriteRenderer> ();
		brick.AddComponent<BoxCollider2D> ();
		return brick;
	}

	/// <summary>One level: the hero's two forms, camera, clock, labels, coins, bricks, enemies and sounds.</summary>
	public static void Level ()
	{
		Engine.Clear ();
		GameObject sound = Make ("Sound");
		sound.AddComponent<AudioSource> ().clip = new AudioClip { name = "Music" };
		// Eleven clips, so that Sound_Call can use indexes 0 to 10; the tests check clips 2, 3 and
		// 5 to 8 and 10.
		sound.AddComponent<SoundScript> ().Sounds = Enumerable.Range (0, 11).Select (i => new AudioClip { name = "Sound" + i }).ToArray ();

		smallHero = Hero ("SmallPlayer", "Player");
		bigHero = Hero ("BigPlayer", "Player1");
		// While hidden, the big form is skipped by Find and by Frame until Mario_move shows it.
		bigHero.SetActive (false);
		buttons = Make ("Buttons").AddComponent<Button_Press> ();

		camera = Make ("Main Camera");
		CameraFollow follow = camera.AddComponent<CameraFollow> ();
		follow.target = smallHero.transform;
		follow.target1 = bigHero.transform;

		foreach (string name in new[] { "Time_LBL_Min", "Time_LBL_Sec", "NoOfCoins", "Text" })
			Make (name).AddComponent<Text> ();
		foreach (string name in new[] { "BlackScreen", "LevelFailed" })
			Make (name).AddComponent<Image> ().transform.localScale = Vector3.zero;
		Make ("Clock_Hand");
		Make ("Clock").AddComponent<ClockHand> ();

		GameObject coin = Make ("Coin");
		coin.AddComponent<CircleCollider2D> ();
		coin.AddComponent<CoinEarnScript> ();
		Make ("Coin_Animation").AddComponent<Animator> ();
		Make ("Particle System").AddComponent<ParticleSystem> ();
		Brick ("CoinBrick", "CoinStoneTag", 4).AddComponent<CoinBrick_Earned> ().texture = new Sprite { name = "UsedBrick" };
		Brick ("FlowerBrick", "CoinFlowerTag", 6).AddComponent<CoinBrick_Earned> ().texture = new Sprite { name = "UsedBrick" };
		GameObject plant = Make ("plant");
		// The plant and the fireball are parked far off at x -50 as templates; the scripts copy
		// them with Instantiate, whose copies are named with "(Clone)".
		plant.transform.position = new Vector3 (-50, 0, 0);
		plant.AddComponent<Rigidbody2D> ().isKinematic = true;
		plant.AddComponent<CircleCollider2D> ();
		Brick ("Brick", "NoBreakBrick", 8).AddComponent<Brick_Damage> ();
		GameObject brick = Brick ("NewBrick", "NewBrickTag", 10);
		for (int i = 0; i < 4; i++)
			Make ("Piece", "Untagged", brick).AddComponent<Rigidbody2D> ().isKinematic = true;
		brick.AddComponent<Brick_Damage> ();

		GameObject fireBall = Make ("FireBall");
		fireBall.transform.position = new Vector3 (-50, 0, 0);
		fireBall.AddComponent<Rigidbody2D> ();
		fireBall.AddComponent<CircleCollider2D> ();
		fireBall.AddComponent<FireBall> ();

		enemy = Make ("BlackEnemy");
		enemy.transform.position = new Vector3 (12, 0, 0);
		enemy.AddComponent<BoxCollider2D> ();
		enemy.AddComponent<CircleCollider2D> ();
		enemy.AddComponent<Animator> ();
		enemy.AddComponent<BlackEnemy> ();
		bat = Make ("Bat");
		bat.AddComponent<CircleCollider2D> ();
		bat.AddComponent<Bat_Script> ();
		Make ("BlueEnemy").AddComponent<BlueEnemy> ();
		// vert makes this patrol move vertically.
		Make ("YellowEnemy").AddComponent<YellowEnemyScript> ().vert = true;
		Make ("Bobber").AddComponent<BlueEnemyMove> ();
		Make ("Cloud").AddComponent<Cloud1_Script> ();
		pit = Make ("Pit");
		pit.AddComponent<PlayerDie> ();
	}
}
