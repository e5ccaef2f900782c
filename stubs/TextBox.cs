// Stand-in for the CatlikeCoding TextBox text plugin with the game's own MI_* additions: holds the text and style it is given; renders nothing.
using UnityEngine;

namespace CatlikeCoding.TextBox
{
	public class TextBox : MonoBehaviour
	{
		public string text = string.Empty;
		public string style = string.Empty;
		public Color tint = new Color(1f, 1f, 1f, 1f);

		public void SetText(string text)
		{
			this.text = text;
		}

		public void RenderText()
		{
		}

		public void MI_SetText(string style, string text)
		{
			this.style = style;
			this.text = text;
		}

		// Player names: the plugin fits them to the box; here the text is kept whole.
		public void MI_SetText_max(string style, string text)
		{
			MI_SetText(style, text);
		}

		// Amounts are shown with thousands separators, as the callers format them elsewhere ("N0").
		public void MI_SetNumber(string style, long number)
		{
			MI_SetText(style, number.ToString("N0"));
		}

		// The plugin also shrinks the number to fit (scale, length); here only the number is kept.
		public void Mi_SetText_sizemumber(string style, long number, float scale, float length)
		{
			MI_SetNumber(style, number);
		}
	}
}
