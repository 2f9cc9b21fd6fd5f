// Stand-in for Unity's UnityEngine.UI (and the UnityEngine.Assertions namespace): the UI components that the scripts use
using System;

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
		public Color color;
		public int fontSize;
	}

	public class Image : Component
	{
		public Color color;
	}

	public class Slider : Component
	{
		public float value;
	}

	public class Toggle : Component
	{
		public bool isOn;
	}

	public class Outline : Component
	{
		public Color effectColor;
	}

	public struct ColorBlock
	{
		public Color normalColor;
		public Color highlightedColor;
	}

	public class Button : Component
	{
		public ColorBlock colors;
		public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent
		{
			private event Action listeners;

			public void AddListener(Action call)
			{
				listeners += call;
			}

			// the host clicks the button
			public void Invoke()
			{
				listeners?.Invoke();
			}
		}
	}
}

namespace UnityEngine.Assertions
{
	// only a using of the scripts needs the namespace; a namespace needs a type to exist
	public static class Assert
	{
	}
}
