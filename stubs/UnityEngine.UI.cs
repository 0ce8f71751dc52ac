// Stand-in for Unity's UI text (UnityEngine.UI.Text), written for this project: a label that holds
// its text; nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = string.Empty;
	}
}
