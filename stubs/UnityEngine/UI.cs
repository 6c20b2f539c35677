// Stand-in for Unity's UI: the Text and Image that the game's scripts read and set.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
		public bool raycastTarget = true;
		float fill = 1;

		/// <summary>Clamped to 0..1, as in Unity.</summary>
		public float fillAmount
		{
			get { return fill; }
			set { fill = Mathf.Clamp01 (value); }
		}
	}
}
