// Stand-in for Unity's UI components (UnityEngine.UI): Text keeps its string, Image its sprite.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}
