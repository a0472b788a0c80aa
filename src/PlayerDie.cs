/*
 * Kills the player when a body tagged Player or Player1 collides: lives drop, the label and death
 * animation update, and after three seconds scene 15 loads once lives hit zero, else the current
 * level's scene reloads. Static fields on MarioHealth, SoundScript and LevelScreen carry that
 * state.
 */
using UnityEngine;
using UnityEngine.UI;
public class PlayerDie : MonoBehaviour{
	private Mario_move playerController;


	void Start(){
		playerController = GetComponent<Mario_move>();
	}


	void OnCollisionEnter2D(Collision2D other){
		if (other.gameObject.tag == "Player" || other.gameObject.tag == "Player1") {
			SoundScript.Sound_Call(7);	
			MarioHealth.PlayerDead=1;
			MarioHealth.lifePoints--;
			GameObject.Find ("Text").GetComponent<Text> ().text="  x " + MarioHealth.lifePoints;
			// Making the collider a trigger lets the character pass through other colliders after
			// the upward push.
			GameObject.Find("Character_StandUp_01").GetComponent<BoxCollider2D>().isTrigger = true;
			GameObject.Find("Character_StandUp_01").GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 1000 * Time.deltaTime));
			GameObject.Find("Character_StandUp_01").GetComponent<Animator>().Play("Char_Die");
			// Only an exact zero ends the game; a count already below one goes further negative
			// and takes the restart path.
			if(MarioHealth.lifePoints == 0){
				// Invoke finds these methods by name, so renaming Start_Game or Restart_Game
				// breaks the delayed call.
				Invoke("Start_Game", 3f);
			}
			else{
				Invoke("Restart_Game", 3f);
			}
		}
	}

	void Start_Game(){
		SoundScript.turn = 0;
		Debug.Log("End start");
		MarioHealth.PlayerDead=0;
		Application.LoadLevel(15);
	}

	void Restart_Game(){
		MarioHealth.healthPoint = 3;
		SoundScript.turn = 0;
		Debug.Log("End restart" + LevelScreen.Which_world + LevelScreen.Which_Level);
		MarioHealth.PlayerDead=0;
		// The scene index is 3 + 4 × world + (level − 1): world 1, level 2 gives 8; any other pair
		// loads no scene.
		if(LevelScreen.Which_world == 0){
			if(LevelScreen.Which_Level == 1){
				Application.LoadLevel(3);
			}
			else if(LevelScreen.Which_Level == 2){
				Application.LoadLevel(4);
			}
			else if(LevelScreen.Which_Level == 3){
				Application.LoadLevel(5);
			}
			else if(LevelScreen.Which_Level == 4){
				Application.LoadLevel(6);
			}
		}
		if(LevelScreen.Which_world == 1){
			if(LevelScreen.Which_Level == 1){
				Application.LoadLevel(7);
			}
			else if(LevelScreen.Which_Level == 2){
				Application.LoadLevel(8);
			}
			else if(LevelScreen.Which_Level == 3){
				Application.LoadLevel(9);
			}
			else if(LevelScreen.Which_Level == 4){
				Application.LoadLevel(10);
			}
		}
		if(LevelScreen.Which_world == 2){
			if(LevelScreen.Which_Level == 1){
				Application.LoadLevel(11);
			}
			else if(LevelScreen.Which_Level == 2){
				Application.LoadLevel(12);
			}
			else if(LevelScreen.Which_Level == 3){
				Application.LoadLevel(13);
			}
			else if(LevelScreen.Which_Level == 4){
				Application.LoadLevel(14);
			}
		}
	}
}
