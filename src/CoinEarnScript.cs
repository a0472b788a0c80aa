/*
 * Collects a coin when the hero enters its trigger: plays sound 8, increments the shared static
 * count that coin bricks also add to, and refreshes the NoOfCoins label.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinEarnScript : MonoBehaviour {

	public static int Coin_Earned;

	// Use this for initialization
	void Start () {
		
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (col.name == "Character_StandUp_01") 
		{

			SoundScript.Sound_Call(8);

			// Destroy takes effect at the end of the frame, so the count and label updates below
			// still run.
			Destroy (gameObject);

			Coin_Earned = Coin_Earned + 1;

			GameObject.Find ("NoOfCoins").GetComponent <Text>().text = "" + Coin_Earned;
		}
	}
}
