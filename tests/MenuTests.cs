/*
 * Drives the main menu, the launch check and the level-select screen through button handlers and
 * checks what each press changes: saved lives and health, loaded scene numbers, button positions
 * and scales, world sprites and the popup animator state. The shared helpers look objects up by
 * name each time they are called, so they read whatever screen the last helper built. The
 * level-select test depends on its call order, because each Menu_Action moves the world index that
 * the next assertion reads.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scenes;

public class MenuTests : LevelTest
{
	static Vector3 At (string name) => GameObject.Find (name).transform.localPosition;

	static Vector3 Scale (string name) => GameObject.Find (name).transform.localScale;

	/// <summary>
	/// Null when the button has no sprite, so the assertions can compare against null without a
	/// crash.
	/// </summary>
	static string WorldSprite => GameObject.Find ("WorldBTn").GetComponent<Image> ().sprite?.name;

	static string PopUp => GameObject.Find ("SubLevelScreen").GetComponent<Animator> ().state;

	[Fact]
	public void NewGameRestoresLivesAndHealthAndLoadsSceneOne ()
	{
		// Both values start at zero, so reading 3 after one frame shows that the main screen set
		// them.
		MarioHealth.lifePoints = MarioHealth.healthPoint = 0;
		MainScreen main = MainScreen ();
		Frames (1);
		Assert.Equal (3, MarioHealth.lifePoints);
		Assert.Equal (3, MarioHealth.healthPoint);
		main.Button_Pressed (1);
		Assert.True (main.GetComponent<AudioSource> ().isPlaying);
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void LaunchLoadsSceneFifteenOnlyWhenSaved ()
	{
		PlayerPrefs.SetInt ("IsFirst", 0);
		new GameObject ("Launch").AddComponent<IsFirstTime> ();
		// With IsFirst at 0 no scene is requested and the value stays at -1.
		Assert.Equal (-1, Application.loadedLevel);
		PlayerPrefs.SetInt ("IsFirst", 1);
		new GameObject ("Launch").AddComponent<IsFirstTime> ();
		Assert.Equal (15, Application.loadedLevel);
	}

	[Fact]
	public void LevelSelectPagesWorldsOpensAndLoadsLevels ()
	{
		LevelScreen levels = LevelSelect ();
		Frames (1);
		Assert.Equal (new Vector3 (15000, -31, 0), At ("Lock"));
		levels.Menu_Action (1);
		Assert.Equal ("World1", WorldSprite);
		Assert.Equal (new Vector3 (-300, -7, 0), At ("PrevBtn"));
		Assert.Equal (new Vector3 (0, 1, 0), Scale ("Lizard"));
		// Action 1 steps one world forward and action 2 steps one back: World1, World2, then
		// World1 again.
		levels.Menu_Action (1);
		Assert.Equal ("World2", WorldSprite);
		Assert.Equal (new Vector3 (10000, 0, 0), At ("NextBTn"));
		Assert.Equal (new Vector3 (1, 1, 0), Scale ("LeftFire"));
		Assert.Equal (new Vector3 (1, 1, 0), Scale ("RightFire"));
		levels.Menu_Action (2);
		Assert.Equal ("World1", WorldSprite);
		Assert.Equal (new Vector3 (311, -7, 0), At ("NextBTn"));
		Assert.Equal (new Vector3 (0, 1, 0), Scale ("LeftFire"));
		levels.Open_Level (3);
		Assert.Equal (9, Application.loadedLevel);
		Assert.Equal (3, LevelScreen.Which_Level);
		// From world 1 the first press reaches world 0 and the second is held there, so
		// Which_world reads 0.
		levels.Menu_Action (2);
		levels.Menu_Action (2);
		Assert.Equal (0, LevelScreen.Which_world);
		Assert.Equal (new Vector3 (10000, 0, 0), At ("PrevBtn"));
		Assert.Equal (new Vector3 (1, 1, 0), Scale ("Lizard"));
		levels.World_Open ();
		Assert.Equal ("World_Open0", WorldSprite);
		Assert.Equal ("SubLevel_PopUP_Open", PopUp);
		levels.Close_SubLevel ();
		Assert.Equal ("SubLevel_PopUPP_Close", PopUp);
		levels.Open_Level (4);
		Assert.Equal (6, Application.loadedLevel);
		Assert.Equal (4, LevelScreen.Which_Level);
		levels.Back_Home ();
		Assert.Equal (15, Application.loadedLevel);
	}

	[Theory]
	[InlineData (0, "Level1Lock", "World1_free", 1)]
	[InlineData (1, "Level4Lock", "World1_free", 1)]
	[InlineData (2, "Level7Lock", "World2_free", 2)]
	public void SavedProgressHidesLocks (int world, string levelKey, string worldKey, int worldFree)
	{
		// The keys are cleared first, and World1_free is set only for world 2 so the second step
		// can reach it.
		foreach (string key in new[] { "Level1Lock", "Level4Lock", "Level7Lock", "World1_free", "World2_free" })
			PlayerPrefs.SetInt (key, 0);
		PlayerPrefs.SetInt ("World1_free", world == 2 ? 1 : 0);
		LevelScreen levels = LevelSelect ();
		Frames (1);
		for (int i = 0; i < world; i++)
			levels.Menu_Action (1);
		Frames (1);
		Assert.Equal (new Vector3 (world == 0 ? 15000 : 15, -31, 0), At ("Lock"));
		Assert.Equal (new Vector3 (152, 83, 0), At ("LevelLock_2"));
		levels.World_Open ();
		// Before anything is saved, the popup opens only on world 0.
		Assert.Equal (world == 0 ? "SubLevel_PopUP_Open" : null, PopUp);
		Assert.True (levels.GetComponent<AudioSource> ().isPlaying);
		// Once the saved keys are set, Lock returns to x 15000 and LevelLock_2 moves from 152 to
		// 1500 on every row.
		PlayerPrefs.SetInt (levelKey, 1);
		PlayerPrefs.SetInt (worldKey, worldFree);
		levels = LevelSelect ();
		Frames (1);
		for (int i = 0; i < world; i++)
			levels.Menu_Action (1);
		Frames (1);
		Assert.Equal (new Vector3 (15000, -31, 0), At ("Lock"));
		Assert.Equal (new Vector3 (1500, -31, 0), At ("LevelLock_2"));
		levels.World_Open ();
		Assert.Equal ("SubLevel_PopUP_Open", PopUp);
	}
}
