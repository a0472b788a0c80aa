/*
 * Each on-screen button handler stores its int argument in a static field that other scripts can
 * read as input state. The release handlers write the same fields as the press handlers, so a
 * release can pass a different value to overwrite the press.
 */
using UnityEngine;

public class Button_Press : MonoBehaviour {

	public static int isNext;
	public static int isPrev;
	public static int isJump;
	public static int isFire;

	// Use this for initialization
	void Start () 
	{
	}

	public void next_action(int no)
	{
		isNext = no;
	}

	public void prev_action(int no)
	{
		isPrev = no;
	}

	public void jump_action(int no)
	{
		isJump = no;
	}

	public void next_up(int no)
	{
		isNext = no;
	}

	public void prev_up(int no)
	{
		isPrev = no;
	}

	public void Bullet_Fire(int no)
	{
		isFire = no;
	}
}
