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
		public InitializeRowEventArgs(UltraGridRow row) : this(row, false)
		{
		}

		public InitializeRowEventArgs(UltraGridRow row, bool reInitialize)
		{
			Row = row;
			ReInitialize = reInitialize;
		}

		public UltraGridRow Row { get; private set; }
		public bool ReInitialize { get; private set; }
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
		private UltraGridLayout layout;
		private UltraGridRow templateRow;
		private DataTable table;
		private UltraGridRow activeRow;
		private bool initializing, bindPending, refreshing, initializingTemplate;

		public UltraGrid()
		{
			rows = new RowsCollection(this);
			selected = new Selected(this);
			layout = new UltraGridLayout(this);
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
			view.QueryContinueDrag += (s, e) => OnQueryContinueDrag(e);
			view.CellValueChanged += view_CellValueChanged;
			view.CellBeginEdit += view_CellBeginEdit;
			view.CurrentCellChanged += (s, e) => { if (!refreshing && view.CurrentCell != null) SetActiveRow(RowAt(view.CurrentCell.RowIndex)); };
			Controls.Add(view);
		}

		public event InitializeLayoutEventHandler InitializeLayout;
		public event InitializeRowEventHandler InitializeRow;
		public event CellEventHandler ClickCellButton;
		public event ErrorEventHandler Error;
		public event BeforeRowsDeletedEventHandler BeforeRowsDeleted;
		public event EventHandler AfterRowsDeleted;
		public event InitializeTemplateAddRowEventHandler InitializeTemplateAddRow;
		public event CancelableCellEventHandler BeforeCellActivate;
		public event EventHandler AfterRowActivate;
		public event CancelEventHandler BeforeRowDeactivate;

		public UltraGridLayout DisplayLayout
		{
			get { return layout; }
		}

		public UpdateMode UpdateMode { get; set; }

		/// <summary>The row being edited; setting it activates the row.</summary>
		public UltraGridRow ActiveRow
		{
			get { EnsureBound(); return activeRow; }
			set { if (value != null) ActivateRow(value); else activeRow = null; }
		}

		/// <summary>The cell being edited: setting it makes its row active and its cell current.</summary>
		public UltraGridCell ActiveCell
		{
			get { return activeRow == null || view.CurrentCell == null ? null : activeRow.Cells[shownColumns[view.CurrentCell.ColumnIndex]]; }
			set
			{
				ActivateRow(value.Row);
				int index = ViewIndex(value.Row), column = shownColumns.IndexOf(value.Column);
				if (index >= 0 && column >= 0)
					view.CurrentCell = view.Rows[index].Cells[column];
			}
		}

		/// <summary>Writes the value being typed into its cell.</summary>
		public void UpdateData()
		{
			view.EndEdit();
		}

		public void PerformAction(UltraGridAction action)
		{
			if (action == UltraGridAction.EnterEditMode)
				view.BeginEdit(true);
			else
				view.EndEdit();
		}

		/// <summary>A DataTable; setting it builds band 0 from its columns and raises InitializeLayout, then InitializeRow per row.</summary>
		public object DataSource
		{
			get { return source; }
			set
			{
				if (table != null)
				{
					table.RowChanged -= table_RowChanged;
					table.RowDeleted -= table_RowDeleted;
				}
				source = value;
				table = value is UltraWinDataSource.UltraDataSource ? ((UltraWinDataSource.UltraDataSource)value).Table : (DataTable)value;
				if (table != null)
				{
					table.RowChanged += table_RowChanged;
					table.RowDeleted += table_RowDeleted;
					table.TableCleared += table_TableCleared;
				}
				// Set while the form initializes, the data binds once the grid is shown or its rows are read.
				bindPending = true;
				if (!initializing)
					EnsureBound();
			}
		}

		private object source;

		private void EnsureBound()
		{
			if (!bindPending)
				return;
			bindPending = false;
			layout.Bands.Clear();
			UltraGridBand band = layout.BandsSerializer.Count > 0 ? layout.BandsSerializer[0] : new UltraGridBand();
			layout.Bands.Add(band);
			if (table != null)
				foreach (DataColumn dataColumn in table.Columns)
					band.Columns.Add(dataColumn.ColumnName, dataColumn);
			if (InitializeLayout != null)
				InitializeLayout(this, new InitializeLayoutEventArgs(layout));
			BuildView();
		}

		protected override void OnCreateControl()
		{
			EnsureBound();
			base.OnCreateControl();
		}

		public RowsCollection Rows
		{
			get { EnsureBound(); return rows; }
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
			initializing = true;
		}

		public void EndInit()
		{
			initializing = false;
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
				viewColumn.HeaderText = column.Header.Caption ?? column.Key;
				viewColumn.Frozen = column.Header.Fixed;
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
			view.RowHeadersVisible = (over.RowSelectors != DefaultableBoolean.Default ? over.RowSelectors : layout.Override.RowSelectors) != DefaultableBoolean.False;
			view.MultiSelect = over.SelectTypeRow != SelectType.Single;
			view.AllowUserToOrderColumns = false;
			view.SelectionMode = layout.Override.CellClickAction == CellClickAction.RowSelect || over.CellClickAction == CellClickAction.RowSelect ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect;

			AllowAddNew allowAddNew = over.AllowAddNew != AllowAddNew.Default ? over.AllowAddNew : layout.Override.AllowAddNew;
			templateRow = allowAddNew == AllowAddNew.TemplateOnTop || allowAddNew == AllowAddNew.FixedAddRowOnTop ? new UltraGridRow(this, null) : null;
			activeRow = null;
			if (templateRow != null)
			{
				AddRow(templateRow);
				OnInitializeTemplateAddRow();
			}
			if (table != null)
				foreach (DataRow dataRow in table.Rows)
					if (dataRow.RowState != DataRowState.Deleted)
						AddRow(new UltraGridRow(this, dataRow));
		}

		private void AddRow(UltraGridRow row)
		{
			if (row.DataRow != null)
				dataRows.Add(row);
			// What InitializeRow writes into the template add row initializes it: it adds no row.
			initializingTemplate = row == templateRow;
			if (InitializeRow != null)
				InitializeRow(this, new InitializeRowEventArgs(row));
			initializingTemplate = false;
			// A row shown is not activated: the view's current cell moves without the grid's events.
			refreshing = true;
			view.Rows.Add();
			refreshing = false;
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
			refreshing = true;
			try
			{
				RefreshCells(row, index);
			}
			finally
			{
				refreshing = false;
			}
		}

		private void RefreshCells(UltraGridRow row, int index)
		{
			for (int i = 0; i < shownColumns.Count; i++)
			{
				UltraGridCell cell = row.Cells[shownColumns[i]];
				DataGridViewCell viewCell = view.Rows[index].Cells[i];
				if (shownColumns[i].Style != ColumnStyle.Button)
					viewCell.Value = cell.Value;
				viewCell.ToolTipText = cell.ToolTipText ?? string.Empty;
				if (!cell.Appearance.ForeColor.IsEmpty)
					viewCell.Style.ForeColor = cell.Appearance.ForeColor;
				if (!cell.Appearance.BackColor.IsEmpty)
					viewCell.Style.BackColor = cell.Appearance.BackColor;
				viewCell.Style.Font = cell.Appearance.FontData.Bold == DefaultableBoolean.True ? new Font(Font, FontStyle.Bold) : null;
				viewCell.Style.Padding = new Padding(cell.Appearance.Image is Image ? ((Image)cell.Appearance.Image).Width + 2 : 0, 0, 0, 0);
			}
		}

		private void table_RowChanged(object sender, DataRowChangeEventArgs e)
		{
			if (bindPending)
				return;
			if (e.Action == DataRowAction.Add)
				AddRow(new UltraGridRow(this, e.Row));
			else
			{
				UltraGridRow row = dataRows.Find(r => r.DataRow == e.Row);
				if (row != null)
					RefreshRow(row);
			}
		}

		private void table_TableCleared(object sender, DataTableClearEventArgs e)
		{
			if (!bindPending)
				BuildView();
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
			EnsureBound();
			int index = ViewIndex(row);
			if (index < 0 || view.Columns.Count == 0)
				return;
			int column = Math.Max(0, shownColumns.FindIndex(c => c.CellActivation == Activation.AllowEdit));
			view.CurrentCell = view.Rows[index].Cells[column];
			view.ClearSelection();
			view.Rows[index].Selected = true;
			SetActiveRow(row);
		}

		/// <summary>Raises BeforeRowDeactivate for the row left and AfterRowActivate for the new one.</summary>
		private void SetActiveRow(UltraGridRow row)
		{
			if (row == activeRow)
				return;
			if (activeRow != null && BeforeRowDeactivate != null)
				BeforeRowDeactivate(this, new CancelEventArgs());
			activeRow = row;
			if (AfterRowActivate != null)
				AfterRowActivate(this, EventArgs.Empty);
		}

		/// <summary>The rows as shown: the template add row first when there is one.</summary>
		internal List<UltraGridRow> VisibleRows()
		{
			List<UltraGridRow> list = new List<UltraGridRow>();
			if (templateRow != null)
				list.Add(templateRow);
			list.AddRange(dataRows);
			return list;
		}

		private void OnInitializeTemplateAddRow()
		{
			initializingTemplate = true;
			try
			{
				if (InitializeTemplateAddRow != null)
					InitializeTemplateAddRow(this, new InitializeTemplateAddRowEventArgs(templateRow));
			}
			finally
			{
				initializingTemplate = false;
			}
		}

		/// <summary>
		/// A value written into the template add row adds a row to the data carrying the template's
		/// values; the new row becomes active and the template starts afresh.
		/// </summary>
		internal bool AddFromTemplate(UltraGridColumn column, object value)
		{
			if (initializingTemplate || table == null)
				return false;
			DataRow dataRow = table.NewRow();
			foreach (UltraGridColumn c in Band.Columns)
				if (c.DataColumn != null)
					dataRow[c.DataColumn] = (c == column ? value : templateRow.Cells[c].Value) ?? DBNull.Value;
			table.Rows.Add(dataRow);
			foreach (UltraGridColumn c in Band.Columns)
				templateRow.Cells[c].Reset();
			OnInitializeTemplateAddRow();
			RefreshRow(templateRow);
			ActivateRow(dataRows[dataRows.Count - 1]);
			return true;
		}

		internal UIElement ElementFromPoint(UltraGridUIElement gridElement, Point point)
		{
			DataGridView.HitTestInfo hit = view.HitTest(point.X, point.Y);
			if (hit.Type == DataGridViewHitTestType.ColumnHeader)
				return new HeaderUIElementBase(gridElement, shownColumns[hit.ColumnIndex].Header);
			if (hit.RowIndex >= 0)
				return new GridPartUIElement(gridElement, RowAt(hit.RowIndex));
			return gridElement;
		}

		private void view_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (refreshing || e.RowIndex < 0 || e.ColumnIndex < 0)
				return;
			RowAt(e.RowIndex).Cells[shownColumns[e.ColumnIndex]].Value = view.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
		}

		private void view_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			CancelableCellEventArgs args = new CancelableCellEventArgs(RowAt(e.RowIndex).Cells[shownColumns[e.ColumnIndex]]);
			if (BeforeCellActivate != null)
				BeforeCellActivate(this, args);
			e.Cancel = args.Cancel;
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
			bool button = shownColumns[e.ColumnIndex].Style == ColumnStyle.Button;
			Image image = button ? shownColumns[e.ColumnIndex].CellButtonAppearance.Image as Image : RowAt(e.RowIndex).Cells[shownColumns[e.ColumnIndex]].Appearance.Image as Image;
			if (image == null)
				return;
			e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
			Rectangle r = e.CellBounds;
			e.Graphics.DrawImage(image, button ? r.X + (r.Width - image.Width) / 2 : r.X + 1, r.Y + (r.Height - image.Height) / 2, image.Width, image.Height);
			e.Handled = true;
		}
	}
}
