// Stand-in for the suite's grid (namespace Infragistics.Win.UltraWinGrid): a control holding a
// DataGridView that shows the rows of a bound DataTable (or UltraDataSource), with the template add
// row on top when the band allows it (a value typed or written into it adds a row to the table), unbound and
// button columns, an active row and cell, and the grid's own events.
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
	public delegate void InitializeTemplateAddRowEventHandler(object sender, InitializeTemplateAddRowEventArgs e);
	public delegate void CancelableCellEventHandler(object sender, CancelableCellEventArgs e);

	public class InitializeTemplateAddRowEventArgs : EventArgs
	{
		public InitializeTemplateAddRowEventArgs(UltraGridRow templateAddRow)
		{
			TemplateAddRow = templateAddRow;
		}

		public UltraGridRow TemplateAddRow { get; private set; }
	}

	public class CancelableCellEventArgs : CancelEventArgs
	{
		public CancelableCellEventArgs(UltraGridCell cell)
		{
			Cell = cell;
		}

		public UltraGridCell Cell { get; private set; }
	}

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
		public InitializeRowEventArgs(UltraGridRow row, bool reInitialize)
		{
			Row = row;
			ReInitialize = reInitialize;
		}

		public UltraGridRow Row { get; private set; }

		/// <summary>False the first time a row is initialized, true when its data changed.</summary>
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
		private readonly UltraGridLayout layout;
		private UltraGridRow templateRow;
		private DataTable table;
		private object dataSource;
		private bool initializing;
		private bool bindPending;
		private bool initializingTemplate;
		private bool editing;
		private bool showing;
		private UltraGridRow activeRow;
		private UltraGridCell activeCell;

		public UltraGrid()
		{
			rows = new RowsCollection(this);
			selected = new Selected(this);
			layout = new UltraGridLayout(this);
			layout.SetBand(new UltraGridBand());
			view.Dock = DockStyle.Fill;
			view.AllowUserToAddRows = false;
			view.AllowUserToDeleteRows = false;
			view.AllowUserToResizeRows = false;
			view.BackgroundColor = SystemColors.Window;
			view.CellClick += view_CellClick;
			view.CellPainting += view_CellPainting;
			view.CellValueChanged += view_CellValueChanged;
			view.CurrentCellChanged += view_CurrentCellChanged;
			view.DataError += (s, e) => { e.ThrowException = false; if (Error != null) Error(this, new ErrorEventArgs(e.Exception)); };
			view.DragEnter += (s, e) => OnDragEnter(e);
			view.DragOver += (s, e) => OnDragOver(e);
			view.DragDrop += (s, e) => OnDragDrop(e);
			Controls.Add(view);
		}

		public event InitializeLayoutEventHandler InitializeLayout;
		public event InitializeRowEventHandler InitializeRow;
		public event InitializeTemplateAddRowEventHandler InitializeTemplateAddRow;
		public event CellEventHandler ClickCellButton;
		public event ErrorEventHandler Error;
		public event BeforeRowsDeletedEventHandler BeforeRowsDeleted;
		public event EventHandler AfterRowsDeleted;
		public event CancelableCellEventHandler BeforeCellActivate;
		public event CancelEventHandler BeforeRowDeactivate;
		public event EventHandler AfterRowActivate;

		/// <summary>
		/// A DataTable or an UltraDataSource; binding builds band 0 from its columns (taking the
		/// settings of the design-time band's columns of the same keys) and raises InitializeLayout,
		/// then InitializeRow per row. Set within BeginInit/EndInit, it binds once the grid is shown
		/// or its rows are read, so the form's constructor finishes first.
		/// </summary>
		public object DataSource
		{
			get { return dataSource; }
			set
			{
				dataSource = value;
				bindPending = true;
				if (!initializing)
					EnsureBound();
			}
		}

		public UltraGridLayout DisplayLayout
		{
			get { return layout; }
		}

		public RowsCollection Rows
		{
			get { EnsureBound(); return rows; }
		}

		public Selected Selected
		{
			get { return selected; }
		}

		public UpdateMode UpdateMode { get; set; }

		/// <summary>The row with the focus; setting it raises BeforeRowDeactivate and AfterRowActivate.</summary>
		public UltraGridRow ActiveRow
		{
			get { EnsureBound(); return activeRow; }
			set { EnsureBound(); Activate(value, null); ShowActive(); }
		}

		/// <summary>The cell with the focus; BeforeCellActivate may refuse it.</summary>
		public UltraGridCell ActiveCell
		{
			get { return activeCell; }
			set { Activate(value == null ? activeRow : value.Row, value); ShowActive(); }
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

		/// <summary>Ends editing of the current cell, writing its value to the row.</summary>
		public void UpdateData()
		{
			view.EndEdit();
		}

		public bool PerformAction(UltraGridAction action)
		{
			if (action == UltraGridAction.ExitEditMode)
				return view.EndEdit();
			if (activeCell == null || !shownColumns.Contains(activeCell.Column) || ViewIndex(activeCell.Row) < 0)
				return false;
			view.CurrentCell = view.Rows[ViewIndex(activeCell.Row)].Cells[shownColumns.IndexOf(activeCell.Column)];
			return view.BeginEdit(true);
		}

		protected override void OnCreateControl()
		{
			EnsureBound();
			base.OnCreateControl();
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			view.Focus();
		}

		private void EnsureBound()
		{
			if (!bindPending)
				return;
			bindPending = false;
			if (table != null)
			{
				table.RowChanged -= table_RowChanged;
				table.RowDeleted -= table_RowDeleted;
				table.TableCleared -= table_TableCleared;
			}
			UltraWinDataSource.UltraDataSource source = dataSource as UltraWinDataSource.UltraDataSource;
			table = source != null ? source.Table : (DataTable)dataSource;
			UltraGridBand band = new UltraGridBand();
			UltraGridBand designed = layout.BandsSerializer.Count > 0 ? layout.BandsSerializer[0] : null;
			if (table != null)
			{
				foreach (DataColumn dataColumn in table.Columns)
				{
					UltraGridColumn column = band.Columns.Add(dataColumn.ColumnName, dataColumn);
					UltraGridColumn laidOut = designed == null ? null : designed.Columns.Find(dataColumn.ColumnName);
					if (laidOut != null)
						column.CopySettings(laidOut);
				}
				table.RowChanged += table_RowChanged;
				table.RowDeleted += table_RowDeleted;
				table.TableCleared += table_TableCleared;
			}
			layout.SetBand(band);
			if (InitializeLayout != null)
				InitializeLayout(this, new InitializeLayoutEventArgs(layout));
			BuildView();
		}

		private void BuildView()
		{
			activeRow = null;
			activeCell = null;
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
				viewColumn.ReadOnly = column.CellActivation != Activation.AllowEdit || column.Style == ColumnStyle.Button;
				viewColumn.Frozen = column.Header.Fixed;
				viewColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
				if (column.CellAppearance.FontData.Bold == DefaultableBoolean.True)
					viewColumn.DefaultCellStyle.Font = new Font(Font, FontStyle.Bold);
				if (!column.CellAppearance.BackColor.IsEmpty)
					viewColumn.DefaultCellStyle.BackColor = column.CellAppearance.BackColor;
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
			view.RowHeadersVisible = layout.RowSelectorsResolved != DefaultableBoolean.False;
			view.MultiSelect = over.SelectTypeRow != SelectType.Single;
			view.SelectionMode = layout.Override.CellClickAction == CellClickAction.RowSelect || over.CellClickAction == CellClickAction.RowSelect ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect;

			AllowAddNew addNew = layout.AllowAddNewResolved;
			templateRow = addNew == AllowAddNew.TemplateOnTop || addNew == AllowAddNew.FixedAddRowOnTop ? new UltraGridRow(this, null) : null;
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
			InitializeNewRow(row);
			view.Rows.Add();
			RefreshRow(row);
		}

		/// <summary>Raises InitializeTemplateAddRow (for the template add row), then InitializeRow, for a new row.</summary>
		private void InitializeNewRow(UltraGridRow row)
		{
			// What the events write into the template add row initializes it: it adds no row.
			initializingTemplate = row == templateRow;
			if (row == templateRow && InitializeTemplateAddRow != null)
				InitializeTemplateAddRow(this, new InitializeTemplateAddRowEventArgs(row));
			if (InitializeRow != null)
				InitializeRow(this, new InitializeRowEventArgs(row, false));
			initializingTemplate = false;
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

		/// <summary>The row's place among the rows shown, the template add row first; -1 when not shown.</summary>
		internal int VisibleIndex(UltraGridRow row)
		{
			return ViewIndex(row);
		}

		internal UltraGridRow VisibleRow(int visibleIndex)
		{
			return visibleIndex >= 0 && visibleIndex < view.Rows.Count ? RowAt(visibleIndex) : null;
		}

		/// <summary>Raises InitializeRow again for the row (ReInitialize true), then shows it.</summary>
		internal void ReInitializeRow(UltraGridRow row)
		{
			initializingTemplate = row == templateRow;
			if (InitializeRow != null)
				InitializeRow(this, new InitializeRowEventArgs(row, true));
			initializingTemplate = false;
			RefreshRow(row);
		}

		/// <summary>Shows the row's cell values, tooltips and appearances.</summary>
		internal void RefreshRow(UltraGridRow row)
		{
			int index = ViewIndex(row);
			if (index < 0)
				return;
			showing = true;
			try
			{
				for (int i = 0; i < shownColumns.Count; i++)
				{
					UltraGridCell cell = row.Cells[shownColumns[i]];
					DataGridViewCell viewCell = view.Rows[index].Cells[i];
					if (shownColumns[i].Style != ColumnStyle.Button)
						viewCell.Value = cell.Value;
					viewCell.ToolTipText = cell.ToolTipText ?? string.Empty;
					Appearance appearance = cell.Appearance;
					if (!appearance.ForeColor.IsEmpty)
						viewCell.Style.ForeColor = appearance.ForeColor;
					if (!appearance.BackColor.IsEmpty)
						viewCell.Style.BackColor = appearance.BackColor;
					if (appearance.FontData.Bold != DefaultableBoolean.Default)
						viewCell.Style.Font = new Font(Font, appearance.FontData.Bold == DefaultableBoolean.True ? FontStyle.Bold : FontStyle.Regular);
					// The appearance's image is drawn before the text (view_CellPainting).
					Image image = appearance.Image as Image;
					viewCell.Style.Padding = new Padding(image == null ? 0 : image.Width + 2, 0, 0, 0);
				}
			}
			finally
			{
				showing = false;
			}
		}

		private void table_RowChanged(object sender, DataRowChangeEventArgs e)
		{
			if (e.Action == DataRowAction.Add)
			{
				AddRow(new UltraGridRow(this, e.Row));
				ResetTemplateRow();
			}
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
			if (row == activeRow)
			{
				activeRow = null;
				activeCell = null;
			}
			dataRows.Remove(row);
			view.Rows.RemoveAt(index);
			ResetTemplateRow();
		}

		/// <summary>Starts the template add row afresh after the rows changed, raising InitializeTemplateAddRow and InitializeRow.</summary>
		private void ResetTemplateRow()
		{
			if (templateRow == null)
				return;
			bool wasActive = activeRow == templateRow;
			templateRow = new UltraGridRow(this, null);
			if (wasActive)
				activeRow = templateRow;
			InitializeNewRow(templateRow);
			RefreshRow(templateRow);
		}

		private void table_TableCleared(object sender, DataTableClearEventArgs e)
		{
			BuildView();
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
			Activate(row, null);
			ShowActive();
			int index = ViewIndex(row);
			if (index < 0 || view.Columns.Count == 0)
				return;
			view.ClearSelection();
			view.Rows[index].Selected = true;
		}

		/// <summary>Moves the view's current cell to the active cell, or the active row's first cell.</summary>
		private void ShowActive()
		{
			int index = activeRow == null ? -1 : ViewIndex(activeRow);
			if (index < 0 || view.Columns.Count == 0)
				return;
			int column = activeCell == null ? 0 : Math.Max(0, shownColumns.IndexOf(activeCell.Column));
			showing = true;
			try
			{
				view.CurrentCell = view.Rows[index].Cells[column];
			}
			finally
			{
				showing = false;
			}
		}

		/// <summary>Makes the row (and cell) active, raising the deactivate, activate and cell events.</summary>
		private void Activate(UltraGridRow row, UltraGridCell cell)
		{
			if (row != activeRow)
			{
				if (activeRow != null && BeforeRowDeactivate != null)
				{
					CancelEventArgs e = new CancelEventArgs();
					BeforeRowDeactivate(this, e);
					if (e.Cancel)
						return;
				}
				activeRow = row;
				activeCell = null;
				if (row != null && AfterRowActivate != null)
					AfterRowActivate(this, EventArgs.Empty);
			}
			if (cell == null || cell == activeCell)
				return;
			CancelableCellEventArgs args = new CancelableCellEventArgs(cell);
			if (BeforeCellActivate != null)
				BeforeCellActivate(this, args);
			if (!args.Cancel)
				activeCell = cell;
		}

		private void view_CurrentCellChanged(object sender, EventArgs e)
		{
			// Only the user moves the current cell of a focused view; the view's own first choice is not an activation.
			if (showing || !view.ContainsFocus || view.CurrentCell == null || view.CurrentCell.RowIndex < 0 || view.CurrentCell.RowIndex >= view.Rows.Count)
				return;
			UltraGridRow row = RowAt(view.CurrentCell.RowIndex);
			Activate(row, row.Cells[shownColumns[view.CurrentCell.ColumnIndex]]);
		}

		/// <summary>Writes an edited value to its cell; a value typed into the template add row adds a row to the table.</summary>
		private void view_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (showing || e.RowIndex < 0 || e.ColumnIndex < 0)
				return;
			editing = true;
			try
			{
				RowAt(e.RowIndex).Cells[shownColumns[e.ColumnIndex]].Value = view.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
			}
			finally
			{
				editing = false;
			}
		}

		/// <summary>
		/// A value written into the template add row (not by the events initializing it) adds a row to
		/// the table carrying the template's values; false when the row stays as it is.
		/// </summary>
		internal bool AddFromTemplate(UltraGridRow row, object value)
		{
			if (row != templateRow || initializingTemplate || table == null || value == null || value is DBNull || value.ToString().Length == 0)
				return false;
			DataRow dataRow = table.NewRow();
			foreach (UltraGridColumn column in Band.Columns)
				if (column.DataColumn != null && row.Cells[column].Value != null)
					dataRow[column.DataColumn] = row.Cells[column].Value;
			// Typed in the view, inside its edit of this cell: the new row and the fresh template row are shown after it.
			if (editing && IsHandleCreated)
				BeginInvoke(new Action(() => table.Rows.Add(dataRow)));
			else
				table.Rows.Add(dataRow);
			return true;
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

		/// <summary>The element under a point of the grid: a header, or a cell within its row.</summary>
		internal UIElement ElementFromPoint(GridUIElement gridElement, Point point)
		{
			DataGridView.HitTestInfo hit = view.HitTest(point.X - view.Left, point.Y - view.Top);
			if (hit.Type == DataGridViewHitTestType.ColumnHeader)
				return new HeaderUIElementBase(gridElement, shownColumns[hit.ColumnIndex].Header);
			if (hit.RowIndex < 0 || hit.RowIndex >= view.Rows.Count)
				return null;
			UltraGridRow row = RowAt(hit.RowIndex);
			RowUIElement rowElement = new RowUIElement(gridElement, row);
			if (hit.Type != DataGridViewHitTestType.Cell)
				return rowElement;
			return new CellUIElement(rowElement, row.Cells[shownColumns[hit.ColumnIndex]]);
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
			Image image = (button ? shownColumns[e.ColumnIndex].CellButtonAppearance : RowAt(e.RowIndex).Cells[shownColumns[e.ColumnIndex]].Appearance).Image as Image;
			if (image == null)
				return;
			e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
			Rectangle r = e.CellBounds;
			e.Graphics.DrawImage(image, button ? r.X + (r.Width - image.Width) / 2 : r.X + 1, r.Y + (r.Height - image.Height) / 2, image.Width, image.Height);
			e.Handled = true;
		}
	}

	/// <summary>The grid's element: finds the element under a point.</summary>
	public class GridUIElement : UIElement
	{
		private readonly UltraGrid grid;

		internal GridUIElement(UltraGrid grid) : base(null, grid)
		{
			this.grid = grid;
		}

		/// <summary>A header element, or a cell element within its row element; null off the rows.</summary>
		public override UIElement ElementFromPoint(Point point)
		{
			return grid.ElementFromPoint(this, point);
		}
	}

	/// <summary>A row's element; its context is the row.</summary>
	public partial class RowUIElement : UIElement
	{
		public RowUIElement(UIElement parent, UltraGridRow row) : base(parent, row)
		{
		}
	}

	/// <summary>A cell's element; its context is the cell.</summary>
	public partial class CellUIElement : UIElement
	{
		public CellUIElement(UIElement parent, UltraGridCell cell) : base(parent, cell)
		{
		}
	}
}
