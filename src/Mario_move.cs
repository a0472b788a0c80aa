using UnityEngine;

/// <summary>
/// On both hero forms ("Character_StandUp_01"): reads the on-screen buttons each step, and takes a
/// plant copy to grow big.
/// </summary>
public class Mario_move : MonoBehaviour {

	/// <summary>
	/// Set by the enemies while they touch the hero; isCharLong is set while the big form is shown.
	/// </summary>
	public static bool isdamage;
	public static bool isCharLong;

	public float speed = 3f;
	public float jumpForce = 300f;
	public float fireSpeed = 6f;

	private Rigidbody2D body;

	// 1 after walking right, -1 after walking left; fireballs fly this way.
	private int facing = 1;

	void Start ()
	{
		body = GetComponent<Rigidbody2D> ();
	}

	void FixedUpdate ()
	{
		if (isdamage || MarioHealth.PlayerDead == 1)
		{
			return;
		}

		int walk = 0;

		if (Button_Press.isNext == 1)
		{
			walk = 1;
		}
		else if (Button_Press.isPrev == 1)
		{
			walk = -1;
		}

		if (walk != 0)
		{
			facing = walk;
		}

		body.velocity = new Vector2 (walk * speed, body.velocity.y);

		// Jump and fire have no release handler, so each press is taken once here.
		if (Button_Press.isJump == 1)
		{
			Button_Press.isJump = 0;
			body.AddForce (new Vector2 (0, jumpForce));
		}

		if (Button_Press.isFire == 1)
		{
			Button_Press.isFire = 0;

			Vector3 pos = new Vector3 (transform.position.x + facing, transform.position.y, transform.position.z);

			GameObject newFireBall = (GameObject)(Instantiate (GameObject.Find ("FireBall"), pos, Quaternion.identity));

			newFireBall.GetComponent<Rigidbody2D> ().velocity = new Vector2 (facing * fireSpeed, 0);
		}
	}

	/// <summary>
	/// The mirror of Bat_Script hitting a big hero: the big form is shown where the small one stood.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.name == "plant(Clone)")
		{
			Destroy (other.gameObject);

			isCharLong = true;

			GameObject BigPlayer = GameObject.Find("BigPlayer");

			GameObject realBigPlayer = BigPlayer.GetComponent<Transform> ().GetChild (0).gameObject;

			realBigPlayer.transform.position = transform.position;

			gameObject.SetActive (false);

			realBigPlayer.SetActive (true);
		}
	}
}
