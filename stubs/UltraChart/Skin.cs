// Stand-in for the chart engine's scroll bar and its skin: one image per part of the bar, drawn
// plain; the skin is made once and shared.
using System.Drawing;

namespace Infragistics.UltraChart.Core.Util
{
	public class SkinElement
	{
		public SkinElement(Image image)
		{
			Image = image;
		}

		public Image Image { get; private set; }
	}

	/// <summary>Images of a drawn part, Elements[i] being the image of Keys[i].</summary>
	public class ASkin
	{
		public ASkin(string[] keys, SkinElement[] elements)
		{
			Keys = keys;
			Elements = elements;
		}

		public string[] Keys { get; private set; }
		public SkinElement[] Elements { get; private set; }
	}
}

namespace Infragistics.UltraChart.Core.Primitives
{
	using Infragistics.UltraChart.Core.Util;

	public class ScrollBar
	{
		private static readonly string[] parts = { "Left", "Right", "Thumb", "Track" };

		/// <summary>The shared skin, made by the first scroll bar.</summary>
		public static ASkin sbskin;

		public ScrollBar(bool horizontal)
		{
			Horizontal = horizontal;
			if (sbskin == null)
			{
				SkinElement[] elements = new SkinElement[parts.Length];
				for (int i = 0; i < parts.Length; i++)
				{
					Bitmap image = new Bitmap(16, 16);
					using (Graphics g = Graphics.FromImage(image))
					{
						g.Clear(i == 3 ? SystemColors.ScrollBar : SystemColors.Control);
						g.DrawRectangle(SystemPens.ControlDark, 0, 0, 15, 15);
					}
					elements[i] = new SkinElement(image);
				}
				sbskin = new ASkin((string[])parts.Clone(), elements);
			}
		}

		public bool Horizontal { get; private set; }
	}
}
