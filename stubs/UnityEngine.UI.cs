// Stand-in for Unity's UI text: it holds the text that the game sets; nothing is rendered.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}
