// Stand-in for Unity's UnityEngine.UI: the widgets hold their values and draw nothing.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Slider : Component
	{
		public float value;
	}

	public class Toggle : Component
	{
		public bool isOn;
	}
}
