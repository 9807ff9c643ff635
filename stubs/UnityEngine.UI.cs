// Stand-in for Unity's UI (UnityEngine.UI), which is not rebuilt here: a Text and an Image hold
// what they show, and the example prints it.
namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color;
	}

	public class Text : Graphic
	{
		public string text;
	}

	public class Image : Graphic
	{
		public readonly RectTransform rectTransform = new RectTransform();
	}
}
