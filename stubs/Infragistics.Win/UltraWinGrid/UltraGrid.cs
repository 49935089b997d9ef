// Stand-in for the suite's grid (namespace Infragistics.Win.UltraWinGrid): a control holding a
// DataGridView that shows the rows of a bound DataTable, with the template add row on top when the
// band allows it, unbound and button columns, and the grid's own events.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);
	public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);
	public delegate void CellEventHandler(object sender, CellEventArgs e);
	public delegate void ErrorEventHandler(object sender, ErrorEventArgs e);
	public delegate void BeforeRowsDeletedEventHandler(object sender, BeforeRowsDeletedEventArgs e);

	public class InitializeLayoutEventArgs : EventArgs
	{
		public InitializeLayoutEventArgs(UltraGridLayout layout)
		{
			Layout = layout;
		}

		public UltraGridLayout Layout { get; private set; }
	}

	public class InitializeRowEventArgs : EventArgs
	{
		public InitializeRowEventArgs(UltraGridRow row)
		{
			Row = row;
		}

		public UltraGridRow Row { get; private set; }
	}

	public class CellEventArgs : EventArgs
	{
		public CellEventArgs(UltraGridCell cell)
		{
			Cell = cell;
		}

		public UltraGridCell Cell { get; private set; }
	}

	public class ErrorEventArgs : EventArgs
	{
		public ErrorEventArgs(Exception exception)
		{
			Exception = exception;
		}

		public Exception Exception { get; private set; }
	}

	public class BeforeRowsDeletedEventArgs : CancelEventArgs
	{
		public BeforeRowsDeletedEventArgs(UltraGridRow[] rows)
		{
			Rows = rows;
			DisplayPromptMsg = true;
		}

		public UltraGridRow[] Rows { get; private set; }
		public bool DisplayPromptMsg { get; set; }
	}

	public class UltraGrid : Control, ISupportInitialize
	{
		private readonly DataGridView view = new DataGridView();
		private readonly RowsCollection rows;
		private readonly Selected selected;
		private readonly List<UltraGridRow> dataRows = new List<UltraGridRow>();
		private readonly List<UltraGridColumn> shownColumns = new List<UltraGridColumn>();
		private UltraGridLayout layout = new UltraGridLayout();
		private UltraGridRow templateRow;
		private DataTable table;

		public UltraGrid()
		{
			rows = new RowsCollection(this);
			selected = new Selected(this);
			layout.Bands.Add(new UltraGridBand());
			view.Dock = DockStyle.Fill;
			view.AllowUserToAddRows = false;
			view.AllowUserToDeleteRows = false;
			view.AllowUserToResizeRows = false;
			view.BackgroundColor = SystemColors.Window;
			view.CellClick += view_CellClick;
			view.CellPainting += view_CellPainting;
			view.DataError += (s, e) => { e.ThrowException = false; if (Error != null) Error(this, new ErrorEventArgs(e.Exception)); };
			view.DragEnter += (s, e) => OnDragEnter(e);
			view.DragOver += (s, e) => OnDragOver(e);
			view.DragDrop += (s, e) => OnDragDrop(e);
			Controls.Add(view);
		}

		public event InitializeLayoutEventHandler InitializeLayout;
		public event InitializeRowEventHandler InitializeRow;
		public event CellEventHandler ClickCellButton;
		public event ErrorEventHandler Error;
		public event BeforeRowsDeletedEventHandler BeforeRowsDeleted;
		public event EventHandler AfterRowsDeleted;

		/// <summary>A DataTable; setting it builds band 0 from its columns and raises InitializeLayout, then InitializeRow per row.</summary>
		public object DataSource
		{
			get { return table; }
			set
			{
				if (table != null)
				{
					table.RowChanged -= table_RowChanged;
					table.RowDeleted -= table_RowDeleted;
				}
				table = (DataTable)value;
				layout = new UltraGridLayout();
				UltraGridBand band = new UltraGridBand();
				layout.Bands.Add(band);
				if (table != null)
				{
					foreach (DataColumn dataColumn in table.Columns)
						band.Columns.Add(dataColumn.ColumnName, dataColumn);
					table.RowChanged += table_RowChanged;
					table.RowDeleted += table_RowDeleted;
				}
				if (InitializeLayout != null)
					InitializeLayout(this, new InitializeLayoutEventArgs(layout));
				BuildView();
			}
		}

		public RowsCollection Rows
		{
			get { return rows; }
		}

		public Selected Selected
		{
			get { return selected; }
		}

		public override bool AllowDrop
		{
			get { return base.AllowDrop; }
			set { base.AllowDrop = value; view.AllowDrop = value; }
		}

		internal UltraGridBand Band
		{
			get { return layout.Bands[0]; }
		}

		internal List<UltraGridRow> DataRows
		{
			get { return dataRows; }
		}

		internal UltraGridRow TemplateRow
		{
			get { return templateRow; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			view.Focus();
		}

		private void BuildView()
		{
			view.Rows.Clear();
			view.Columns.Clear();
			dataRows.Clear();
			shownColumns.Clear();
			UltraGridBand band = Band;
			foreach (UltraGridColumn column in band.Columns)
				if (!column.Hidden)
					shownColumns.Add(column);
			// Stable: columns of one VisiblePosition keep the order they were added in.
			List<UltraGridColumn> ordered = new List<UltraGridColumn>(shownColumns);
			shownColumns.Sort((a, b) => a.Header.VisiblePosition != b.Header.VisiblePosition ? a.Header.VisiblePosition.CompareTo(b.Header.VisiblePosition) : ordered.IndexOf(a).CompareTo(ordered.IndexOf(b)));
			foreach (UltraGridColumn column in shownColumns)
			{
				DataGridViewColumn viewColumn = column.Style == ColumnStyle.Button ? (DataGridViewColumn)new DataGridViewButtonColumn() : new DataGridViewTextBoxColumn();
				viewColumn.Name = column.Key;
				viewColumn.HeaderText = column.Key;
				viewColumn.ReadOnly = column.CellActivation != Activation.AllowEdit || column.Style == ColumnStyle.Button;
				viewColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
				if (column.CellAppearance.FontData.Bold == DefaultableBoolean.True)
					viewColumn.DefaultCellStyle.Font = new Font(Font, FontStyle.Bold);
				if (column.Width > 0)
				{
					viewColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
					viewColumn.Width = column.MaxWidth > 0 ? Math.Min(column.Width, column.MaxWidth) : column.Width;
				}
				view.Columns.Add(viewColumn);
			}
			UltraGridOverride over = band.Override;
			view.AutoSizeColumnsMode = layout.AutoFitColumns ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
			view.ColumnHeadersVisible = band.ColHeadersVisible;
			view.RowHeadersVisible = over.RowSelectors != DefaultableBoolean.False;
			view.MultiSelect = over.SelectTypeRow != SelectType.Single;
			view.SelectionMode = layout.Override.CellClickAction == CellClickAction.RowSelect || over.CellClickAction == CellClickAction.RowSelect ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect;

			templateRow = over.AllowAddNew == AllowAddNew.TemplateOnTop ? new UltraGridRow(this, null) : null;
			if (templateRow != null)
				AddRow(templateRow);
			if (table != null)
				foreach (DataRow dataRow in table.Rows)
					if (dataRow.RowState != DataRowState.Deleted)
						AddRow(new UltraGridRow(this, dataRow));
		}

		private void AddRow(UltraGridRow row)
		{
			if (row.DataRow != null)
				dataRows.Add(row);
			if (InitializeRow != null)
				InitializeRow(this, new InitializeRowEventArgs(row));
			view.Rows.Add();
			RefreshRow(row);
		}

		private int ViewIndex(UltraGridRow row)
		{
			int index = row == templateRow ? 0 : dataRows.IndexOf(row);
			if (index >= 0 && row != templateRow && templateRow != null)
				index++;
			return index < view.Rows.Count ? index : -1;
		}

		private UltraGridRow RowAt(int viewIndex)
		{
			if (templateRow != null)
				return viewIndex == 0 ? templateRow : dataRows[viewIndex - 1];
			return dataRows[viewIndex];
		}

		/// <summary>Shows the row's cell values, tooltips and fore colors.</summary>
		internal void RefreshRow(UltraGridRow row)
		{
			int index = ViewIndex(row);
			if (index < 0)
				return;
			for (int i = 0; i < shownColumns.Count; i++)
			{
				UltraGridCell cell = row.Cells[shownColumns[i]];
				DataGridViewCell viewCell = view.Rows[index].Cells[i];
				if (shownColumns[i].Style != ColumnStyle.Button)
					viewCell.Value = cell.Value;
				viewCell.ToolTipText = cell.ToolTipText ?? string.Empty;
				if (!cell.Appearance.ForeColor.IsEmpty)
					viewCell.Style.ForeColor = cell.Appearance.ForeColor;
			}
		}

		private void table_RowChanged(object sender, DataRowChangeEventArgs e)
		{
			if (e.Action == DataRowAction.Add)
				AddRow(new UltraGridRow(this, e.Row));
			else
			{
				UltraGridRow row = dataRows.Find(r => r.DataRow == e.Row);
				if (row != null)
					RefreshRow(row);
			}
		}

		private void table_RowDeleted(object sender, DataRowChangeEventArgs e)
		{
			UltraGridRow row = dataRows.Find(r => r.DataRow == e.Row);
			if (row == null)
				return;
			int index = ViewIndex(row);
			dataRows.Remove(row);
			view.Rows.RemoveAt(index);
		}

		internal List<UltraGridRow> SelectedDataRows()
		{
			List<UltraGridRow> list = new List<UltraGridRow>();
			foreach (DataGridViewRow viewRow in view.SelectedRows)
			{
				UltraGridRow row = RowAt(viewRow.Index);
				if (row != templateRow)
					list.Add(row);
			}
			return list;
		}

		internal void ActivateRow(UltraGridRow row)
		{
			int index = ViewIndex(row);
			if (index < 0 || view.Columns.Count == 0)
				return;
			view.CurrentCell = view.Rows[index].Cells[0];
			view.ClearSelection();
			view.Rows[index].Selected = true;
		}

		/// <summary>Asks (unless BeforeRowsDeleted says not to), then deletes the row from the table.</summary>
		internal void DeleteRow(UltraGridRow row)
		{
			if (row.DataRow == null)
				return;
			BeforeRowsDeletedEventArgs e = new BeforeRowsDeletedEventArgs(new UltraGridRow[] { row });
			if (BeforeRowsDeleted != null)
				BeforeRowsDeleted(this, e);
			if (!e.Cancel && e.DisplayPromptMsg)
				e.Cancel = MessageBox.Show(this, "Delete the selected row?", "Delete Rows", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes;
			if (e.Cancel)
				return;
			row.DataRow.Delete();
			if (AfterRowsDeleted != null)
				AfterRowsDeleted(this, EventArgs.Empty);
		}

		private void view_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0 || e.ColumnIndex < 0 || shownColumns[e.ColumnIndex].Style != ColumnStyle.Button)
				return;
			if (ClickCellButton != null)
				ClickCellButton(this, new CellEventArgs(RowAt(e.RowIndex).Cells[shownColumns[e.ColumnIndex]]));
		}

		private void view_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			if (e.RowIndex < 0 || e.ColumnIndex < 0)
				return;
			Image image = shownColumns[e.ColumnIndex].Style == ColumnStyle.Button ? shownColumns[e.ColumnIndex].CellButtonAppearance.Image as Image : null;
			if (image == null)
				return;
			e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
			Rectangle r = e.CellBounds;
			e.Graphics.DrawImage(image, r.X + (r.Width - image.Width) / 2, r.Y + (r.Height - image.Height) / 2, image.Width, image.Height);
			e.Handled = true;
		}
	}
}
