// Stand-in for the suite's drawing helpers and theme statics (namespace Infragistics.Win).
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Infragistics.Win
{
	/// <summary>The colors of the Office 2003 navigation pane headers.</summary>
	public static class Office2003Colors
	{
		public static Color OutlookNavPaneCurrentGroupHeaderGradientLight
		{
			get { return Color.FromArgb(255, 243, 205); }
		}

		public static Color OutlookNavPaneCurrentGroupHeaderGradientDark
		{
			get { return Color.FromArgb(247, 192, 91); }
		}

		public static Color OutlookNavPaneCurrentGroupHeaderForecolor
		{
			get { return Color.Black; }
		}
	}

	/// <summary>Raises ThemeChanged when the system colors change.</summary>
	public static class XPThemes
	{
		static XPThemes()
		{
			Microsoft.Win32.SystemEvents.UserPreferenceChanged += (s, e) =>
			{
				if (ThemeChanged != null)
					ThemeChanged(null, EventArgs.Empty);
			};
		}

		public static event EventHandler ThemeChanged;
	}

	public static class Utilities
	{
		/// <summary>Windows routes the suite's keyboard handling through a message filter; WinForms here needs none.</summary>
		public static void ForceNativeMessageFilter()
		{
		}
	}

	public static class DrawUtility
	{
		/// <summary>A copy of the image drawn through the attributes.</summary>
		public static Image CopyImage(Image image, ImageAttributes attributes)
		{
			Bitmap copy = new Bitmap(image.Width, image.Height);
			using (Graphics g = Graphics.FromImage(copy))
				g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
			return copy;
		}
	}
}
