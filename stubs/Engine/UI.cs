// Stand-in for UnityEngine.UI: Image, Text, Button, Scrollbar, ScrollRect, CanvasScaler, VerticalLayoutGroup as data holders.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	public class Text : Graphic
	{
		public string text = "";
		public Font font;
		public int fontSize = 14;
	}

	public class Button : Behaviour { }

	public class Scrollbar : Behaviour
	{
		float v;
		/// <summary>
		/// Setting the value only stores it, clamped to 0..1. Unity also moves the handle and
		/// raises onValueChanged.
		/// </summary>
		public float value { get { return v; } set { v = Mathf.Clamp01(value); } }
	}

	public class ScrollRect : Behaviour
	{
		public Transform content;
	}

	public class CanvasScaler : Behaviour
	{
		public float matchWidthOrHeight;
	}

	[System.Serializable]
	public class RectOffset
	{
		public int top;
	}

	public class VerticalLayoutGroup : Behaviour
	{
		public RectOffset padding = new RectOffset();
	}
}
