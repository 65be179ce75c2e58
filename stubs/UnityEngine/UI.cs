// Stand-in for the Unity engine's UI components (UnityEngine.UI): they keep what the scripts set.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public float fillAmount = 1;
	}

	public class RawImage : Behaviour
	{
		public Texture texture;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}
