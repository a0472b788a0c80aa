// Stand-in for the Unity engine's UI and scene modules: only what the game scripts call.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>Named by the scripts' using directives only; levels load through Application.LoadLevel.</summary>
	public static class SceneManager { }
}
