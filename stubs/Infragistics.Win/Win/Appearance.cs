// Stand-in for the suite's appearance and value-list types (namespace Infragistics.Win): plain
// holders that the stand-in controls read when they draw or fill themselves.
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

	public class FontData
	{
		public DefaultableBoolean Bold { get; set; }
	}

	public class Appearance
	{
		private readonly FontData fontData = new FontData();

		/// <summary>An Image, or an index into the owning control's image list.</summary>
		public object Image { get; set; }
		public HAlign ImageHAlign { get; set; }
		public Color ForeColor { get; set; }
		public HAlign TextHAlign { get; set; }
		public FontData FontData
		{
			get { return fontData; }
		}
	}
}
