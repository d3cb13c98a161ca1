// Stand-in for the Unity engine's UI: images (bars and icons), texts and buttons.
using System;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill = 1;
		public Color color = Color.white;

		public float fillAmount {
			get { return fill; }
			set { fill = Math.Clamp(value, 0f, 1f); }
		}
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public Image image { get { return GetComponent<Image>(); } }
	}
}

namespace UnityEngine.Advertisements { }

namespace HutongGames.PlayMaker { }
