using UnityEngine;

public class MarioHealth : MonoBehaviour {

	public static int healthPoint;
	public static int lifePoints;
	public static int PlayerDead;

	// Sent by the enemies that touch the hero.
	void ApplyDamagePlayer(int damage)
	{
		healthPoint -= damage;
	}
}
