/*
 * Drives the web grid the way a page would: it binds the grid to a table, a data set or a data
 * source control, renders it to HTML and parses that as XML, pages it, and saves and reloads its
 * view state as a postback does. Products supplies five rows, one with HTML in its name and one
 * with a null price. NewGrid adds each grid to a page and starts view-state tracking. Non-public
 * Control methods such as SaveViewState and LoadViewState are reached through Invoke, and Render
 * captures RenderControl's output as a string. Other tests build rows and bands by hand to check
 * insertion, depth-first walking, deletion order, presets and copying of client-side events.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Web.UI;
using System.Xml;
using Infragistics.WebUI.UltraWebGrid;
using Xunit;

namespace Pelvalio.Tests.UltraWebGrid
{
	/// <summary>The grid on a page: binding, rendering, paging and its state across a postback.</summary>
	public class UltraWebGridTests
	{
		/// <summary>
		/// "Coffee &lt;b&gt;" checks that cell text is encoded when rendered, and Milk's DBNull
		/// price checks null reads and filtering.
		/// </summary>
		private static DataTable Products()
		{
			DataTable table = new DataTable("Products");
			table.Columns.Add("Id", typeof(int));
			table.Columns.Add("Name", typeof(string));
			table.Columns.Add("Price", typeof(decimal));
			table.Rows.Add(1, "Tea", 2.5m);
			table.Rows.Add(2, "Coffee <b>", 3m);
			table.Rows.Add(3, "Milk", DBNull.Value);
			table.Rows.Add(4, "Cocoa", 4m);
			table.Rows.Add(5, "Juice", 1m);
			return table;
		}

		private static Infragistics.WebUI.UltraWebGrid.UltraWebGrid NewGrid(Page page)
		{
			// The ID G1 is the base for the rendered table id, the row ids, the hidden field name
			// and the postback target asserted below.
			Infragistics.WebUI.UltraWebGrid.UltraWebGrid grid = new Infragistics.WebUI.UltraWebGrid.UltraWebGrid("G1");
			page.Controls.Add(grid);
			// Starts view-state tracking as the page would. In ASP.NET, only changes made after
			// tracking starts are kept in saved view state, so settings made later reach
			// SaveViewState.
			Invoke(grid, "TrackViewState");
			return grid;
		}

		private static object Invoke(Control control, string method, params object[] args)
		{
			// Picks the parameterless overload when no arguments are given and the one-object
			// overload otherwise, which fits TrackViewState, SaveViewState and
			// LoadViewState(object). If no such method is found, GetMethod returns null and the
			// call throws a NullReferenceException.
			return typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null,
				args.Length == 0 ? Type.EmptyTypes : new Type[] { typeof(object) }, null).Invoke(control, args);
		}

		private static string Render(Control control)
		{
			StringWriter text = new StringWriter();
			control.RenderControl(new HtmlTextWriter(text));
			return text.ToString();
		}

		[Fact]
		public void Binding_makes_a_column_per_field_and_a_row_of_cells_per_record()
		{
			Infragistics.WebUI.UltraWebGrid.UltraWebGrid grid = NewGrid(new Page());
			grid.DataSource = Products();
			grid.DataBind();

			// Columns is band 0's own column collection, not a copy.
			Assert.Same(grid.Bands[0].Columns, grid.Columns);
			Assert.Equal(3, grid.Columns.Count);
			UltraGridColumn price = grid.Columns.FromKey("Price");
			Assert.Equal(2, price.Index);
			Assert.Equal("Price", price.Header.Caption);
			Assert.Equal("Price", price.BaseColumnName);
			Assert.True(price.IsBound);
			// DataType is kept as a type name string, which Type.GetType turns back into decimal.
			Assert.Equal(typeof(decimal), Type.GetType(price.DataType));
			// ConvertToType parses text into the column's decimal type.
			Assert.Equal(3.5m, price.ConvertToType("3.5"));

			Assert.Equal(5, grid.Rows.Count);
			UltraGridRow coffee = grid.Rows[1];
			Assert.Equal(2, coffee.Cells[0].Value);
			Assert.Equal("Coffee <b>", coffee.Cells.FromKey("Name").Text);
			Assert.Same(coffee, coffee.Cells[0].Row);
			// Milk's DBNull price reads back as null.
			Assert.Null(grid.Rows[2].GetCellValue(price));
			// The match ignores case here: "coc" finds the Name cell of Cocoa in row 3, and not
			// Coffee, which does not contain it.
			Assert.Same(grid.Rows[3].Cells[1], grid.Columns.FromKey("Name").Find("coc", true, true));

			// The combo narrows band 0 with SelectWhere/SelectSort and binds again.
			grid.Bands[0].SelectWhere = "Price > 1";
			grid.Bands[0].SelectSort = "Price DESC";
			grid.DataBind();
			// "Price > 1" drops Juice at 1 and Milk's null; the rest sort by price downward: Cocoa
			// 4, Coffee 3, Tea 2.5.
			Assert.Equal(new object[] { "Cocoa", "Coffee <b>", "Tea" }, new object[] { grid.Rows[0].Cells[1].Value, grid.Rows[1].Cells[1].Value, grid.Rows[2].Cells[1].Value });
			Assert.Equal(3, grid.Rows.Count);
			// Binding again keeps three columns and does not add a second set.
			Assert.Equal(3, grid.Columns.Count);

			// A data set's table is picked by DataMember, which names the band's table too.
			DataSet set = new DataSet();
			// The empty first table shows that the table is chosen by name, not by position.
			set.Tables.Add(new DataTable("Empty"));
			set.Tables.Add(Products());
			Infragistics.WebUI.UltraWebGrid.UltraWebGrid other = NewGrid(new Page());
			other.DataSource = set;
			other.DataMember = "Products";
			other.DataBind();
			Assert.Equal(5, other.Rows.Count);
			Assert.Equal("Products", other.Bands[0].BaseTableName);
		}

		/// <summary>
		/// A minimal data source control whose view returns the Products default view for any view
		/// name it is asked for.
		/// </summary>
		private sealed class TableSource : DataSourceControl
		{
			protected override DataSourceView GetView(string viewName)
			{
				return new TableView(this);
			}

			private sealed class TableView : DataSourceView
			{
				public TableView(IDataSource owner) : base(owner, "") { }

				protected override System.Collections.IEnumerable ExecuteSelect(DataSourceSelectArguments arguments)
				{
					return Products().DefaultView;
				}
			}
		}

		[Fact]
		public void A_grid_named_to_a_data_source_control_binds_from_it()
		{
			Page page = new Page();
			page.Controls.Add(new TableSource { ID = "Source" });
			Infragistics.WebUI.UltraWebGrid.UltraWebGrid grid = NewGrid(page);
			// The source was added to the same page so the grid can find it there by this ID.
			grid.DataSourceID = "Source";
			grid.DataBind();
			Assert.Equal(5, grid.Rows.Count);
			Assert.Equal("Juice", grid.Rows[4].Cells.FromKey("Name").Value);
		}

		[Fact]
		public void Indexers_and_FromKey_return_null_on_a_miss()
		{
			// This grid is built without NewGrid or binding. It still has one band, and
			// out-of-range indexes and missing keys give null instead of throwing.
			Infragistics.WebUI.UltraWebGrid.UltraWebGrid grid = new Infragistics.WebUI.UltraWebGrid.UltraWebGrid("G");
			Assert.Single(grid.Bands);
			Assert.Null(grid.Rows[-1]);
			Assert.Null(grid.Rows[0]);
			Assert.Null(grid.Bands[-1]);
			Assert.Null(grid.Columns[0]);
			Assert.Null(grid.Columns.FromKey(null));
			Assert.Null(grid.DisplayLayout.SelectedRows[0]);
			Assert.Equal("", grid.Bands[0].Key);
			Assert.Equal("", grid.Bands[0].SelectWhere);
			Assert.Equal("", grid.BoundDataSourceID);

			grid.Columns.Add(new UltraGridColumn("A", "Column0", ColumnType.NotSet, null));
			UltraGridRow row = new UltraGridRow();
			row.Cells.Add(new UltraGridCell());
			grid.Rows.Add(row);
			Assert.Null(grid.Columns.FromKey("B"));
			Assert.Null(row.Cells.FromKey("B"));
			// The row has only one cell, so index 1 is out of range and gives null.
			Assert.Null(row.Cells[1]);
			Assert.Same(row.Cells[0], row.Cells.FromKey("A"));
		}

		[Fact]
		public void The_page_shows_its_rows_and_the_pager_moves_between_pages()
		{
			Infragistics.WebUI.UltraWebGrid.UltraWebGrid grid = NewGrid(new Page());
			grid.DataSource = Products();
			grid.DataBind();
			Pager pager = grid.DisplayLayout.Pager;
			pager.AllowPaging = true;
			pager.PageSize = 2;
			// Five rows at two per page make three pages.
			Assert.Equal(3, pager.PageCount);

			// Page indexes count from 1, so page 2 holds rows 3 and 4, Milk and Cocoa.
			pager.CurrentPageIndex = 2;
			string html = Render(grid);
			Assert.DoesNotContain(">Tea<", html);
			Assert.Contains(">Milk<", html);
			Assert.Contains(">Cocoa<", html);
			Assert.DoesNotContain(">Juice<", html);
			// Each page link posts back "Page:n" with the grid's ID. Quotes are turned into &#39;
			// first, so the pattern matches whether the renderer writes them raw or encoded.
			Assert.Matches("<a href=\"javascript:__doPostBack\\(&#39;G1&#39;,&#39;Page:3&#39;\\)\">3</a>", html.Replace("'", "&#39;"));

			int raised = 0;
			// The handler counts its calls and cancels any move past the last page.
			grid.PageIndexChanged += (s, e) => { raised++; e.Cancel = e.NewPageIndex > pager.PageCount; };
			((IPostBackEventHandler)grid).RaisePostBackEvent("Page:3");
			Assert.Equal(3, pager.CurrentPageIndex);
			Assert.Contains(">Juice<", Render(grid));
			// A move from page 3 to page 9 raises the event a second time but is cancelled, so the
			// page stays at 3 and raised ends at 2.
			grid.OnPageIndexChanged(9, 3);
			Assert.Equal(3, pager.CurrentPageIndex);
			Assert.Equal(2, raised);
		}

		[Fact]
		public void Render_writes_a_table_with_styles_and_the_client_event_handlers()
		{
			Page page = new Page();
			Infragistics.WebUI.UltraWebGrid.UltraWebGrid grid = NewGrid(page);
			grid.DataSource = Products();
			grid.DataBind();
			UltraGridLayout layout = grid.DisplayLayout;
			layout.FrameStyle.BorderWidth = 1;
			layout.RowStyleDefault.BackColor = Color.White;
			layout.RowAlternateStyleDefault.BackColor = Color.Silver;
			layout.HeaderStyleDefault.Font.Bold = true;
			layout.ClientSideEvents.MouseOverHandler = "igcmbo_gridmouseover";
			layout.ClientSideEvents.AfterRowActivateHandler = "rowActivated";
			layout.SelectedRows.Add(grid.Rows[0]);
			layout.SelectedRowStyleDefault.BackColor = Color.Navy;

			XmlDocument doc = new XmlDocument();
			// The output is wrapped in one root element so XmlDocument can load it, and &nbsp; is
			// replaced by its numeric form because XML does not know HTML's named entities.
			doc.LoadXml("<page>" + Render(grid).Replace("&nbsp;", "&#160;") + "</page>");
			XmlElement table = (XmlElement)doc.SelectSingleNode("/page/table[@id='G1']");
			Assert.Contains("border-width:1px", table.GetAttribute("style"));
			Assert.Equal("Id Name Price", string.Join(" ", Texts(table.SelectNodes("tr/th"))));
			Assert.Contains("font-weight:bold", ((XmlElement)table.SelectSingleNode("tr/th")).GetAttribute("style"));
			XmlNodeList rows = table.SelectNodes("tr[td]");
			Assert.Equal(5, rows.Count);
			// "Coffee <b>" reads back as text, so the renderer encoded the markup instead of
			// writing a bold element.
			Assert.Equal("2 Coffee <b> 3", string.Join(" ", Texts(rows[1].SelectNodes("td"))));
			// The selected row's Navy overrides the row style; after it, rows alternate Silver and
			// White.
			Assert.Contains("background-color:Navy", ((XmlElement)rows[0]).GetAttribute("style"));
			Assert.Contains("background-color:Silver", ((XmlElement)rows[1]).GetAttribute("style"));
			Assert.Contains("background-color:White", ((XmlElement)rows[2]).GetAttribute("style"));
			Assert.Equal("G1r_1", ((XmlElement)rows[1]).GetAttribute("id"));
			// The hidden field named after the grid holds the active row, a bar, then the selected
			// row indices; "|0" means no active row and row 0 selected.
			Assert.Equal("|0", ((XmlElement)doc.SelectSingleNode("/page/input[@name='G1']")).GetAttribute("value"));
			string script = doc.SelectSingleNode("/page/script").InnerText;
			Assert.Contains("var G1_Events = {", script);
			Assert.Contains("\"MouseOver\":\"igcmbo_gridmouseover\"", script);
			Assert.Contains("\"AfterRowActivate\":\"rowActivated\"", script);

			layout.ColHeadersVisibleDefault = ShowMarginInfo.No;
			// With column headers turned off, the header cells disappear from the output.
			Assert.DoesNotContain("<th", Render(grid));
		}

		[Fact]
		public void An_expanded_row_shows_its_child_rows_under_their_bands_captions()
		{
			Infragistics.WebUI.UltraWebGrid.UltraWebGrid grid = NewGrid(new Page());
			// The last argument becomes the cell value of each newly inserted row, as the "new"
			// value in the nav-bar test shows.
			grid.Columns.Add(new UltraGridColumn("Order", "Order", ColumnType.NotSet, "A-1"));
			UltraGridBand lines = new UltraGridBand();
			lines.Columns.Add(new UltraGridColumn("Item", "Item", ColumnType.NotSet, "Tea"));
			grid.Bands.Add(lines);
			// Inserts a top row, then a child under it, which falls in the second band, then a
			// second top row.
			UltraGridRow order = grid.ApplyPendingInsertion(null, false, -1);
			grid.ApplyPendingInsertion(order, false, -1);
			grid.ApplyPendingInsertion(null, false, -1);

			// While its parent is collapsed, the child row is not rendered at all.
			Assert.DoesNotContain("Tea", Render(grid));
			order.Expand(false);
			XmlDocument doc = new XmlDocument();
			doc.LoadXml("<page>" + Render(grid) + "</page>");
			XmlNodeList rows = doc.SelectNodes("/page/table/tr");
			// The four rows are the header row, the order, a row holding the child table, and the
			// second top row.
			Assert.Equal(4, rows.Count);
			XmlNode child = rows[2].SelectSingleNode("td/table");
			Assert.Equal("Item", child.SelectSingleNode("tr/th").InnerText);
			// A child row's id adds its own index to its parent's, so G1r_0_0 is child 0 of row 0.
			Assert.Equal("Tea", child.SelectSingleNode("tr[@id='G1r_0_0']/td").InnerText);
			Assert.Equal("G1r_1", ((XmlElement)rows[3]).GetAttribute("id"));
		}

		private static string[] Texts(XmlNodeList nodes)
		{
			string[] texts = new string[nodes.Count];
			for (int i = 0; i < texts.Length; i++)
				texts[i] = nodes[i].InnerText;
			return texts;
		}

		[Fact]
		public void The_grid_keeps_its_rows_layout_and_active_and_selected_rows_across_a_postback()
		{
			Infragistics.WebUI.UltraWebGrid.UltraWebGrid grid = NewGrid(new Page());
			grid.DataSource = Products();
			grid.DataBind();
			grid.DisplayLayout.ClientSideEvents.MouseUpHandler = "up";
			grid.DisplayLayout.Pager.AllowPaging = true;
			grid.DisplayLayout.RowStyleDefault.BackColor = Color.Red;
			grid.DisplayLayout.ActiveRow = grid.Rows[1];
			grid.Rows[3].Selected = true;
			ObjectStateFormatter formatter = new ObjectStateFormatter();
			// The state is serialized and read back with ObjectStateFormatter, so only what
			// survives that round trip is checked, as between requests.
			string saved = formatter.Serialize(Invoke(grid, "SaveViewState"));

			// The postback: a new page and grid, loaded from the view state and the posted field.
			Infragistics.WebUI.UltraWebGrid.UltraWebGrid back = NewGrid(new Page());
			Invoke(back, "LoadViewState", formatter.Deserialize(saved));
			Assert.Equal(5, back.Rows.Count);
			Assert.Equal(3, back.Columns.Count);
			Assert.Equal("Name", back.Columns[1].Key);
			Assert.Equal("System.Decimal", back.Columns[2].DataType);
			Assert.Equal("Coffee <b>", back.Rows[1].Cells.FromKey("Name").Text);
			Assert.Equal(2.5m, back.Rows[0].Cells[2].Value);
			Assert.Equal("up", back.DisplayLayout.ClientSideEvents.MouseUpHandler);
			Assert.True(back.DisplayLayout.Pager.AllowPaging);
			Assert.Equal(Color.Red, back.DisplayLayout.RowStyleDefault.BackColor);
			Assert.Same(back.Rows[1], back.DisplayLayout.ActiveRow);
			Assert.Same(back.Rows[3], back.DisplayLayout.SelectedRows[0]);

			// The posted value "4|0,2" makes row 4 active and replaces the selection of row 3 with
			// rows 0 and 2.
			NameValueCollection posted = new NameValueCollection { { "G1", "4|0,2" } };
			Assert.True(back.LoadPostData("G1", posted));
			Assert.Same(back.Rows[4], back.DisplayLayout.ActiveRow);
			Assert.Equal(2, back.DisplayLayout.SelectedRows.Count);
			Assert.True(back.Rows[2].Selected);
			Assert.False(back.Rows[3].Selected);
			// Posting the same value again changes nothing, so LoadPostData reports no change.
			Assert.False(back.LoadPostData("G1", posted));

			// And once more: state loaded on a postback is saved again.
			Infragistics.WebUI.UltraWebGrid.UltraWebGrid third = NewGrid(new Page());
			// The state loaded from the postback, together with the posted active and selected
			// rows, survives a second save and load.
			Invoke(third, "LoadViewState", formatter.Deserialize(formatter.Serialize(Invoke(back, "SaveViewState"))));
			Assert.Equal(5, third.Rows.Count);
			Assert.Same(third.Rows[4], third.DisplayLayout.ActiveRow);
			Assert.True(third.Rows[0].Selected);
			Assert.Equal(Color.Red, third.DisplayLayout.RowStyleDefault.BackColor);
		}

		[Fact]
		public void Rows_are_walked_depth_first_inserted_and_deleted_as_the_nav_bar_asks()
		{
			// The first band added (as markup adds them) replaces the grid's untouched band.
			Infragistics.WebUI.UltraWebGrid.UltraWebGrid grid = new Infragistics.WebUI.UltraWebGrid.UltraWebGrid("G");
			UltraGridBand parsed = new UltraGridBand();
			grid.Bands.Add(parsed);
			Assert.Same(parsed, Assert.Single(grid.Bands));
			grid.Columns.Add(new UltraGridColumn("Name", "Name", ColumnType.NotSet, "new"));
			grid.Bands.Add(new UltraGridBand());
			Assert.Equal(2, grid.Bands.Count);
			// Rows a and b are appended. The call with true and 0 puts top first, giving the order
			// top, a, b, and the last call adds child under a in band 1.
			UltraGridRow a = grid.ApplyPendingInsertion(null, false, -1);
			UltraGridRow b = grid.ApplyPendingInsertion(null, false, -1);
			UltraGridRow top = grid.ApplyPendingInsertion(null, true, 0);
			UltraGridRow child = grid.ApplyPendingInsertion(a, false, -1);
			Assert.Same(top, grid.Rows[0]);
			Assert.Equal("new", top.Cells.FromKey("Name").Value);
			Assert.Same(grid.Bands[1], child.Band);
			Assert.Equal(1, child.Level);
			Assert.Same(a, child.ParentRow);

			RowsCollection rows = grid.Rows;
			// Depth-first order goes a, its child, then b, with nothing after b; going backwards,
			// a's child comes before b.
			Assert.Same(child, rows.GetNextRowDepthFirst(a));
			Assert.Same(b, child.ParentCollection.GetNextRowDepthFirst(child));
			Assert.Null(rows.GetNextRowDepthFirst(b));
			Assert.Same(child, rows.GetPreviousRowDepthFirst(b));
			Assert.Same(a, child.ParentCollection.GetPreviousRowDepthFirst(child));

			XmlDocument doc = new XmlDocument();
			XmlElement deletions = doc.CreateElement("DeletedRows");
			foreach (string name in new string[] { "Gr_0", "Gr_1_0", "Gr_2", "Gr_1" })
				deletions.AppendChild(doc.CreateElement(name));
			grid.SortPendingDeletions(deletions);
			// Higher indexes come first and a child comes before its parent, so each deletion
			// leaves the positions of the rows still to be deleted unchanged.
			Assert.Equal("Gr_2 Gr_1_0 Gr_1 Gr_0", Names(deletions));

			grid.DisplayLayout.ActiveRow = b;
			grid.DisplayLayout.SelectedRows.Add(b);
			// Deleting b, the active and selected row, leaves top and a, and clears both the
			// active row and the selection.
			grid.ApplyPendingDeletion(b);
			Assert.Equal(2, grid.Rows.Count);
			Assert.Null(grid.DisplayLayout.ActiveRow);
			Assert.Equal(0, grid.DisplayLayout.SelectedRows.Count);
		}

		private static string Names(XmlElement element)
		{
			string names = "";
			foreach (XmlNode node in element.ChildNodes)
				names += (names.Length == 0 ? "" : " ") + node.Name;
			return names;
		}

		[Fact]
		public void A_preset_saved_from_one_grid_loads_into_another()
		{
			Infragistics.WebUI.UltraWebGrid.UltraWebGrid grid = new Infragistics.WebUI.UltraWebGrid.UltraWebGrid("G");
			grid.DisplayLayout.FrameStyle.BackColor = Color.Red;
			grid.DisplayLayout.Pager.PageSize = 3;
			grid.DisplayLayout.ClientSideEvents.MouseUpHandler = "up";
			// A GUID makes the temp file name unique, and the finally block deletes the file even
			// when an assert fails.
			string path = Path.Combine(Path.GetTempPath(), "grid-preset-" + Guid.NewGuid().ToString("N") + ".xml");
			try
			{
				// The preset written here holds the frame colour, the page size and the client
				// handler, and all three are checked on the second grid.
				Infragistics.WebUI.Util.Serialization.Serializer.SavePreset(grid, path, "Red", "", Infragistics.WebUI.PresetType.All);
				Infragistics.WebUI.UltraWebGrid.UltraWebGrid other = new Infragistics.WebUI.UltraWebGrid.UltraWebGrid("H");
				other.LoadPreset(path, false);
				Assert.Equal(Color.Red, other.DisplayLayout.FrameStyle.BackColor);
				Assert.Equal(3, other.DisplayLayout.Pager.PageSize);
				Assert.Equal("up", other.DisplayLayout.ClientSideEvents.MouseUpHandler);
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void Copying_client_side_events_takes_every_handler()
		{
			ClientSideEvents from = new ClientSideEvents { AfterSortColumnHandler = "sorted", AfterRowUpdateHandler = "updated", BeforeRowUpdateHandler = "updating", XmlVirtualScrollHandler = "scroll" };
			// CopyFrom returns the target, so the copy can be taken in the same expression.
			ClientSideEvents to = new ClientSideEvents().CopyFrom(from);
			Assert.Equal("sorted", to.AfterSortColumnHandler);
			Assert.Equal("updated", to.AfterRowUpdateHandler);
			Assert.Equal("updating", to.BeforeRowUpdateHandler);
			Assert.Equal("scroll", to.XmlVirtualScrollHandler);
		}
	}
}
