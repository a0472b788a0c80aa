/*
 * Acts as a damaging enemy trigger: when the object named Character_StandUp_01 enters, it raises
 * the shared damage flag, plays sound 3 while health points remain, and swaps between the big and
 * small player forms by tag. Any collider tagged Player or Player1 is then sent ApplyDamagePlayer.
 * Leaving the trigger clears the flag and restores the hero's gravity, and ApplyDamage lets hits
 * such as a fireball's wear down this enemy's own health.
 */
using UnityEngine;

public class Bat_Script : MonoBehaviour {

	public int damage = 1;

	public float health = 3;

	void Start () 
	{

	}

	void Update () 
	{

	}

	private void OnTriggerEnter2D(Collider2D Player)
	{
		if (Player.gameObject.name == "Character_StandUp_01")
		{
			Mario_move.isdamage = true;

			if (MarioHealth.healthPoint > 0)
			{
				SoundScript.Sound_Call (3);
			}

			// The form swap only runs for a collider that has both the hero's name and one of
			// these tags, so an object with only the tag skips it.
			if (Player.gameObject.tag == "Player")
			{
				Mario_move.isCharLong = false;

				GameObject BigPlayer = GameObject.Find("BigPlayer");

				// The real body is assumed to be the first child of the BigPlayer holder; the
				// holder must exist or this lookup fails.
				GameObject realBigPlayer = BigPlayer.GetComponent<Transform> ().GetChild (0).gameObject;

				realBigPlayer.transform.position = (GameObject.FindGameObjectWithTag ("Player").transform.position);

				GameObject.FindGameObjectWithTag ("Player").SetActive (true);

				realBigPlayer.SetActive (false);
			}

			if (Player.gameObject.tag == "Player1")
			{
				Mario_move.isCharLong = false;

				GameObject SmallPlayer = GameObject.Find("SmallPlayer");

				GameObject realSmallPlayer = SmallPlayer.GetComponent<Transform> ().GetChild (0).gameObject;

				realSmallPlayer.transform.position = (GameObject.FindGameObjectWithTag ("Player1").transform.position);

				GameObject.FindGameObjectWithTag ("Player1").SetActive (false);

				Debug.Log (realSmallPlayer.name);

				realSmallPlayer.SetActive (true);
			}
		}


		// This check sits outside the name test, so any Player or Player1 tagged collider takes
		// damage; DontRequireReceiver keeps a receiver-less target from raising an error.
		if (Player.gameObject.tag == "Player" || Player.gameObject.tag == "Player1")
		{

			Player.SendMessage ("ApplyDamagePlayer", damage, SendMessageOptions.DontRequireReceiver);
		}
	}

	void Player_Active()
	{
		Debug.Log ("Active");


		Mario_move.isdamage = false;
		GameObject.Find ("Character_StandUp_01").GetComponent<Rigidbody2D> ().gravityScale = 3;
	}

	private void OnTriggerExit2D(Collider2D Player)
	{
		Debug.Log ("Exit");


		if (Player.gameObject.name == "Character_StandUp_01") 
		{
			Player_Active ();
		}
	}

	/// <summary>
	/// With health 3 and a damage of 1 per hit, the third hit brings health to 0 and destroys the
	/// bat.
	/// </summary>
	void ApplyDamage(float damage)
	{
		this.health -= damage;

		if (this.health <= 0) 
		{
			Destroy (gameObject);
		}
	}
}
