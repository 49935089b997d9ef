using System;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>Handles <see cref="UltraWebGrid.InitializeRow"/>.</summary>
	public delegate void InitializeRowEventHandler(object sender, RowEventArgs e);
	/// <summary>Handles <see cref="UltraWebGrid.InitializeFooter"/>.</summary>
	public delegate void InitializeFooterEventHandler(object sender, FooterEventArgs e);
	/// <summary>Handles <see cref="UltraWebGrid.InitializeLayout"/>.</summary>
	public delegate void InitializeLayoutEventHandler(object sender, LayoutEventArgs e);
	/// <summary>Handles <see cref="UltraWebGrid.InitializeDataSource"/>.</summary>
	public delegate void InitializeDataSourceEventHandler(object sender, UltraGridEventArgs e);
	/// <summary>Handles <see cref="UltraWebGrid.PageIndexChanged"/>.</summary>
	public delegate void PageIndexChangedEventHandler(object sender, PageEventArgs e);
	/// <summary>Handles <see cref="UltraWebGrid.XmlHTTPRequest"/>.</summary>
	public delegate void XmlHTTPRequestEventHandler(object sender, XmlHTTPRequestEventArgs e);
	/// <summary>Writes a part that is drawn with the grid, before or after its table.</summary>
	public delegate void GridRenderEventHandler(UltraWebGrid grid, HtmlTextWriter writer);

	/// <summary>Arguments of a grid event that may be cancelled.</summary>
	public class UltraGridEventArgs : EventArgs
	{
		/// <summary>Set to cancel what the event announces.</summary>
		public bool Cancel { get; set; }
	}

	/// <summary>Arguments naming a row.</summary>
	public class RowEventArgs : UltraGridEventArgs
	{
		/// <summary>Names the row.</summary>
		public RowEventArgs(UltraGridRow row) { this.Row = row; }
		/// <summary>The row.</summary>
		public UltraGridRow Row { get; }
	}

	/// <summary>Arguments naming the rows whose footer is written.</summary>
	public class FooterEventArgs : UltraGridEventArgs
	{
		/// <summary>Names the rows.</summary>
		public FooterEventArgs(RowsCollection rows) { this.Rows = rows; }
		/// <summary>The rows the footer closes.</summary>
		public RowsCollection Rows { get; }
	}

	/// <summary>Arguments naming the grid's layout.</summary>
	public class LayoutEventArgs : UltraGridEventArgs
	{
		/// <summary>Names the layout.</summary>
		public LayoutEventArgs(UltraGridLayout layout) { this.Layout = layout; }
		/// <summary>The layout.</summary>
		public UltraGridLayout Layout { get; }
	}

	/// <summary>Arguments of a page change.</summary>
	public class PageEventArgs : UltraGridEventArgs
	{
		/// <summary>Names the new and the old page (1-based).</summary>
		public PageEventArgs(int newPageIndex, int oldPageIndex)
		{
			this.NewPageIndex = newPageIndex;
			this.OldPageIndex = oldPageIndex;
		}
		/// <summary>The page asked for.</summary>
		public int NewPageIndex { get; }
		/// <summary>The page shown before.</summary>
		public int OldPageIndex { get; }
	}

	/// <summary>Arguments of a request the client sends through XmlHTTP.</summary>
	public class XmlHTTPRequestEventArgs : UltraGridEventArgs
	{
		/// <summary>Names the request's data.</summary>
		public XmlHTTPRequestEventArgs(object data) { this.Data = data; }
		/// <summary>The request's data.</summary>
		public object Data { get; }
	}
}
