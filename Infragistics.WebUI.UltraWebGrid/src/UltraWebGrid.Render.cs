/*
 * Writes the grid's HTML. Render wraps RenderTable with the before and after events, then writes
 * the hidden input holding PostedState and a script object of client-side handlers. RenderTable
 * writes the top band's pager, header, the rows of the current page, the footer and the bottom
 * pager. RenderRow recurses through RenderChildRows for expanded rows, and each nested table
 * reopens through RenderTableBegin and RenderHeader. Styles are layered through Merge and
 * MergeWith and written by AddStyle onto the next opened tag.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.UltraWebGrid
{
	public partial class UltraWebGrid
	{
		/// <summary>
		/// Writes the grid: a table with a header row of the visible columns' captions, one row per
		/// row of the page shown (an expanded row followed by a table of its child rows), the footer
		/// and pager rows; the hidden field of the active and
		/// selected rows; and a script object naming the client-side event handlers.
		/// </summary>
		protected override void Render(HtmlTextWriter writer)
		{
			// Handlers write into the same writer, so their output lands just before the table.
			if (this.BeforeRenderTable != null)
				this.BeforeRenderTable(this, writer);
			this.RenderTable(writer);
			if (this.AfterRenderTable != null)
				this.AfterRenderTable(this, writer);
			// The input is named by UniqueID, which is the key under which LoadPostData later
			// reads the posted value.
			if (this.Page != null)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
				writer.AddAttribute(HtmlTextWriterAttribute.Name, this.UniqueID);
				writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_state");
				// For example, with the active row at path 2 and rows 1 and 3 selected, the value
				// is "2|1,3".
				writer.AddAttribute(HtmlTextWriterAttribute.Value, this.PostedState());
				writer.RenderBeginTag(HtmlTextWriterTag.Input);
				writer.RenderEndTag();
			}
			this.RenderClientSideEvents(writer);
		}

		private void RenderTable(HtmlTextWriter writer)
		{
			UltraGridLayout layout = this.layout;
			UltraGridBand band = this.Bands[0];
			// Hidden columns are dropped once here, and this same list drives the header, every
			// row's cells, the footer and the pager's colspan, so they stay aligned.
			List<UltraGridColumn> columns = VisibleColumns(band);

			GridItemStyle frame = new GridItemStyle();
			frame.CopyFrom(this.ControlStyle);
			frame.CopyFrom(layout.FrameStyle);
			// The id is queued before RenderTableBegin, so it lands on the table tag opened there.
			writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID);
			this.RenderTableBegin(writer, band, frame);

			Pager pager = layout.Pager;
			// With custom paging, every row in Rows is written, though the pager is still drawn.
			bool paging = pager.AllowPaging && !pager.AllowCustomPaging;
			// This draws the pager on top unless the appearance is Bottom, and the check before
			// the closing tag draws it below unless it is Top, so any other appearance draws both.
			if (pager.AllowPaging && pager.PagerAppearance != PagerAppearance.Bottom)
				this.RenderPager(writer, columns.Count);
			this.RenderHeader(writer, band, columns);

			int first = 0, last = this.Rows.Count;
			if (paging)
			{
				// The page index is 1-based and clamped to at most PageCount. For example, with
				// PageSize 10, page 3 and 25 rows, first is 20 and last is min(25, 30) = 25.
				int size = Math.Max(1, pager.PageSize);
				int page = Math.Min(Math.Max(1, pager.CurrentPageIndex), pager.PageCount);
				first = (page - 1) * size;
				last = Math.Min(last, first + size);
			}
			for (int i = first; i < last; i++)
				this.RenderRow(writer, this.Rows[i], columns, i - first);

			// A band setting other than NotSet overrides the layout default. The band cannot be
			// null inside the branch, since a null band yields no columns.
			ShowMarginInfo footers = band != null && band.ColFootersVisible != ShowMarginInfo.NotSet ? band.ColFootersVisible : layout.ColFootersVisibleDefault;
			if (footers == ShowMarginInfo.Yes && columns.Count > 0)
			{
				// Handlers run before the footer text is read, so anything they set shows up in
				// it.
				if (this.InitializeFooter != null)
					this.InitializeFooter(this, new FooterEventArgs(this.Rows));
				writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				foreach (UltraGridColumn column in columns)
				{
					AddStyle(writer, Merge(column.FooterStyle, band.FooterStyle, layout.FooterStyleDefault));
					writer.RenderBeginTag(HtmlTextWriterTag.Td);
					string text = this.Rows.GetFooterText(column.Index);
					// Empty text becomes a non-breaking space, so the cell is never empty.
					writer.Write(text.Length == 0 ? "&nbsp;" : HttpUtility.HtmlEncode(text));
					writer.RenderEndTag();
				}
				writer.RenderEndTag();
			}

			if (pager.AllowPaging && pager.PagerAppearance != PagerAppearance.Top)
				this.RenderPager(writer, columns.Count);
			writer.RenderEndTag();
		}

		private static List<UltraGridColumn> VisibleColumns(UltraGridBand band)
		{
			List<UltraGridColumn> columns = new List<UltraGridColumn>();
			if (band != null)
				foreach (UltraGridColumn column in band.Columns)
					if (!column.Hidden)
						columns.Add(column);
			return columns;
		}

		// Opens a band's table with its spacing, padding, border collapse and layout.
		private void RenderTableBegin(HtmlTextWriter writer, UltraGridBand band, GridItemStyle style)
		{
			UltraGridLayout layout = this.layout;
			// A missing band passes -1, which falls back to the layout default. For example, with
			// default 2 the attribute is "2".
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, Pick(band == null ? -1 : band.CellSpacing, layout.CellSpacingDefault).ToString(CultureInfo.InvariantCulture));
			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, Pick(band == null ? -1 : band.CellPadding, layout.CellPaddingDefault).ToString(CultureInfo.InvariantCulture));
			// Collapse applies if either the layout or the band asks for it, and a band cannot
			// turn it off.
			if (layout.BorderCollapseDefault == BorderCollapse.Collapse || (band != null && band.BorderCollapse == BorderCollapse.Collapse))
				style.CustomRules += "border-collapse:collapse;";
			if (layout.TableLayout == TableLayout.Fixed)
				style.CustomRules += "table-layout:fixed;";
			AddStyle(writer, style);
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
		}

		// The row of the band's column captions, unless the band or the layout hides it.
		private void RenderHeader(HtmlTextWriter writer, UltraGridBand band, List<UltraGridColumn> columns)
		{
			UltraGridLayout layout = this.layout;
			ShowMarginInfo headers = band != null && band.ColHeadersVisible != ShowMarginInfo.NotSet ? band.ColHeadersVisible : layout.ColHeadersVisibleDefault;
			if (headers == ShowMarginInfo.No || columns.Count == 0)
				return;
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			foreach (UltraGridColumn column in columns)
			{
				AddStyle(writer, Merge(column.HeaderStyle, band == null ? null : band.HeaderStyle, layout.HeaderStyleDefault));
				// Column widths go only on header cells.
				if (!column.Width.IsEmpty)
					writer.AddStyleAttribute(HtmlTextWriterStyle.Width, column.Width.ToString(CultureInfo.InvariantCulture));
				writer.RenderBeginTag(HtmlTextWriterTag.Th);
				// An empty caption falls back to the column's Key.
				string caption = column.Header.Caption.Length > 0 ? column.Header.Caption : column.Key;
				writer.Write(caption.Length == 0 ? "&nbsp;" : HttpUtility.HtmlEncode(caption));
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
		}

		// The child rows of an expanded row: a table of their band's columns in a cell spanning the parent's row.
		private void RenderChildRows(HtmlTextWriter writer, UltraGridRow row, int span)
		{
			// Columns come from the child rows' own band, not the parent's.
			UltraGridBand band = row.Rows.Band;
			List<UltraGridColumn> columns = VisibleColumns(band);
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			// The cell spans the parent's visible column count, at least 1, so the nested table
			// sits under the whole row.
			writer.AddAttribute(HtmlTextWriterAttribute.Colspan, Math.Max(1, span).ToString(CultureInfo.InvariantCulture));
			if (band != null && band.Indentation >= 0)
				writer.AddStyleAttribute(HtmlTextWriterStyle.PaddingLeft, band.Indentation.ToString(CultureInfo.InvariantCulture) + "px");
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			this.RenderTableBegin(writer, band, new GridItemStyle());
			this.RenderHeader(writer, band, columns);
			// The index restarts at 0, so alternating rows count from the top of each child table.
			for (int i = 0; i < row.Rows.Count; i++)
				this.RenderRow(writer, row.Rows[i], columns, i);
			// These three close the table, the cell and the row, in that order.
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
		}

		private void RenderRow(HtmlTextWriter writer, UltraGridRow row, List<UltraGridColumn> columns, int shown)
		{
			// A hidden row writes nothing, and neither do its child rows.
			if (row.Hidden)
				return;
			UltraGridLayout layout = this.layout;
			UltraGridBand band = row.Band;
			GridItemStyle style = new GridItemStyle();
			// With MergeWith filling only unset properties, the order sets precedence: the
			// selected style, then the row's own style, then the alternate style, then the base
			// row style.
			if (row.Selected)
				style.MergeWith(Merge(band == null ? null : band.SelectedRowStyle, layout.SelectedRowStyleDefault));
			style.MergeWith(row.Style);
			if (shown % 2 == 1)
				style.MergeWith(Merge(band == null ? null : band.RowAlternateStyle, layout.RowAlternateStyleDefault));
			style.MergeWith(Merge(band == null ? null : band.RowStyle, layout.RowStyleDefault));
			// An explicit row height is applied after merging, so it overrides every style.
			if (!row.Height.IsEmpty)
				style.Height = row.Height;
			// This id has the ClientID + "r_" + path form that SortPendingDeletions parses.
			writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "r_" + row.Path);
			AddStyle(writer, style);
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			foreach (UltraGridColumn column in columns)
			{
				// Cells are indexed by the column's position in its band, not in the visible list,
				// so hidden columns' cells are skipped.
				UltraGridCell cell = row.Cells[column.Index];
				if (cell != null)
				{
					AddStyle(writer, Merge(cell.Style, column.CellStyle));
					if (cell.ColSpan > 1)
						writer.AddAttribute(HtmlTextWriterAttribute.Colspan, cell.ColSpan.ToString(CultureInfo.InvariantCulture));
				}
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				string text = cell == null ? string.Empty : cell.Text;
				// NullText applies only to an existing cell with empty text and a null Value. The
				// band's NullText wins over the layout default.
				if (text.Length == 0 && band != null && cell != null && cell.Value == null)
					text = band.NullText.Length > 0 ? band.NullText : layout.NullTextDefault;
				writer.Write(text.Length == 0 ? "&nbsp;" : HttpUtility.HtmlEncode(text));
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
			// Child rows follow the row's own tr, inside a row of their own.
			if (row.Expanded && row.HasChildRows)
				this.RenderChildRows(writer, row, columns.Count);
		}

		// The pager row: numbered page links (or Prev/Next) posting "Page:n" back to the grid.
		private void RenderPager(HtmlTextWriter writer, int columnCount)
		{
			Pager pager = this.layout.Pager;
			int count = pager.PageCount, current = pager.CurrentPageIndex;
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			writer.AddAttribute(HtmlTextWriterAttribute.Colspan, Math.Max(1, columnCount).ToString(CultureInfo.InvariantCulture));
			// The enum name is lowercased for the HTML align attribute.
			writer.AddAttribute(HtmlTextWriterAttribute.Align, pager.Alignment.ToString().ToLowerInvariant());
			AddStyle(writer, pager.Style);
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			if (pager.StyleMode == PagerStyleMode.PrevNext)
			{
				// For example, with current 1 of 3, Prev is plain text and Next links to page 2.
				this.RenderPageLink(writer, current - 1, pager.PrevText, current > 1);
				writer.Write(' ');
				this.RenderPageLink(writer, current + 1, pager.NextText, current < count);
			}
			else
			{
				for (int page = 1; page <= count; page++)
				{
					if (page > 1)
						writer.Write(' ');
					// The current page is written as plain text, not a link.
					this.RenderPageLink(writer, page, page.ToString(CultureInfo.InvariantCulture), page != current);
				}
			}
			writer.RenderEndTag();
			writer.RenderEndTag();
		}

		private void RenderPageLink(HtmlTextWriter writer, int page, string text, bool enabled)
		{
			// Without a page there is no script manager to build a postback link, so only the text
			// is written.
			if (!enabled || this.Page == null)
			{
				writer.Write(HttpUtility.HtmlEncode(text));
				return;
			}
			// The href posts back to this control, and RaisePostBackEvent parses the "Page:n"
			// argument.
			writer.AddAttribute(HtmlTextWriterAttribute.Href, this.Page.ClientScript.GetPostBackClientHyperlink(this, "Page:" + page.ToString(CultureInfo.InvariantCulture)));
			writer.RenderBeginTag(HtmlTextWriterTag.A);
			writer.Write(HttpUtility.HtmlEncode(text));
			writer.RenderEndTag();
		}

		// A script object naming each client-side event that has a handler, e.g.
		// var G1_Events = {"MouseOver":"igcmbo_gridmouseover"};
		private void RenderClientSideEvents(HtmlTextWriter writer)
		{
			StringBuilder sb = new StringBuilder();
			// Only public instance string properties without indexers are taken as handlers.
			foreach (PropertyInfo property in typeof(ClientSideEvents).GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if (property.PropertyType != typeof(string) || property.GetIndexParameters().Length > 0)
					continue;
				string handler = (string)property.GetValue(this.layout.ClientSideEvents, null);
				if (string.IsNullOrEmpty(handler))
					continue;
				// This strips the 7-character "Handler" suffix, for example "MouseOverHandler"
				// becomes "MouseOver".
				string name = property.Name.EndsWith("Handler", StringComparison.Ordinal) ? property.Name.Substring(0, property.Name.Length - 7) : property.Name;
				// With addDoubleQuotes true, both name and handler are escaped and quoted. A comma
				// precedes every entry but the first.
				sb.Append(sb.Length == 0 ? "" : ",").Append(HttpUtility.JavaScriptStringEncode(name, true)).Append(':').Append(HttpUtility.JavaScriptStringEncode(handler, true));
			}
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "text/javascript");
			writer.RenderBeginTag(HtmlTextWriterTag.Script);
			// With no handlers this writes "{}", so the variable always exists.
			writer.Write("var " + this.ClientID + "_Events = {" + sb + "};");
			writer.RenderEndTag();
		}

		// The first value that is set (not negative).
		private static int Pick(int own, int byDefault)
		{
			// Zero counts as set: Pick(0, 3) is 0, while Pick(-1, 3) is 3.
			return own >= 0 ? own : byDefault;
		}

		// A style taking, for each property, the first of the styles that sets it.
		private static GridItemStyle Merge(params GridItemStyle[] styles)
		{
			GridItemStyle merged = new GridItemStyle();
			foreach (GridItemStyle style in styles)
				if (style != null && !style.IsEmpty)
					merged.MergeWith(style);
			return merged;
		}

		private void AddStyle(HtmlTextWriter writer, System.Web.UI.WebControls.Style style)
		{
			if (style == null || style.IsEmpty)
				return;
			// GetStyleAttributes resolves URLs against this control, and Value gives the inline
			// CSS string.
			string css = style.GetStyleAttributes(this).Value;
			if (!string.IsNullOrEmpty(css))
				writer.AddAttribute(HtmlTextWriterAttribute.Style, css);
		}
	}
}
