// Stand-in for the suite's appearance types (namespace Infragistics.Win): plain holders that the
// stand-in controls read when they draw or fill themselves.
using System.Drawing;

namespace Infragistics.Win
{
	public enum DefaultableBoolean
	{
		Default,
		True,
		False
	}

	public enum HAlign
	{
		Default,
		Left,
		Center,
		Right
	}

	public enum VAlign
	{
		Default,
		Top,
		Middle,
		Bottom
	}

	public enum GradientStyle
	{
		Default,
		None,
		Vertical,
		Horizontal
	}

	public enum TextTrimming
	{
		Default,
		None,
		Word,
		EllipsisCharacter
	}

	public enum Alpha
	{
		Default,
		Opaque,
		Transparent
	}

	public enum UIElementBorderStyle
	{
		Default,
		None,
		Inset,
		Solid
	}

	public enum UIElementButtonStyle
	{
		Default,
		Office2003ToolbarButton
	}

	public class FontData
	{
		private DefaultableBoolean bold;

		/// <summary>Called when Bold changes.</summary>
		internal System.Action Changed;

		public DefaultableBoolean Bold
		{
			get { return bold; }
			set { bold = value; if (Changed != null) Changed(); }
		}

		public string BoldAsString { get; set; }
		public string ItalicAsString { get; set; }
		public string StrikeoutAsString { get; set; }
		public string UnderlineAsString { get; set; }
		public string Name { get; set; }
		public float SizeInPoints { get; set; }

		/// <summary>The font to draw with: the base font with the name, size and bold set here applied.</summary>
		internal Font Apply(Font font)
		{
			// Only boldness, name and size are applied here; the italic, strikeout and underline
			// strings are ignored, unlike the library, where those font settings take effect.
			bool bold = Bold == DefaultableBoolean.True || BoldAsString == "True";
			if (!bold && string.IsNullOrEmpty(Name) && SizeInPoints <= 0)
				return font;
			return new Font(string.IsNullOrEmpty(Name) ? font.FontFamily.Name : Name, SizeInPoints > 0 ? SizeInPoints : font.SizeInPoints, bold ? font.Style | FontStyle.Bold : font.Style);
		}
	}

	public class Appearance
	{
		private readonly FontData fontData = new FontData();
		private object image;
		private Color foreColor;

		public Appearance()
		{
			fontData.Changed = OnChanged;
		}

		/// <summary>Called when the image, fore color or boldness changes, so the owner shows it.</summary>
		internal System.Action Changed;

		/// <summary>An Image, or an index into the owning control's image list.</summary>
		public object Image
		{
			get { return image; }
			set { image = value; OnChanged(); }
		}

		/// <summary>
		/// Setting the back colors, alignments and the other plain properties raises no Changed
		/// here, unlike the library's Appearance, which notifies its owner of every property
		/// change.
		/// </summary>
		public HAlign ImageHAlign { get; set; }
		public Color BackColor { get; set; }
		public Color BackColor2 { get; set; }
		public GradientStyle BackGradientStyle { get; set; }

		public Color ForeColor
		{
			get { return foreColor; }
			set { foreColor = value; OnChanged(); }
		}

		public HAlign TextHAlign { get; set; }
		public VAlign TextVAlign { get; set; }
		public TextTrimming TextTrimming { get; set; }
		public Alpha ThemedElementAlpha { get; set; }
		public FontData FontData
		{
			get { return fontData; }
		}

		private void OnChanged()
		{
			if (Changed != null)
				Changed();
		}

		/// <summary>The image itself, or the image at its index in the list; null when there is none.</summary>
		internal Image GetImage(System.Windows.Forms.ImageList imageList)
		{
			if (Image is int)
				return imageList != null && (int)Image >= 0 && (int)Image < imageList.Images.Count ? imageList.Images[(int)Image] : null;
			return Image as Image;
		}

		/// <summary>Sets a control's colors and font from this appearance.</summary>
		internal void ApplyTo(System.Windows.Forms.Control control, Font baseFont)
		{
			if (!BackColor.IsEmpty)
				control.BackColor = BackColor;
			if (!ForeColor.IsEmpty)
				control.ForeColor = ForeColor;
			control.Font = FontData.Apply(baseFont);
		}
	}
}

namespace Infragistics.Win
{
	using System.Windows.Forms;

	/// <summary>Draws a background, image and text as an appearance describes them.</summary>
	internal static class AppearancePainter
	{
		internal static void Paint(Graphics g, Rectangle bounds, Appearance appearance, Control control, string text, Size padding, bool wrapText)
		{
			Color back = appearance.BackColor.IsEmpty ? control.BackColor : appearance.BackColor;
			if (appearance.BackGradientStyle == GradientStyle.Vertical && !appearance.BackColor2.IsEmpty && bounds.Height > 0)
				using (System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(bounds, back, appearance.BackColor2, 90f))
					g.FillRectangle(brush, bounds);
			else
				using (SolidBrush brush = new SolidBrush(back))
					g.FillRectangle(brush, bounds);
			Rectangle inner = Rectangle.Inflate(bounds, -padding.Width, -padding.Height);
			// No image list is passed, so an image given as an index draws nothing in this stub,
			// and the image always sits at the left whatever ImageHAlign says, unlike the library.
			Image image = appearance.GetImage(null);
			if (image != null)
			{
				g.DrawImage(image, inner.Left, inner.Top + (inner.Height - image.Height) / 2, image.Width, image.Height);
				inner = new Rectangle(inner.Left + image.Width + 2, inner.Top, inner.Width - image.Width - 2, inner.Height);
			}
			TextFormatFlags flags = appearance.TextHAlign == HAlign.Center ? TextFormatFlags.HorizontalCenter : appearance.TextHAlign == HAlign.Right ? TextFormatFlags.Right : TextFormatFlags.Left;
			flags |= appearance.TextVAlign == VAlign.Middle ? TextFormatFlags.VerticalCenter : appearance.TextVAlign == VAlign.Bottom ? TextFormatFlags.Bottom : TextFormatFlags.Top;
			flags |= wrapText ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine;
			if (appearance.TextTrimming == TextTrimming.EllipsisCharacter)
				flags |= TextFormatFlags.EndEllipsis;
			Font font = appearance.FontData.Apply(control.Font);
			TextRenderer.DrawText(g, text, font, inner, appearance.ForeColor.IsEmpty ? control.ForeColor : appearance.ForeColor, flags);
		}
	}
}

namespace Infragistics.Win
{
	/// <summary>The appearance properties an element asks for.</summary>
	[System.Flags]
	public enum AppearancePropFlags
	{
		BackColor = 1,
		BackColor2 = 2,
		ForeColor = 4,
		BorderColor = 8,
		BorderColor2 = 16,
		FontData = 32,
		Image = 64,
		TextHAlign = 128,
		TextVAlign = 256,
		AllRender = 511
	}

	/// <summary>An element's resolved appearance: each property set by the first source that has it.</summary>
	public struct AppearanceData
	{
		public Color BackColor;
		public Color BackColor2;
		public Color ForeColor;
		public Color BorderColor;
		public Color BorderColor2;
		public DefaultableBoolean FontBold;
		public object Image;
		public HAlign TextHAlign;
		public VAlign TextVAlign;

		/// <summary>Copies into appData each requested property the source has, and clears its flag.</summary>
		public static void Merge(ref AppearanceData appData, ref AppearanceData source, ref AppearancePropFlags requestedProps)
		{
			AppearanceData s = source;
			Take(ref requestedProps, AppearancePropFlags.BackColor, !s.BackColor.IsEmpty, ref appData.BackColor, s.BackColor);
			Take(ref requestedProps, AppearancePropFlags.BackColor2, !s.BackColor2.IsEmpty, ref appData.BackColor2, s.BackColor2);
			Take(ref requestedProps, AppearancePropFlags.ForeColor, !s.ForeColor.IsEmpty, ref appData.ForeColor, s.ForeColor);
			Take(ref requestedProps, AppearancePropFlags.BorderColor, !s.BorderColor.IsEmpty, ref appData.BorderColor, s.BorderColor);
			Take(ref requestedProps, AppearancePropFlags.BorderColor2, !s.BorderColor2.IsEmpty, ref appData.BorderColor2, s.BorderColor2);
			Take(ref requestedProps, AppearancePropFlags.FontData, s.FontBold != DefaultableBoolean.Default, ref appData.FontBold, s.FontBold);
			Take(ref requestedProps, AppearancePropFlags.Image, s.Image != null, ref appData.Image, s.Image);
			Take(ref requestedProps, AppearancePropFlags.TextHAlign, s.TextHAlign != HAlign.Default, ref appData.TextHAlign, s.TextHAlign);
			Take(ref requestedProps, AppearancePropFlags.TextVAlign, s.TextVAlign != VAlign.Default, ref appData.TextVAlign, s.TextVAlign);
		}

		/// <summary>Merges what an Appearance sets.</summary>
		internal static void Merge(ref AppearanceData appData, Appearance appearance, ref AppearancePropFlags requestedProps)
		{
			if (appearance == null)
				return;
			AppearanceData source = new AppearanceData();
			source.BackColor = appearance.BackColor;
			// Only a vertical gradient carries BackColor2, and no border colors are taken because
			// this Appearance has no BorderColor, unlike the library's.
			source.BackColor2 = appearance.BackGradientStyle == GradientStyle.Vertical ? appearance.BackColor2 : Color.Empty;
			source.ForeColor = appearance.ForeColor;
			source.FontBold = appearance.FontData.Bold;
			source.Image = appearance.Image;
			source.TextHAlign = appearance.TextHAlign;
			source.TextVAlign = appearance.TextVAlign;
			Merge(ref appData, ref source, ref requestedProps);
		}

		private static void Take<T>(ref AppearancePropFlags flags, AppearancePropFlags flag, bool has, ref T target, T value)
		{
			if ((flags & flag) == 0 || !has)
				return;
			target = value;
			flags &= ~flag;
		}
	}
}
