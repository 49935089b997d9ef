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
