using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.WebUI.UltraWebGrid;
using Infragistics.WebUI.UltraWebGrid.Design;
using Infragistics.WebUI.UltraWebGrid.Design.Panes;

namespace DesignHost
{
	/// <summary>
	/// What the host opens of the grid's design parts (Infragistics.WebUI.UltraWebGrid.Design), on a sited grid with two bands and a
	/// few rows that the host makes (the grid carries no licence check).
	/// </summary>
	public static class GridDesignEntries
	{
		public static void AddTo(IDictionary<string, Action<Host>> entries)
		{
			// The designer dialog, as the designer's Quick Design verb opens it. The designer object is
			// made without running its constructor (Mono's web designers throw there): the dialog only
			// hands it on, and the pages that ask it for the data source (Initialize Data Structure)
			// are not opened here.
			entries["griddialog"] = host =>
			{
				UltraWebGrid grid = Grid(host);
				UltraGridDesigner designer = (UltraGridDesigner)FormatterServices.GetUninitializedObject(typeof(UltraGridDesigner));
				GC.SuppressFinalize(designer);
				host.ShowDialog(new WebGridDesignerDialog(grid, designer, grid.ID) { InitialNodeKey = "Bands And Columns" });
				host.Write("bands: " + grid.Bands.Count + ", sorting: " + grid.DisplayLayout.AllowSortingDefault + ", rows: " + grid.Rows.Count);
			};
			// The feature picker on the grid: each check sets layout values on the grid.
			entries["gridfeatures"] = host =>
			{
				UltraWebGrid grid = Grid(host);
				FeaturePicker picker = new FeaturePicker();
				Form form = Program.Window("Feature Picker", picker);
				form.Shown += (s, e) => picker.Initialize(grid);
				host.ShowDialog(form);
				host.Write("sorting: " + grid.DisplayLayout.AllowSortingDefault + ", browser: " + grid.Browser + ", load on demand: " + grid.DisplayLayout.LoadOnDemand);
			};
			// The bands and columns editor on the grid's bands.
			entries["gridcolumns"] = host =>
			{
				UltraWebGrid grid = Grid(host);
				WebGridCollectionEditor editor = new WebGridCollectionEditor(grid.Bands);
				editor.Bands = grid.Bands;
				host.ShowDialog(Program.Window("Bands and Columns", editor));
				foreach (UltraGridBand band in grid.Bands)
					host.Write("band " + band.Index + " '" + band.Key + "': " + band.Columns.Count + " columns");
			};
			// The rows editor: OK writes the rows to the grid, closing the window drops them.
			entries["gridrows"] = host =>
			{
				UltraWebGrid grid = Grid(host);
				RowsEditorControl rows = new RowsEditorControl { WebGrid = grid };
				Form form = Program.Window("Rows", rows);
				Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
				form.Controls.Add(ok);
				if (host.ShowDialog(form) == DialogResult.OK)
					rows.CommitChanges();
				else
					rows.CancelChanges();
				foreach (UltraGridRow row in grid.Rows)
					host.Write("row: " + row.Cells[0].Value + ", " + row.Cells[1].Value);
			};
			// The old layout file dialog, in the Layouts folder of the registered install.
			entries["gridlayoutfile"] = host => host.Write("file: " + new XmlRead().GetFilename());
		}

		/// <summary>
		/// The grid as the preview panes show it: they ask the grid's designer for its HTML, which
		/// Mono cannot make, unless the control gives the HTML itself; this one renders itself.
		/// </summary>
		public class PreviewGrid : UltraWebGrid, Infragistics.WebUI.Design.IProvideDesignTimeHtml
		{
			public PreviewGrid(string id) : base(id)
			{
			}

			public string GetDesignTimeHtml()
			{
				StringWriter html = new StringWriter();
				this.RenderControl(new System.Web.UI.HtmlTextWriter(html));
				return html.ToString();
			}
		}

		/// <summary>A grid sited on the host: band "Orders" (Id, Name, two rows) and band "Lines".</summary>
		public static UltraWebGrid Grid(Host host)
		{
			UltraWebGrid grid = host.Add(new PreviewGrid("Grid1"), "Grid1");
			grid.Bands[0].Key = "Orders";
			grid.Bands[0].Columns.Add(new UltraGridColumn("Id", "Id", ColumnType.NotSet, null));
			grid.Bands[0].Columns.Add(new UltraGridColumn("Name", "Name", ColumnType.NotSet, null));
			grid.Bands.Add(new UltraGridBand { Key = "Lines" });
			foreach (string[] values in new[] { new[] { "1", "First" }, new[] { "2", "Second" } })
			{
				UltraGridRow row = new UltraGridRow();
				foreach (string value in values)
					row.Cells.Add(new UltraGridCell { Value = value });
				grid.Rows.Add(row);
			}
			return grid;
		}
	}
}
