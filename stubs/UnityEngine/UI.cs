// Stand-in for the Unity engine's UI, which is not rebuilt: the components hold their values and
// the host prints them as the screen.
namespace UnityEngine.UI
{
	public class Button : Component
	{
	}

	public class Image : Component
	{
		public float fillAmount = 1;
	}

	public class Text : Component
	{
		public string text = "";
	}
}
