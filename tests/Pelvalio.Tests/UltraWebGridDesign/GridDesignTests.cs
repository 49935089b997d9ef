/*
 * Tests the grid's design-time tools against grids made by GridDesignEntries: the feature picker
 * tree, the bands and columns collection editor, the rows editor, the reader for old XML layout
 * files, and the Cancel button of the designer dialog. Find walks the control tree to reach child
 * controls, Node finds tree nodes by key, and Click presses toolbar buttons. The design grid
 * starts with bands Orders and Lines, columns Id and Name in Orders, and rows "1 First" and "2
 * Second", and its Host records change notices in Log.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using ITemplate = System.Web.UI.ITemplate;
using System.Windows.Forms;
using System.Xml;
using DesignHost;
using Infragistics.WebUI.UltraWebGrid;
using Infragistics.WebUI.UltraWebGrid.Design;
using Infragistics.Win.UltraWinTree;
using Xunit;
using Grid = Infragistics.WebUI.UltraWebGrid.UltraWebGrid;
using Control = System.Windows.Forms.Control;

namespace Pelvalio.Tests.UltraWebGridDesign
{
	/// <summary>The grid's design parts: feature picker, bands and columns editor, old layout files, the designer dialog's cancel.</summary>
	public class GridDesignTests
	{
		/// <summary>
		/// Searches the control tree depth first: each child is checked before its own children,
		/// and the first match in that order is returned, or null if none matches. A null match
		/// accepts any control of type T.
		/// </summary>
		private static T Find<T>(Control parent, Func<T, bool> match = null) where T : Control
		{
			foreach (Control child in parent.Controls)
			{
				T found = child as T;
				if (found != null && (match == null || match(found)))
					return found;
				found = Find(child, match);
				if (found != null)
					return found;
			}
			return null;
		}

		private static UltraTreeNode Node(UltraTree tree, string key)
		{
			return Find(tree.Nodes, key);
		}

		/// <summary>
		/// Searches the node tree depth first for an exact key and returns the first node found, or
		/// null.
		/// </summary>
		private static UltraTreeNode Find(TreeNodesCollection nodes, string key)
		{
			foreach (UltraTreeNode node in nodes)
			{
				if (node.Key == key)
					return node;
				UltraTreeNode found = Find(node.Nodes, key);
				if (found != null)
					return found;
			}
			return null;
		}

		[Fact]
		public void TheFeaturePickerShowsTheLayoutAndSetsWhatIsChecked()
		{
			Grid grid = GridDesignEntries.Grid(new Host());
			grid.DisplayLayout.AllowSortingDefault = AllowSorting.OnClient;
			FeaturePicker picker = new FeaturePicker();
			picker.Initialize(grid);
			UltraTree tree = Find<UltraTree>(picker);

			// The picker starts from the grid's layout, so the OnClient sorting set above shows as
			// checked.
			Assert.Equal(CheckState.Checked, Node(tree, "Sorting_AllowSorting_OnClient").CheckedState);

			// Checking a node writes its value to the grid and unchecks the other node of the same
			// group, as the OnClient check below shows.
			Node(tree, "Sorting_AllowSorting_No").CheckedState = CheckState.Checked;
			Node(tree, "Updating_AllowUpdate_RowTemplateOnly").CheckedState = CheckState.Checked;
			Node(tree, "FixedHeaders_Indicator_Button").CheckedState = CheckState.Checked;
			Assert.Equal(AllowSorting.No, grid.DisplayLayout.AllowSortingDefault);
			Assert.Equal(CheckState.Unchecked, Node(tree, "Sorting_AllowSorting_OnClient").CheckedState);
			Assert.Equal(AllowUpdate.RowTemplateOnly, grid.DisplayLayout.AllowUpdateDefault);
			Assert.Equal(FixedHeaderIndicator.Button, grid.DisplayLayout.FixedHeaderIndicatorDefault);

			// AJAX on renders through XML and loads on demand; off goes back to the automatic level.
			Node(tree, "AJAX_Enable").CheckedState = CheckState.Checked;
			Assert.Equal(BrowserLevel.Xml, grid.Browser);
			Assert.Equal(LoadOnDemand.Xml, grid.DisplayLayout.LoadOnDemand);
			Assert.Equal(CheckState.Checked, Node(tree, "XmlRender_Enable").CheckedState);
			Assert.False(Node(tree, "XmlRendering").Enabled);
			Node(tree, "AJAX_Disable").CheckedState = CheckState.Checked;
			Assert.Equal(BrowserLevel.Auto, grid.Browser);
			Assert.Equal(LoadOnDemand.NotSet, grid.DisplayLayout.LoadOnDemand);
			Assert.True(Node(tree, "XmlRendering").Enabled);
		}

		/// <summary>Clicks the toolbar button, or the item of its drop-down.</summary>
		private static void Click(WebGridCollectionEditor editor, string text, string menuItem = null)
		{
			// Finds the ToolStrip inside the CollectionEditorToolbar and matches the button by its
			// exact text; First throws if no item has that text.
			ToolStrip strip = Find<ToolStrip>(Find<Infragistics.WebUI.Design.CollectionEditorToolbar>(editor));
			ToolStripItem item = strip.Items.Cast<ToolStripItem>().First(i => i.Text == text);
			if (menuItem == null)
			{
				item.PerformClick();
				return;
			}
			ToolStripDropDownItem drop = (ToolStripDropDownItem)item;
			// Opens the drop-down, clicks the item with the given text, then closes the drop-down.
			drop.ShowDropDown();
			drop.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == menuItem).PerformClick();
			drop.HideDropDown();
		}

		[Fact]
		public void TheBandsAndColumnsEditorAddsRemovesMovesAndClears()
		{
			Grid grid = GridDesignEntries.Grid(new Host());
			WebGridCollectionEditor editor = new WebGridCollectionEditor(grid.Bands);
			editor.Bands = grid.Bands;
			UltraTree tree = Find<UltraTree>(editor);
			// Each band is shown as a top node whose text is built from its key.
			Assert.Equal(new[] { "Band ['Orders'] - ''", "Band ['Lines'] - ''" }, tree.Nodes.Cast<UltraTreeNode>().Select(n => n.Text));

			// A column of the first band selected: Add adds a column to that band, Move Up moves it before the others.
			tree.Nodes[0].Nodes[1].Selected = true;
			// With Name selected, the new column lands in band 0, making three columns.
			Click(editor, "Add", "Add New Column");
			Assert.Equal(3, grid.Bands[0].Columns.Count);
			Click(editor, "Move Up");
			// The new column has an empty key and ends up between Id and Name.
			Assert.Equal(new[] { "Id", "", "Name" }, grid.Bands[0].Columns.Cast<UltraGridColumn>().Select(c => c.Key));

			// The second band selected: Move Up puts it first, Remove drops it.
			tree.Nodes[1].Selected = true;
			Click(editor, "Move Up");
			Assert.Equal(new[] { "Lines", "Orders" }, grid.Bands.Cast<UltraGridBand>().Select(b => b.Key));
			// The node text follows the band after the move.
			Assert.Equal("Band ['Lines'] - ''", tree.Nodes[0].Text);
			Click(editor, "Remove");
			Assert.Equal(new[] { "Orders" }, grid.Bands.Cast<UltraGridBand>().Select(b => b.Key));
			// After Remove, the property grid shows the remaining band.
			Assert.Same(grid.Bands[0], Find<PropertyGrid>(editor).SelectedObject);

			// Clear leaves one empty band.
			Click(editor, "Clear");
			Assert.Equal(1, grid.Bands.Count);
			Assert.Equal(0, grid.Bands[0].Columns.Count);
			Assert.Equal(1, tree.Nodes.Count);
		}

		[Fact]
		public void TheRowsEditorWritesItsRowsOnCommitOnly()
		{
			Host host = new Host();
			Grid grid = GridDesignEntries.Grid(host);
			Infragistics.WebUI.UltraWebGrid.Design.Panes.RowsEditorControl editor = new Infragistics.WebUI.UltraWebGrid.Design.Panes.RowsEditorControl { WebGrid = grid };
			// The editor shows the rows in a DataTable with one column per grid column.
			System.Data.DataTable rows = (System.Data.DataTable)Find<DataGridView>(editor).DataSource;
			Assert.Equal(new[] { "Id", "Name" }, rows.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName));
			Assert.Equal("Second", rows.Rows[1]["Name"]);

			rows.Rows[0]["Name"] = "One";
			rows.Rows[1].Delete();
			rows.Rows.Add("3", "Third");
			// Edits to the table have not reached the grid yet, so row 0 still reads First.
			Assert.Equal("First", grid.Rows[0].Cells[1].Value);
			editor.CancelChanges();
			Assert.Equal(2, grid.Rows.Count);

			// The table is taken from the view again for the second round of edits.
			rows = (System.Data.DataTable)Find<DataGridView>(editor).DataSource;
			rows.Rows[0]["Name"] = "One";
			rows.Rows[1].Delete();
			// Add Row adds an empty row to the view, to be filled in.
			Find<Button>(editor, b => b.Text == "Add Row").PerformClick();
			DataGridView view = Find<DataGridView>(editor);
			Assert.Equal(2, view.Rows.Count);
			// The new row is current and already in edit mode, so its values can be set directly.
			Assert.Equal(1, view.CurrentCell.RowIndex);
			Assert.True(view.IsCurrentCellInEditMode);
			view.CurrentCell.Value = "3";
			view.Rows[1].Cells[1].Value = "Third";
			editor.CommitChanges();
			// Commit applies all three edits: row 1 is renamed One, Second is deleted, and "3
			// Third" is added.
			Assert.Equal(new[] { "1 One", "3 Third" }, grid.Rows.Cast<UltraGridRow>().Select(r => r.Cells[0].Value + " " + r.Cells[1].Value));
			Assert.Contains("changed: Grid1.Rows", host.Log);
		}

		/// <summary>
		/// An old layout file with two bands, Orders with two columns and Lines with one, two top
		/// rows of which the first has a child row, and styles and sizes on DisplayLayout. Colours
		/// are written as signed ARGB integers.
		/// </summary>
		private const string Layout =
			"<UltraWebGrid><DisplayLayout TableLayout=\"Fixed\" ColWidthDefault=\"80px\" RowHeightDefault=\"20px\">" +
			"<HeaderStyleDefault BackColor=\"-16776961\"></HeaderStyleDefault>" +
			"<Bands><Band Key=\"Orders\" AllowAdd=\"Yes\"><Columns>" +
			"<Column Key=\"Id\" HeaderText=\"Number\"></Column><Column Key=\"Name\" HeaderText=\"Name\" Hidden=\"true\"></Column>" +
			"</Columns></Band><Band Key=\"Lines\"><Columns><Column Key=\"Item\"></Column></Columns></Band></Bands>" +
			"<Rows><Row><Cells><Cell Text=\"1\"></Cell><Cell Text=\"First\"></Cell></Cells>" +
			"<Rows><Row><Cells><Cell Text=\"Tea\"></Cell></Cells></Row></Rows></Row>" +
			"<Row><Cells><Cell Text=\"2\"></Cell><Cell Text=\"Second\"></Cell></Cells></Row></Rows>" +
			"</DisplayLayout></UltraWebGrid>";

		[Fact]
		public void AnOldLayoutFileReplacesTheBandsAndFillsRowsAndStyles()
		{
			Grid grid = new Grid("G1");
			grid.Bands[0].Key = "Old";
			// The bands in the file replace the grid's Old band instead of being added after it.
			new XmlRead().LoadLayout(grid.DisplayLayout, new XmlTextReader(new StringReader(Layout)), true, true, true, true);

			Assert.Equal(new[] { "Orders", "Lines" }, grid.Bands.Cast<UltraGridBand>().Select(b => b.Key));
			Assert.Equal(AllowAddNew.Yes, grid.Bands[0].AllowAdd);
			Assert.Equal(new[] { "Number", "Name" }, grid.Bands[0].Columns.Cast<UltraGridColumn>().Select(c => c.HeaderText));
			Assert.True(grid.Bands[0].Columns[1].Hidden);
			Assert.Equal("Item", grid.Bands[1].Columns[0].Key);
			Assert.Equal(TableLayout.Fixed, grid.DisplayLayout.TableLayout);
			Assert.Equal(System.Web.UI.WebControls.Unit.Pixel(80), grid.DisplayLayout.ColWidthDefault);
			Assert.Equal(System.Drawing.Color.FromArgb(-16776961), grid.DisplayLayout.HeaderStyleDefault.BackColor);

			// Top rows belong to the first band, their child rows to the second.
			Assert.Equal(2, grid.Rows.Count);
			Assert.Equal(new[] { "1", "First" }, grid.Rows[0].Cells.Cast<UltraGridCell>().Select(c => c.Text));
			Assert.Equal("Second", grid.Rows[1].Cells[1].Text);
			Assert.Same(grid.Bands[1], grid.Rows[0].Rows.Band);
			Assert.Equal("Tea", grid.Rows[0].Rows[0].Cells[0].Text);

			// Self-closing cells are each read, and a style after the rows is still read.
			new XmlRead().LoadLayout(grid.DisplayLayout, new XmlTextReader(new StringReader(
				"<UltraWebGrid><DisplayLayout><Rows><Row><Cells><Cell Text=\"3\"/><Cell Text=\"Third\"/></Cells></Row></Rows>" +
				"<FrameStyle BackColor=\"-65536\"></FrameStyle></DisplayLayout></UltraWebGrid>")), true, true, true, true);
			// The second load replaces the rows, so row 0 now holds 3 and Third.
			Assert.Equal(new[] { "3", "Third" }, grid.Rows[0].Cells.Cast<UltraGridCell>().Select(c => c.Text));
			Assert.Equal(System.Drawing.Color.FromArgb(-65536), grid.DisplayLayout.FrameStyle.BackColor);
		}

		/// <summary>
		/// A template that creates nothing; it only lets the test check that the same instance is
		/// put back.
		/// </summary>
		private class Template : ITemplate
		{
			public void InstantiateIn(System.Web.UI.Control container)
			{
			}
		}

		[Fact]
		public void CancellingTheDesignerDialogRestoresTheGridAndItsTemplates()
		{
			Host host = new Host();
			Grid grid = GridDesignEntries.Grid(host);
			ITemplate template = new Template();
			grid.Bands[0].RowEditTemplate = template;
			// The designer is made without running its constructor, and its finalizer is
			// suppressed so that it never runs on this partly built object.
			UltraGridDesigner designer = (UltraGridDesigner)FormatterServices.GetUninitializedObject(typeof(UltraGridDesigner));
			GC.SuppressFinalize(designer);

			// InitialNodeKey opens the dialog on the feature picker, so that the picker can be
			// found and used.
			using (WebGridDesignerDialog dialog = new WebGridDesignerDialog(grid, designer, "Grid1") { InitialNodeKey = "Feature Picker" })
			{
				dialog.Show();
				Node(Find<UltraTree>(Find<FeaturePicker>(dialog)), "Sorting_AllowSorting_Yes").CheckedState = CheckState.Checked;
				// These changes are made while the dialog is open, so Cancel has to undo them.
				grid.Bands.Add(new UltraGridBand { Key = "Extra" });
				grid.Bands[0].Columns.RemoveAt(0);
				grid.Bands[0].RowEditTemplate = null;
				Assert.Equal(AllowSorting.Yes, grid.DisplayLayout.AllowSortingDefault);

				Find<Infragistics.Win.Misc.UltraButton>(dialog, b => b.Text == "Cancel").PerformClick();
			}

			// Cancel restores the sorting, bands, columns, row edit template and rows as they were
			// when the dialog opened.
			Assert.Equal(AllowSorting.NotSet, grid.DisplayLayout.AllowSortingDefault);
			Assert.Equal(new[] { "Orders", "Lines" }, grid.Bands.Cast<UltraGridBand>().Select(b => b.Key));
			Assert.Equal(new[] { "Id", "Name" }, grid.Bands[0].Columns.Cast<UltraGridColumn>().Select(c => c.Key));
			Assert.Same(template, grid.Bands[0].RowEditTemplate);
			Assert.Same(grid.Bands[0], grid.Rows.Band);
			Assert.Equal(new[] { "1 First", "2 Second" }, grid.Rows.Cast<UltraGridRow>().Select(r => r.Cells[0].Value + " " + r.Cells[1].Value));
			// The whole grid is reported changed, so the page's markup is written again.
			Assert.Contains("changed: Grid1.DisplayLayout", host.Log);
		}
	}
}
