// Stand-in for the suite's buttons and labels (namespace Infragistics.Win.Misc): a WinForms Button
// and Labels drawn from their Appearance.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	public enum UltraLabelExStyle
	{
		Default = 0,
		Office2003OutlookNavPaneCurrentGroupHeader = 1,
		Office2003OutlookNavPaneGroupHeader = 2,
	}

	public class UltraButton : Button
	{
		private Appearance appearance = new Appearance();
		private UIElementButtonStyle buttonStyle;

		public Appearance Appearance
		{
			get { return appearance; }
			set { appearance = value ?? new Appearance(); Invalidate(); }
		}

		/// <summary>A toolbar button style draws flat.</summary>
		public UIElementButtonStyle ButtonStyle
		{
			get { return buttonStyle; }
			// Only Office2003ToolbarButton changes anything in this stub, and only to a flat
			// WinForms button; the suite's button draws each style itself.
			set
			{
				buttonStyle = value;
				FlatStyle = value == UIElementButtonStyle.Office2003ToolbarButton ? FlatStyle.Flat : FlatStyle.Standard;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// Only the appearance's image and fore color reach the WinForms button before it
			// paints, so settings such as BackColor are not drawn here.
			Image image = appearance.GetImage(ImageList);
			if (image != Image)
				Image = image;
			if (!appearance.ForeColor.IsEmpty && ForeColor != appearance.ForeColor)
				ForeColor = appearance.ForeColor;
			base.OnPaint(e);
		}
	}

	public class UltraLabel : Label
	{
		private Appearance appearance = new Appearance();

		public Appearance Appearance
		{
			get { return appearance; }
			set { appearance = value ?? new Appearance(); Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			AppearancePainter.Paint(e.Graphics, ClientRectangle, appearance, this, Text, Size.Empty, true);
		}
	}

	/// <summary>A label with a style: the navigation pane header styles draw the Office 2003 header gradient.</summary>
	public class UltraLabelEx : Label
	{
		private Appearance appearance = new Appearance();
		private UltraLabelExStyle style;
		private Size padding;
		private bool wrapText = true;

		public Appearance Appearance
		{
			get { return appearance; }
			set { appearance = value ?? new Appearance(); Invalidate(); }
		}

		public UltraLabelExStyle Style
		{
			get { return style; }
			set { style = value; Invalidate(); }
		}

		public new Size Padding
		{
			get { return padding; }
			set { padding = value; Invalidate(); }
		}

		public bool WrapText
		{
			get { return wrapText; }
			set { wrapText = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Appearance shown = appearance;
			if (style != UltraLabelExStyle.Default && appearance.BackColor.IsEmpty)
			{
				shown = new Appearance { Image = appearance.Image, ForeColor = appearance.ForeColor, TextHAlign = appearance.TextHAlign, TextVAlign = appearance.TextVAlign, TextTrimming = appearance.TextTrimming, BackGradientStyle = GradientStyle.Vertical };
				shown.FontData.Bold = appearance.FontData.Bold;
				bool current = style == UltraLabelExStyle.Office2003OutlookNavPaneCurrentGroupHeader;
				shown.BackColor = current ? Office2003Colors.OutlookNavPaneCurrentGroupHeaderGradientLight : SystemColors.ControlLightLight;
				shown.BackColor2 = current ? Office2003Colors.OutlookNavPaneCurrentGroupHeaderGradientDark : SystemColors.ControlDark;
			}
			AppearancePainter.Paint(e.Graphics, ClientRectangle, shown, this, Text, padding, wrapText);
		}
	}
}
