/*
 * Checks level parts other than the hero on a new game's level built by LevelTest. These are the
 * countdown clock and the failure screen, coins and coin bricks, bumped bricks, self-moving
 * objects and patrols, a stomped enemy, and the music's start. Each test drives the scripts
 * through Scenes' Touch, Hit and Frames. It then reads labels, positions, Animator states and the
 * clip the Sound object played last.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class LevelTests : LevelTest
{
	static string Label (string name) => GameObject.Find (name).GetComponent<Text> ().text;

	static Vector3 At (string name) => GameObject.Find (name).transform.position;

	[Fact]
	public void ClockCountsDownFromThreeMinutesToFailure ()
	{
		// 100 frames of 0.02 s are 2 s of Time.time.
		Frames (100);
		Assert.Equal ("2:59", Label ("Time_LBL_Min") + ":" + Label ("Time_LBL_Sec"));
		Assert.Equal (-1, GameObject.Find ("Clock_Hand").transform.eulerAngles.z);
		Frames (5900);
		Assert.Equal ("2:00", Label ("Time_LBL_Min") + ":" + Label ("Time_LBL_Sec"));
		Frames (100);
		Assert.Equal ("1:59", Label ("Time_LBL_Min") + ":" + Label ("Time_LBL_Sec"));
		Assert.Equal (Vector3.zero, GameObject.Find ("LevelFailed").transform.localScale);
		Frames (12000);
		Assert.Equal ("0:00", Label ("Time_LBL_Min") + ":" + Label ("Time_LBL_Sec"));
		Assert.Equal (new Vector3 (2, 1, 0), GameObject.Find ("BlackScreen").transform.localScale);
		Assert.Equal (new Vector3 (1, 1, 0), GameObject.Find ("LevelFailed").transform.localScale);
		Frames (300);
		Assert.Equal (-180, GameObject.Find ("Clock_Hand").transform.eulerAngles.z);
	}

	[Fact]
	public void TouchedCoinCountsAndGoes ()
	{
		Touch (GameObject.Find ("Coin"), smallHero);
		Frames (1);
		Assert.Equal (Sound (8), Played);
		Assert.Equal ("1", Label ("NoOfCoins"));
		// Find returns null for a removed coin, which converts to false.
		Assert.False (GameObject.Find ("Coin"));
	}

	[Fact]
	public void CoinBrickPaysOnceWhenHitFromBelow ()
	{
		GameObject brick = GameObject.Find ("CoinBrick");
		Hit (brick, smallHero, -1, 0);
		Assert.Equal (0, CoinEarnScript.Coin_Earned);
		Hit (brick, smallHero, 0, 1);
		Hit (brick, smallHero, 0, 1);
		Assert.Equal (Sound (6), Played);
		Assert.Equal ("1", Label ("NoOfCoins"));
		Assert.Equal ("UsedBrick", brick.GetComponent<SpriteRenderer> ().sprite.name);
		// The coin animation is moved to 0.6 above the brick at (4, 2).
		Assert.Equal (new Vector3 (4, 2.6f, 0), At ("Coin_Animation"));
		Assert.Equal ("Coin_Animation_New", GameObject.Find ("Coin_Animation").GetComponent<Animator> ().state);
		Assert.True (GameObject.Find ("Particle System").GetComponent<ParticleSystem> ().isPlaying);
	}

	[Theory]
	[InlineData ("Brick")]
	[InlineData ("NewBrick")]
	public void SmallHeroBumpsABrick (string name)
	{
		GameObject brick = GameObject.Find (name);
		float y = brick.transform.position.y;
		Hit (brick, smallHero, 1, 0);
		Assert.Equal (y, brick.transform.position.y);
		Hit (brick, smallHero, 0, 1);
		Assert.Equal (Sound (2), Played);
		// A bump from below lifts the brick 0.2; ten frames later it is back at its height.
		Assert.Equal (y + 0.2f, brick.transform.position.y, 3);
		Frames (10);
		Assert.Equal (y, brick.transform.position.y, 3);
		Assert.Equal (1, brick.GetComponent<SpriteRenderer> ().color.a);
	}

	[Fact]
	public void ThingsMoveByThemselves ()
	{
		GameObject.Find ("Cloud").transform.position = new Vector3 (-21.995f, 3, 0);
		Frames (1);
		Assert.Equal (new Vector3 (251.2f, 3, 0), At ("Cloud"));
		Assert.Equal (-2, GameObject.Find ("FireBall").transform.eulerAngles.z);
		Vector3 bobber = At ("Bobber");
		float x = enemy.transform.position.x;
		Frames (10);
		Assert.Equal (x + 0.1f, enemy.transform.position.x, 3);
		Assert.Equal (bobber.y - 0.1f, At ("Bobber").y, 3);
		Touch (enemy, GameObject.Find ("Coin"));
		Frames (10);
		Assert.Equal (x, enemy.transform.position.x, 3);
		Frames (2);
		Assert.Equal (bobber.y, At ("Bobber").y, 3);
		// An object added mid-test has its scripts' Awake run on AddComponent, but Start waits for
		// the next frame.
		GameObject ground = Make ("Ground", "GroundTag");
		ground.AddComponent<BoxCollider2D> ();
		Touch (enemy, ground);
		Frames (5);
		Touch (enemy, smallHero);
		Frames (5);
		Assert.Equal (x - 0.12f, enemy.transform.position.x, 3);
	}

	[Theory]
	[InlineData (false)]
	[InlineData (true)]
	public void PatrolsTurnAtStartPlusMaxAmountAndBackAtStart (bool vert)
	{
		BlueEnemy blue = Make ("Blue").AddComponent<BlueEnemy> ();
		YellowEnemyScript yellow = Make ("Yellow").AddComponent<YellowEnemyScript> ();
		blue.vert = yellow.vert = vert;
		blue.step = yellow.step = 0.5f;
		blue.maxAmount = yellow.maxAmount = 1;
		// With step 0.5 and maxAmount 1, a patrol from 0 goes to 0.5 and 1, turns there, goes back
		// through 0.5 to 0, turns again and returns to 0.5.
		foreach (float expected in new[] { 0.5f, 1, 0.5f, 0, 0.5f }) {
			Frames (1);
			foreach (MonoBehaviour patrol in new MonoBehaviour[] { blue, yellow }) {
				Assert.Equal (expected, vert ? patrol.transform.position.y : patrol.transform.position.x);
				// The other axis stays at 0.
				Assert.Equal (0, vert ? patrol.transform.position.x : patrol.transform.position.y);
			}
		}
	}

	[Fact]
	public void StompedEnemyDiesAfterItsAnimation ()
	{
		Hit (enemy, smallHero, 1, 0);
		Frames (20);
		Assert.True (enemy);
		// A normal of (0, -1) is the stomp; the earlier side hit left the enemy alive.
		Hit (enemy, smallHero, 0, -1);
		Assert.Equal ("Enemy_Die_Animation", enemy.GetComponent<Animator> ().state);
		Assert.False (enemy.GetComponent<CircleCollider2D> ().enabled);
		Frames (9);
		Assert.True (enemy);
		// The enemy is gone on the tenth frame after the stomp, 0.2 s later, when the due Destroy
		// runs at the end of that frame.
		Frames (1);
		Assert.False (enemy);
	}

	[Fact]
	public void SoundsPlayAndMusicStartsWhereTurnIsZero ()
	{
		SoundScript.Sound_Call (10);
		Assert.Equal (Sound (10), Played);
		SoundScript.turn = 0;
		Level ();
		Frames (1);
		// With turn at 0, SoundScript starts the music clip and sets turn to 1.
		Assert.Equal ("Music", Played.name);
		Assert.Equal (1, SoundScript.turn);
		Level ();
		Frames (1);
		// turn is still 1, so the new Sound object's AudioSource has played nothing.
		Assert.Null (Played);
	}
}
