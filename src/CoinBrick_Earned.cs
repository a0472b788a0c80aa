/*
 * Handles bricks the hero hits where the first contact normal is (0,1). A localScale of exactly
 * (1,1,1) marks an unused brick, and the first hit sets it to (0.99,1,1), so each brick pays out
 * once. A CoinStoneTag brick adds a coin, updates the coin label and plays the shared coin
 * animation and particles above itself. A CoinFlowerTag brick spawns a clone of the plant object
 * above itself and sets it moving. Both swap in the used sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinBrick_Earned : MonoBehaviour {

	public Vector2  pointOfContact;

	public Sprite texture;

	private ParticleSystem hitParticles;

	private GameObject newObject;

	// Use this for initialization
	void Start ()
	{


		// The particle system is looked up once here, and the coin branch later moves and plays
		// this same instance.
		if (GameObject.Find ("Particle System"))
		{
			hitParticles = GameObject.Find ("Particle System").GetComponent<ParticleSystem> ();
		}
	}

	void OnCollisionEnter2D(Collision2D colliderWeTouched)
	{
		pointOfContact = colliderWeTouched.contacts [0].normal;

		if(pointOfContact == new Vector2(0,1))
		{
			if (gameObject.tag == "CoinStoneTag" && gameObject.transform.localScale == new Vector3 (1, 1, 1)) 
			{

				//SOUND
				SoundScript.Sound_Call(6);

				gameObject.transform.localScale = new Vector3 (0.99f, 1f, 1f);



				CoinEarnScript.Coin_Earned = CoinEarnScript.Coin_Earned + 1;

				GameObject.Find ("NoOfCoins").GetComponent <Text>().text = "" + CoinEarnScript.Coin_Earned;


				gameObject.GetComponent<SpriteRenderer> ().sprite = texture;

				// The coin effect appears 0.6 units above the brick; Coin_Animation is a single
				// shared object that moves to each hit brick.
				Vector3 pos = new Vector3 (gameObject.transform.position.x , gameObject.transform.position.y + 0.6f , gameObject.transform.position.z);

				GameObject.Find ("Coin_Animation").transform.position = pos;
				GameObject.Find ("Coin_Animation").GetComponent<Animator> ().Play ("Coin_Animation_New");

				hitParticles.transform.position = pos;
				hitParticles.Play ();
			}

			if (gameObject.tag == "CoinFlowerTag" && gameObject.transform.localScale == new Vector3 (1, 1, 1)) 
			{




				SoundScript.Sound_Call(5);

				gameObject.GetComponent<SpriteRenderer> ().sprite = texture;

				// The clone is kept in a field so Apply_Velocity can reach it 0.2 seconds later.
				newObject = (GameObject)(Instantiate (GameObject.Find ("plant") , gameObject.transform.position , Quaternion.identity));

				newObject.transform.position = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y + 0.8f, gameObject.transform.position.z);

				Invoke ("Apply_Velocity", 0.2f);

				gameObject.transform.localScale = new Vector3 (0.99f, 1f, 1f);

				CoinEarnScript.Coin_Earned = CoinEarnScript.Coin_Earned + 1;

				// The upward force acts on the next physics step, while the velocity of (-2,0)
				// starts the plant moving left at 2 units per second.
				newObject.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (0, 80));
				newObject.GetComponent<Rigidbody2D> ().velocity = new Vector2 (-2f , 0);
			}
		}
	}

	void Apply_Velocity()
	{
		newObject.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (0 , 1f));
	}


}
