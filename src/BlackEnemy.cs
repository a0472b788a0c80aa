/*
 * Patrols sideways and turns around on any trigger other than the hero or the ground. On touching
 * the hero it raises the shared damage flag, zeroes the hero's gravity and disables its own box
 * collider. The exit handler later restores gravity to 3 and re-enables that collider. A collision
 * whose first contact normal is (0,-1) instead restores the hero, plays the death animation and
 * removes the enemy.
 */
using UnityEngine;

public class BlackEnemy : MonoBehaviour {

	private Vector2 pointOfContact;

	private bool ground;

	private int top;

	private bool LookingRight = true;
	private bool Collstion = true;

	private int blink = 1;


	public static bool isWalking = true;

	public float health = 3;

	public int damage = 1;

	public static bool isMarioDamage;

	void Start () {
	}

	void FixedUpdate()
	{
		// Inside FixedUpdate Time.deltaTime gives the fixed step, so the enemy moves at 0.5 units
		// per second in either direction.
		if (LookingRight) 
		{
			transform.Translate (Vector2.right * 0.5f * Time.deltaTime);
		} 
		else if (!LookingRight) 
		{
			transform.Translate (Vector2.left * 0.5f * Time.deltaTime);
		}

	}

	void OnTriggerEnter2D(Collider2D Player)
	{
		// Any trigger other than the hero or the ground reverses the patrol.
		if (Player.gameObject.name != "Character_StandUp_01" && Player.gameObject.tag != "GroundTag") 
		{
			LookingRight = !LookingRight;
		}
		if (Player.gameObject.name == "Character_StandUp_01") 
		{
			if(MarioHealth.healthPoint > 0)
			{
				SoundScript.Sound_Call (3);
			}


			Mario_move.isdamage = true;
			// Gravity stays at 0 only until Player_Active sets it back to 3, which the exit and
			// stomp paths both call.
			GameObject.Find ("Character_StandUp_01").GetComponent<Rigidbody2D> ().gravityScale = 0;
			gameObject.GetComponent<BoxCollider2D> ().enabled = false;
		}

		if (Player.gameObject.tag == "Player" || Player.gameObject.tag == "Player1") 
		{

			Player.SendMessage ("ApplyDamagePlayer", damage, SendMessageOptions.DontRequireReceiver);
		}
	}


	void Player_Active()
	{
		Mario_move.isdamage = false;
		GameObject.Find ("Character_StandUp_01").GetComponent<Rigidbody2D> ().gravityScale = 3;
	}

	private void OnTriggerExit2D(Collider2D Player)
	{
		if (Player.gameObject.name == "Character_StandUp_01") 
		{
			Player_Active ();
			gameObject.GetComponent<BoxCollider2D> ().enabled = true;
		}
	}

	private void OnCollisionEnter2D(Collision2D col)
	{
		pointOfContact = col.contacts [0].normal;

		Debug.Log (pointOfContact);


		// Vector2 equality in Unity is approximate, so a normal within a tiny tolerance of (0,-1)
		// still counts.
		if(pointOfContact == new Vector2(0,-1))
		{

			// Turning off the circle collider stops further contacts while the death animation
			// plays.
			gameObject.GetComponent<CircleCollider2D> ().enabled = false;

			Player_Active ();
			Debug.Log ("YESSSSDasdadasdas");
			Enemy_Die ();
		}
	}


	void Enemy_Die()
	{
		gameObject.GetComponent<Animator> ().Play ("Enemy_Die_Animation");
		// The 0.2 second delay gives the death animation time to start before the object is
		// removed.
		Destroy (gameObject , 0.2f);
	}

	/// <summary>
	/// Health starts at 3, so three hits of 1 destroy the enemy immediately, without the death
	/// animation.
	/// </summary>
	void ApplyDamage(float damage)
	{
		this.health -= damage;

		if (this.health <= 0) {
			Destroy (gameObject);
		}
	}
}
