// Stand-in for the Unity engine's UI package (UnityEngine.UI): Text, Image, Button, Scrollbar, ScrollRect
// and Outline hold their state; nothing is drawn, and a button's OnClick is the host's part.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
		public int fontSize = 14;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class Button : Behaviour { }

	public class Scrollbar : Behaviour
	{
		public float value;
	}

	public class ScrollRect : Behaviour
	{
		public RectTransform content;
	}

	public class Outline : Behaviour
	{
		public Color effectColor = new Color(0, 0, 0, 0.5f);
	}
}
