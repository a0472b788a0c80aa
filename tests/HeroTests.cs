/*
 * Checks the hero's behaviour on a new game's level that LevelTest builds. The tests press the
 * on-screen buttons, deliver touches and hits through Scenes, and run frames of 0.02 s. They then
 * check positions, velocities, static flags in Mario_move and MarioHealth, the form shown, and
 * which clip the Sound object played last. Covered: walking, jumping and firing, lost control,
 * camera following, growing and shrinking, fireball kills, and the reload after death.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class HeroTests : LevelTest
{
	static float X => smallHero.transform.position.x;

	static Rigidbody2D Body => smallHero.GetComponent<Rigidbody2D> ();

	[Fact]
	public void ButtonsWalkJumpAndFire ()
	{
		buttons.next_action (1);
		Frames (10);
		buttons.next_up (0);
		// 10 frames × speed 3 × 0.02 s = 0.6.
		Assert.Equal (0.6f, X, 3);
		Frames (5);
		// After release, Mario_move sets the x velocity to 0, so x holds.
		Assert.Equal (0.6f, X, 3);
		buttons.prev_action (1);
		Frames (5);
		buttons.prev_up (0);
		// 5 frames at -3 × 0.02 take 0.3 off the 0.6.
		Assert.Equal (0.3f, X, 3);
		buttons.jump_action (1);
		Frames (2);
		Assert.Equal (6, Body.velocity.y, 3);
		buttons.Bullet_Fire (1);
		Frames (1);
		GameObject ball = GameObject.Find ("FireBall(Clone)");
		// Walking left set facing to -1, so the fireball spawned at x - 1 and flew left.
		Assert.True (ball.transform.position.x < X - 0.5f);
		Touch (ball, smallHero);
		Frames (2);
		Assert.False (GameObject.Find ("FireBall(Clone)"));
	}

	[Fact]
	public void NoControlWhileDamagedOrDead ()
	{
		Mario_move.isdamage = true;
		buttons.next_action (1);
		buttons.jump_action (1);
		Frames (5);
		Mario_move.isdamage = false;
		MarioHealth.PlayerDead = 1;
		Frames (5);
		// Mario_move returns before reading the buttons while isdamage or PlayerDead is set, so no
		// walk or jump was taken.
		Assert.Equal (0, X);
		Assert.Equal (0, Body.velocity.y);
	}

	[Fact]
	public void CameraKeepsAheadOfTheHeroUntilDeath ()
	{
		buttons.next_action (1);
		Frames (10);
		buttons.next_up (0);
		Frames (1);
		// The camera is expected 4.44 ahead of the hero.
		Assert.Equal (X + 4.44f, camera.transform.position.x, 3);
		MarioHealth.PlayerDead = 1;
		smallHero.transform.position = new Vector3 (20, 0, 0);
		Frames (1);
		// Once PlayerDead is 1, the camera is expected to stay at the hero's last x of 0.6, not
		// follow him to 20.
		Assert.Equal (0.6f + 4.44f, camera.transform.position.x, 3);
	}

	[Fact]
	public void FlowerBrickPlantMakesTheHeroBig ()
	{
		GameObject flower = GameObject.Find ("FlowerBrick");
		Hit (flower, smallHero, 1, 0);
		// A side hit (normal 1, 0) releases no plant.
		Assert.False (GameObject.Find ("plant(Clone)"));
		Hit (flower, smallHero, 0, 1);
		Hit (flower, smallHero, 0, 1);
		Assert.Equal (Sound (5), Played);
		Assert.Equal (1, CoinEarnScript.Coin_Earned);
		GameObject plant = GameObject.Find ("plant(Clone)");
		// The plant appears 0.8 above the brick, which stands at (6, 2).
		Assert.Equal (new Vector3 (6, 2.8f, 0), plant.transform.position);
		Frames (10);
		Assert.Equal (-2, plant.GetComponent<Rigidbody2D> ().velocity.x);
		Assert.Equal (0.02f, plant.GetComponent<Rigidbody2D> ().velocity.y, 3);
		smallHero.transform.position = new Vector3 (10, 0, 0);
		Touch (smallHero, plant);
		Frames (1);
		Assert.False (GameObject.Find ("plant(Clone)"));
		Assert.True (Mario_move.isCharLong);
		Assert.False (smallHero.activeSelf);
		Assert.True (bigHero.activeSelf);
		// Mario_move puts the big form where the small one stood.
		Assert.Equal (new Vector3 (10, 0, 0), bigHero.transform.position);
		bigHero.transform.position = new Vector3 (12, 0, 0);
		Frames (1);
		// The camera follows target1 once the big form is shown.
		Assert.Equal (12 + 4.44f, camera.transform.position.x, 3);
		GameObject brick = GameObject.Find ("NewBrick");
		Hit (brick, bigHero, 0, 1);
		Frames (1);
		Assert.Equal (Sound (10), Played);
		Assert.Equal (0, brick.GetComponent<SpriteRenderer> ().color.a);
		Assert.False (brick.GetComponent<BoxCollider2D> ().enabled);
		Assert.True (brick.transform.GetChild (3).position.y > 2);
		Assert.True (brick.transform.GetChild (0).position.x < 10);
	}

	[Fact]
	public void EnemiesHurtTheHeroAndABatMakesHimSmall ()
	{
		Touch (enemy, smallHero);
		Assert.True (Mario_move.isdamage);
		Assert.Equal (Sound (3), Played);
		Assert.Equal (2, MarioHealth.healthPoint);
		Assert.Equal (0, Body.gravityScale);
		Touch (enemy, smallHero, true);
		Assert.False (Mario_move.isdamage);
		Assert.Equal (3, Body.gravityScale);
		Mario_move.isCharLong = true;
		smallHero.SetActive (false);
		bigHero.SetActive (true);
		bigHero.transform.position = new Vector3 (5, 1, 0);
		Touch (bat, bigHero);
		Assert.False (Mario_move.isCharLong);
		Assert.True (smallHero.activeSelf);
		Assert.False (bigHero.activeSelf);
		Assert.Equal (new Vector3 (5, 1, 0), smallHero.transform.position);
		Assert.Equal (1, MarioHealth.healthPoint);
		Touch (bat, smallHero, true);
		Assert.False (Mario_move.isdamage);
	}

	[Fact]
	public void ThreeFireballsRemoveABlackEnemyAndABat ()
	{
		// Assert.True(target) uses Object's bool conversion, which is false once the object is
		// destroyed.
		foreach (GameObject target in new[] { enemy, bat }) {
			for (int i = 0; i < 3; i++) {
				Assert.True (target);
				buttons.Bullet_Fire (1);
				Frames (1);
				Touch (GameObject.Find ("FireBall(Clone)"), target);
				Frames (1);
			}
			Assert.False (target);
		}
	}

	[Theory]
	[InlineData (3, 8)]
	[InlineData (1, 15)]
	public void DeathReloadsTheLevelOrEndsTheGame (int lives, int loaded)
	{
		MarioHealth.lifePoints = lives;
		MarioHealth.healthPoint = 1;
		LevelScreen.Which_world = 1;
		LevelScreen.Which_Level = 2;
		Hit (pit, smallHero, 0, -1);
		Assert.Equal (Sound (7), Played);
		Assert.Equal (1, MarioHealth.PlayerDead);
		Assert.Equal ("  x " + (lives - 1), GameObject.Find ("Text").GetComponent<Text> ().text);
		Assert.Equal ("Char_Die", smallHero.GetComponent<Animator> ().state);
		// 149 frames are 2.98 s, so no level has loaded yet; the 150th frame reaches 3 s.
		Frames (149);
		Assert.Equal (-1, Application.loadedLevel);
		Frames (1);
		Assert.Equal (loaded, Application.loadedLevel);
		Assert.Equal (0, MarioHealth.PlayerDead);
		Assert.Equal (0, SoundScript.turn);
		// Health is expected back at 3 unless the last life was lost.
		Assert.Equal (lives == 1 ? 1 : 3, MarioHealth.healthPoint);
	}
}
