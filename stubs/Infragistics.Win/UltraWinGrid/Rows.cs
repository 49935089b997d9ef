// Stand-in for the suite's grid rows and cells (namespace Infragistics.Win.UltraWinGrid): a row
// stands for one DataRow of the bound table (or for the template add row); bound cells read and
// write that DataRow, unbound cells keep their own value.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace Infragistics.Win.UltraWinGrid
{
	public partial class UltraGridCell
	{
		private Appearance appearance = new Appearance();
		private object value;
		private string toolTipText;

		internal UltraGridCell(UltraGridRow row, UltraGridColumn column)
		{
			Row = row;
			Column = column;
			value = column.DefaultCellValue;
		}

		public UltraGridRow Row { get; private set; }
		public UltraGridColumn Column { get; private set; }

		public Appearance Appearance
		{
			get { return appearance; }
			set { appearance = value ?? new Appearance(); Row.Refresh(); }
		}

		public string ToolTipText
		{
			get { return toolTipText; }
			set { toolTipText = value; Row.Refresh(); }
		}

		public object Value
		{
			get
			{
				if (Column.DataColumn != null && Row.DataRow != null)
					return Row.DataRow[Column.DataColumn];
				return value;
			}
			set
			{
				if (Column.DataColumn != null && Row.DataRow != null)
					Row.DataRow[Column.DataColumn] = value ?? DBNull.Value;
				else
				{
					this.value = value;
					if (Row.Grid == null || !Row.Grid.AddFromTemplate(Row, value))
						Row.Refresh();
				}
			}
		}
	}

	public class CellsCollection
	{
		private readonly UltraGridRow row;
		private readonly Dictionary<UltraGridColumn, UltraGridCell> cells = new Dictionary<UltraGridColumn, UltraGridCell>();

		internal CellsCollection(UltraGridRow row)
		{
			this.row = row;
		}

		public UltraGridCell this[string key]
		{
			get { return this[row.Band.Columns[key]]; }
		}

		public UltraGridCell this[UltraGridColumn column]
		{
			get
			{
				lock (cells)
				{
					UltraGridCell cell;
					if (!cells.TryGetValue(column, out cell))
						cells.Add(column, cell = new UltraGridCell(row, column));
					return cell;
				}
			}
		}

		/// <summary>The column's cell when it was made; null when it was not.</summary>
		internal UltraGridCell Find(UltraGridColumn column)
		{
			lock (cells)
			{
				UltraGridCell cell;
				return cells.TryGetValue(column, out cell) ? cell : null;
			}
		}
	}

	public partial class UltraGridRow
	{
		private readonly CellsCollection cells;

		internal UltraGridRow(UltraGrid grid, DataRow dataRow)
		{
			Grid = grid;
			DataRow = dataRow;
			cells = new CellsCollection(this);
		}

		internal UltraGrid Grid { get; private set; }

		/// <summary>The bound row; null for the template add row.</summary>
		internal DataRow DataRow { get; private set; }

		public CellsCollection Cells
		{
			get { return cells; }
		}

		/// <summary>A row being added that is not yet in the data source: this grid adds rows through the data source only.</summary>
		public bool IsAddRow
		{
			get { return false; }
		}

		public bool IsTemplateAddRow
		{
			get { return DataRow == null; }
		}

		/// <summary>The row's place among the data rows shown; for the template add row, the place of the row it adds.</summary>
		public int Index
		{
			get { return DataRow == null ? Grid.DataRows.Count : Grid.DataRows.IndexOf(this); }
		}

		/// <summary>The row's place in the bound table; for the template add row, the place of the row it adds.</summary>
		public int ListIndex
		{
			get { return DataRow == null ? Index : DataRow.Table.Rows.IndexOf(DataRow); }
		}

		/// <summary>Ends the editing of the row's cells, writing them to the table.</summary>
		public void Update()
		{
			Grid.UpdateData();
		}

		/// <summary>Shows the row again; FireInitializeRow raises InitializeRow first, with ReInitialize set.</summary>
		public void Refresh(RefreshRow action)
		{
			if (action == RefreshRow.RefreshDisplay)
				Refresh();
			else
				Grid.ReInitializeRow(this);
		}

		public void Activate()
		{
			Grid.ActivateRow(this);
		}

		public void Delete()
		{
			Grid.DeleteRow(this);
		}

		internal void Refresh()
		{
			if (Grid != null)
				Grid.RefreshRow(this);
		}
	}

	/// <summary>The data rows in table order; the template add row is not counted.</summary>
	public class RowsCollection : IEnumerable
	{
		private readonly UltraGrid grid;

		internal RowsCollection(UltraGrid grid)
		{
			this.grid = grid;
		}

		public int Count
		{
			get { return grid.DataRows.Count; }
		}

		public UltraGridRow this[int index]
		{
			get { return grid.DataRows[index]; }
		}

		public UltraGridRow TemplateAddRow
		{
			get { return grid.TemplateRow; }
		}

		/// <summary>The row shown the given number of rows below (or above) the row; null past the ends.</summary>
		public UltraGridRow GetRowAtVisibleIndexOffset(UltraGridRow row, int offset)
		{
			int index = grid.VisibleIndex(row);
			return index < 0 ? null : grid.VisibleRow(index + offset);
		}

		public IEnumerator GetEnumerator()
		{
			return grid.DataRows.GetEnumerator();
		}
	}

	public class SelectedRowsCollection
	{
		private readonly UltraGrid grid;

		internal SelectedRowsCollection(UltraGrid grid)
		{
			this.grid = grid;
		}

		public int Count
		{
			get { return grid.SelectedDataRows().Count; }
		}

		public UltraGridRow this[int index]
		{
			get { return grid.SelectedDataRows()[index]; }
		}
	}

	public class Selected
	{
		private readonly SelectedRowsCollection rows;

		internal Selected(UltraGrid grid)
		{
			rows = new SelectedRowsCollection(grid);
		}

		public SelectedRowsCollection Rows
		{
			get { return rows; }
		}
	}
}
