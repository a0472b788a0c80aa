using UnityEngine;

public class SoundScript : MonoBehaviour {

	/// <summary>
	/// 0 until the level music has started; set back to 0 before a level is loaded again.
	/// </summary>
	public static int turn;

	public AudioClip[] Sounds;

	private static SoundScript sound;

	private AudioSource source;

	void Awake ()
	{
		sound = this;
		source = GetComponent<AudioSource> ();
	}

	void Start ()
	{
		if (turn == 0)
		{
			source.Play ();
			turn = 1;
		}
	}

	public static void Sound_Call(int no)
	{
		sound.source.PlayOneShot (sound.Sounds [no]);
	}
}
