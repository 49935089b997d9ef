using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Windows.Forms;

namespace Infragistics.WebUI.UltraWebGrid.Design.Panes
{
	/// <summary>
	/// The designer dialog's "Rows" page: the grid's top-level rows as a table, one column per column
	/// of the first band. Edits stay in the page's own table until <see cref="CommitChanges"/> writes
	/// them to the grid; <see cref="CancelChanges"/> drops them.
	/// </summary>
	public class RowsEditorControl : UserControl
	{
		private UltraWebGrid grid;
		private readonly DataGridView rowsView;
		private DataTable table;

		public RowsEditorControl()
		{
			this.rowsView = new DataGridView();
			this.rowsView.Dock = DockStyle.Fill;
			this.rowsView.Name = "rowsView";
			// Rows are added by the Add Row button: Mono's view ends the program when its own new row is committed to a table.
			this.rowsView.AllowUserToAddRows = false;
			Button addRow = new Button();
			addRow.Dock = DockStyle.Bottom;
			addRow.Name = "addRow";
			addRow.Text = "Add Row";
			addRow.Click += new EventHandler(this.addRow_Click);
			this.Controls.Add(this.rowsView);
			this.Controls.Add(addRow);
			this.Name = "RowsEditorControl";
			this.Size = new System.Drawing.Size(400, 300);
		}

		/// <summary>The grid whose rows are edited; setting it loads them.</summary>
		public UltraWebGrid WebGrid
		{
			get { return this.grid; }
			set
			{
				this.grid = value;
				this.CancelChanges();
			}
		}

		/// <summary>Reloads the rows from the grid, dropping the edits.</summary>
		public void CancelChanges()
		{
			this.table = new DataTable("Rows");
			UltraGridBand band = this.Band;
			if (band != null)
			{
				foreach (UltraGridColumn column in band.Columns)
					this.table.Columns.Add(ColumnName(column), typeof(string));
				foreach (UltraGridRow row in this.grid.Rows)
				{
					DataRow data = this.table.NewRow();
					for (int i = 0; i < this.table.Columns.Count; i++)
					{
						UltraGridCell cell = row.Cells[i];
						if (cell != null && cell.Value != null)
							data[i] = cell.Value.ToString();
					}
					this.table.Rows.Add(data);
				}
			}
			this.table.AcceptChanges();
			this.rowsView.DataSource = this.table;
		}

		/// <summary>Adds an empty row at the end and makes its first cell current.</summary>
		private void addRow_Click(object sender, EventArgs e)
		{
			if (this.table == null || this.table.Columns.Count == 0)
				return;
			this.table.Rows.Add(this.table.NewRow());
			this.rowsView.CurrentCell = this.rowsView.Rows[this.rowsView.Rows.Count - 1].Cells[0];
			this.rowsView.Focus();
			this.rowsView.BeginEdit(true);
		}

		/// <summary>Writes the edited rows to the grid, in place of its top-level rows.</summary>
		public void CommitChanges()
		{
			if (this.grid == null || this.table == null || this.table.GetChanges() == null)
				return;
			IComponentChangeService changes = this.grid.Site == null ? null : this.grid.Site.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			MemberDescriptor member = TypeDescriptor.GetProperties(this.grid)["Rows"];
			if (changes != null)
				changes.OnComponentChanging(this.grid, member);
			this.grid.Rows.Clear();
			foreach (DataRow data in this.table.Rows)
			{
				if (data.RowState == DataRowState.Deleted)
					continue;
				UltraGridRow row = new UltraGridRow();
				for (int i = 0; i < this.table.Columns.Count; i++)
				{
					UltraGridCell cell = new UltraGridCell();
					cell.Value = data.IsNull(i) ? null : data[i];
					row.Cells.Add(cell);
				}
				this.grid.Rows.Add(row);
			}
			this.table.AcceptChanges();
			if (changes != null)
				changes.OnComponentChanged(this.grid, member, null, null);
		}

		private UltraGridBand Band
		{
			get { return this.grid == null || this.grid.Bands.Count == 0 ? null : this.grid.Bands[0]; }
		}

		private static string ColumnName(UltraGridColumn column)
		{
			if (!String.IsNullOrEmpty(column.Key))
				return column.Key;
			return String.IsNullOrEmpty(column.BaseColumnName) ? "Column" + column.Index : column.BaseColumnName;
		}
	}
}
