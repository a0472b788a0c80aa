/*
 * Reacts when the hero hits a brick and the first contact normal is (0,1). A NoBreakBrick, or a
 * NewBrickTag brick hit by the small hero, bumps up 0.2 and drops back 0.2 seconds later. A
 * NewBrickTag brick hit while the shared long-character flag is set shatters instead. The position
 * cached at start is shared by the bump and Drop_Back.
 */
using UnityEngine;

public class Brick_Damage : MonoBehaviour {

	public Vector2 pointOfContact;

	private Vector3 point;

	private bool tapOnce;

	// Use this for initialization
	void Start ()
	{
		// Bump and drop adjust this cached copy rather than the live position. For example, y 2
		// goes to 2.2 and back to 2.0. Two hits within 0.2 seconds reach 2.4, and the two later
		// drops still return it to 2.0.
		point = gameObject.transform.position;
	}

	void OnCollisionEnter2D(Collision2D colliderWeTouched)
	{
		if (gameObject.tag == "NoBreakBrick") 
		{
			if (colliderWeTouched.gameObject.name == "Character_StandUp_01") 
			{

				pointOfContact = colliderWeTouched.contacts [0].normal;

				if(pointOfContact == new Vector2(0,1))
				{
					SoundScript.Sound_Call (2);

					point.y += 0.2f;

					gameObject.transform.position = point;
					Invoke ("Drop_Back", 0.2f);
				}
			}
		}

		if (gameObject.tag == "NewBrickTag") 
		{

			if (colliderWeTouched.gameObject.name == "Character_StandUp_01") 
			{

				pointOfContact = colliderWeTouched.contacts [0].normal;

				if(pointOfContact == new Vector2(0,1))
				{
					Debug.Log ("Char Top!");

					if (Mario_move.isCharLong) 
					{

						//SOUND
						SoundScript.Sound_Call(10);

						Color col_1 = this.gameObject.GetComponent<SpriteRenderer>().color;
						// Setting alpha to 0 hides the whole brick sprite while its children act
						// as the visible pieces.
						col_1.a = 0;

						this.gameObject.GetComponent<SpriteRenderer>().color = col_1;

						// The brick needs at least four children with Rigidbody2D. Making them
						// non-kinematic hands them to physics.
						gameObject.transform.GetChild(0).GetComponent<Rigidbody2D>().isKinematic = false;
						gameObject.transform.GetChild(1).GetComponent<Rigidbody2D>().isKinematic = false;
						gameObject.transform.GetChild(2).GetComponent<Rigidbody2D>().isKinematic = false;
						gameObject.transform.GetChild(3).GetComponent<Rigidbody2D>().isKinematic = false;

						// The forces are mirrored: the outer pair is pushed (±20,150) and the
						// inner pair (±10,100), so the pieces spread both ways.
						gameObject.transform.GetChild(0).GetComponent<Rigidbody2D>().AddForce(new Vector2(-20 , 150));
						gameObject.transform.GetChild(1).GetComponent<Rigidbody2D>().AddForce(new Vector2(20 , 150));
						gameObject.transform.GetChild(2).GetComponent<Rigidbody2D>().AddForce(new Vector2(-10 , 100));
						gameObject.transform.GetChild(3).GetComponent<Rigidbody2D>().AddForce(new Vector2(10 , 100));

						gameObject.transform.GetChild(0).GetComponent<Rigidbody2D>().angularVelocity = 200;
						gameObject.transform.GetChild(1).GetComponent<Rigidbody2D>().angularVelocity = -100;
						gameObject.transform.GetChild(2).GetComponent<Rigidbody2D>().angularVelocity = 550;
						gameObject.transform.GetChild(3).GetComponent<Rigidbody2D>().angularVelocity = -200;

						// Disabling the collider lets the hero pass through the space the brick
						// occupied.
						GetComponent<BoxCollider2D>().enabled = false;

					} 

					//SHORT
					else 
					{
						SoundScript.Sound_Call (2);

						point.y += 0.2f;

						gameObject.transform.position = point;
						Invoke ("Drop_Back", 0.2f);
					}
				}
			}
		}
	}



	void Drop_Back()
	{
		point.y -= 0.2f;

		gameObject.transform.position = point;
	}
}
