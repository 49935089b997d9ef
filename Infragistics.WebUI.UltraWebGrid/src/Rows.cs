using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Rows of one level: the grid's top-level rows, or a row's children. The indexer returns null
	/// on a miss.
	/// </summary>
	[Editor(typeof(RowsEditor), typeof(UITypeEditor))]
	public class RowsCollection : GridCollection<UltraGridRow>
	{
		internal UltraGridRow parentRow { get { return this.Owner as UltraGridRow; } }
		private UltraGridBand band;
		private Hashtable footerTexts;

		/// <summary>Creates an empty collection.</summary>
		public RowsCollection()
		{
		}

		internal UltraWebGrid Grid { get { return this.parentRow != null ? this.parentRow.Grid : this.Owner as UltraWebGrid; } }

		/// <summary>
		/// The band of the rows: the one set, else band 0 for the top level and the band below the
		/// parent row's for children.
		/// </summary>
		[Browsable(false)]
		public UltraGridBand Band
		{
			get
			{
				if (this.band != null)
					return this.band;
				UltraWebGrid grid = this.Grid;
				if (grid == null)
					return null;
				if (this.parentRow == null)
					return grid.Bands[0];
				UltraGridBand parentBand = this.parentRow.Band;
				return parentBand == null ? null : grid.Bands[parentBand.Index + 1];
			}
			set { this.band = value; }
		}

		/// <summary>The row above these rows; null for the top level.</summary>
		[Browsable(false)]
		public UltraGridRow ParentRow { get { return this.parentRow; } }

		/// <summary>
		/// Adds a row; <paramref name="trackViewState"/> makes it track its view state first,
		/// <paramref name="raiseInitializeRow"/> raises the grid's InitializeRow for it.
		/// </summary>
		public int Add(UltraGridRow row, bool trackViewState, bool raiseInitializeRow)
		{
			if (trackViewState && !((IStateManager)row).IsTrackingViewState)
				((IStateManager)row).TrackViewState();
			int index = this.Add(row);
			UltraWebGrid grid = this.Grid;
			if (raiseInitializeRow && grid != null)
				grid.OnInitializeRow(row);
			return index;
		}

		/// <summary>Sets the footer text of the column at the index for these rows.</summary>
		public void SetFooterText(int columnIndex, string text)
		{
			(this.footerTexts ?? (this.footerTexts = new Hashtable()))[columnIndex] = text;
		}

		/// <summary>The footer text set for the column at the index, else the column's.</summary>
		public string GetFooterText(int columnIndex)
		{
			string text = this.footerTexts == null ? null : this.footerTexts[columnIndex] as string;
			if (text != null)
				return text;
			UltraGridBand band = this.Band;
			UltraGridColumn column = band == null ? null : band.Columns[columnIndex];
			return column == null ? string.Empty : column.FooterText;
		}

		/// <summary>The row after <paramref name="row"/> in depth-first order: its first child, else its next sibling, else its nearest ancestor's next sibling; null at the end.</summary>
		public UltraGridRow GetNextRowDepthFirst(UltraGridRow row)
		{
			if (row == null)
				return null;
			if (row.HasChildRows)
				return row.Rows[0];
			for (UltraGridRow r = row; r != null; r = r.ParentRow)
				if (r.HasNextSibling)
					return r.NextRow;
			return null;
		}

		/// <summary>The row before <paramref name="row"/> in depth-first order: the last descendant of its previous sibling, else its parent; null at the start.</summary>
		public UltraGridRow GetPreviousRowDepthFirst(UltraGridRow row)
		{
			if (row == null)
				return null;
			if (!row.HasPrevSibling)
				return row.ParentRow;
			UltraGridRow r = row.PrevRow;
			while (r.HasChildRows)
				r = r.Rows[r.Rows.Count - 1];
			return r;
		}

		/// <summary>Plain and group-by rows.</summary>
		protected override Type[] GetObjectTypes()
		{
			return new Type[] { typeof(UltraGridRow), typeof(GroupByRow) };
		}

		/// <summary>Drops a removed row from the grid's selection.</summary>
		protected override void OnRemoveComplete(int index, object webObject)
		{
			UltraGridRow row = (UltraGridRow)webObject;
			UltraWebGrid grid = this.Grid;
			if (grid != null)
				grid.DisplayLayout.Forget(row);
			base.OnRemoveComplete(index, webObject);
		}

		/// <summary>Drops the removed rows from the grid's selection.</summary>
		protected override void OnClearComplete()
		{
			UltraWebGrid grid = this.Grid;
			if (grid != null && this.parentRow == null)
				grid.DisplayLayout.ForgetAll();
		}
	}

	/// <summary>A row: its cells, its child rows and its state.</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class UltraGridRow : GridObject
	{
		internal RowsCollection parentCollection { get { return this.Owner as RowsCollection; } }

		/// <summary>Creates a row with no cells.</summary>
		public UltraGridRow()
		{
		}

		internal UltraWebGrid Grid { get { return this.parentCollection == null ? null : this.parentCollection.Grid; } }

		/// <summary>The cells, one per column of the band.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CellsCollection Cells
		{
			get { return Sub<CellsCollection>(); }
		}

		/// <summary>The child rows.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RowsCollection Rows
		{
			get { return Sub<RowsCollection>(); }
		}

		/// <summary>The rows that hold this one.</summary>
		[Browsable(false)]
		public RowsCollection ParentCollection { get { return this.parentCollection; } }
		/// <summary>The row above this one; null at the top level.</summary>
		[Browsable(false)]
		public UltraGridRow ParentRow { get { return this.parentCollection == null ? null : this.parentCollection.parentRow; } }
		/// <summary>The row's position among its siblings.</summary>
		[Browsable(false)]
		public int Index { get { return this.parentCollection == null ? -1 : this.parentCollection.IndexOf(this); } }
		/// <summary>The row's band.</summary>
		[Browsable(false)]
		public UltraGridBand Band { get { return this.parentCollection == null ? null : this.parentCollection.Band; } }
		/// <summary>The row's depth: 0 at the top level.</summary>
		[Browsable(false)]
		public int Level { get { return this.ParentRow == null ? 0 : this.ParentRow.Level + 1; } }
		/// <summary>True when the row has child rows.</summary>
		[Browsable(false)]
		public bool HasChildRows { get { RowsCollection rows = this.GetSubObject("Rows") as RowsCollection; return rows != null && rows.Count > 0; } }
		/// <summary>True when the row has a parent row.</summary>
		[Browsable(false)]
		public bool HasParent { get { return this.ParentRow != null; } }
		/// <summary>True when a sibling follows the row.</summary>
		[Browsable(false)]
		public bool HasNextSibling { get { return this.NextRow != null; } }
		/// <summary>True when a sibling precedes the row.</summary>
		[Browsable(false)]
		public bool HasPrevSibling { get { return this.PrevRow != null; } }
		/// <summary>The next sibling, or null.</summary>
		[Browsable(false)]
		public UltraGridRow NextRow { get { return this.parentCollection == null ? null : this.parentCollection[this.Index + 1]; } }
		/// <summary>The previous sibling, or null.</summary>
		[Browsable(false)]
		public UltraGridRow PrevRow { get { return this.parentCollection == null ? null : this.parentCollection[this.Index - 1]; } }

		/// <summary>Whether the row is selected; kept in the layout's <see cref="UltraGridLayout.SelectedRows"/>.</summary>
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool Selected
		{
			get { return Get(false); }
			set
			{
				Set(value ? (object)true : null);
				UltraWebGrid grid = this.Grid;
				if (grid != null)
					grid.DisplayLayout.SelectedRows.Sync(this, value);
			}
		}

		/// <summary>Whether the child rows show.</summary>
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool Expanded { get { return Get(false); } set { Set(value); } }
		/// <summary>Shows the child rows, and with <paramref name="recursive"/> all descendants'.</summary>
		public void Expand(bool recursive)
		{
			this.Expanded = true;
			if (recursive && this.HasChildRows)
				foreach (UltraGridRow child in this.Rows)
					child.Expand(true);
		}
		/// <summary>Expands every row above this one, so it shows.</summary>
		public void ExpandAncestors()
		{
			for (UltraGridRow r = this.ParentRow; r != null; r = r.ParentRow)
				r.Expanded = true;
		}

		/// <summary>The row's key.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string Key { get { return Get(""); } set { Set(value); } }
		/// <summary>The row's height.</summary>
		[DefaultValue(typeof(Unit), ""), NotifyParentProperty(true)]
		public Unit Height { get { return Get(Unit.Empty); } set { Set(value); } }
		/// <summary>Whether the row is hidden.</summary>
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool Hidden { get { return Get(false); } set { Set(value); } }
		/// <summary>Whether the row shows an expansion indicator with no child rows.</summary>
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool ShowExpand { get { return Get(false); } set { Set(value); } }
		/// <summary>Whether the row may be sized.</summary>
		[DefaultValue(AllowSizing.NotSet), NotifyParentProperty(true)]
		public AllowSizing Sizing { get { return Get(AllowSizing.NotSet); } set { Set(value); } }
		/// <summary>Any object the application keeps with the row; not saved.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object Tag { get; set; }
		/// <summary>The row's own style.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle Style { get { return Sub<GridItemStyle>(); } }
		/// <summary>The style of the row's selector.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle RowSelectorStyle { get { return Sub<GridItemStyle>(); } }

		/// <summary>The value of the row's cell in the column; null for none.</summary>
		public object GetCellValue(UltraGridColumn column)
		{
			UltraGridCell cell = column == null ? null : this.Cells[column.Index];
			return cell == null ? null : cell.Value;
		}

		/// <summary>The text of the row's cell in the column; null for none.</summary>
		public string GetCellText(UltraGridColumn column)
		{
			UltraGridCell cell = column == null ? null : this.Cells[column.Index];
			return cell == null ? null : cell.Text;
		}

		// The row's position from the top: the indexes of it and its ancestors joined by '_'.
		internal string Path
		{
			get { return this.ParentRow == null ? this.Index.ToString(CultureInfo.InvariantCulture) : this.ParentRow.Path + "_" + this.Index.ToString(CultureInfo.InvariantCulture); }
		}
	}

	/// <summary>A row that groups the rows sharing a value of a column.</summary>
	public class GroupByRow : UltraGridRow
	{
		/// <summary>Creates a group-by row.</summary>
		public GroupByRow()
		{
		}

		/// <summary>The column the rows are grouped by.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraGridColumn Column { get; set; }
	}

	/// <summary>The cells of a row, one per column of its band.</summary>
	public class CellsCollection : GridCollection<UltraGridCell>
	{
		internal UltraGridRow row { get { return this.Owner as UltraGridRow; } }

		/// <summary>Creates an empty collection.</summary>
		public CellsCollection()
		{
		}

		/// <summary>The cell under the band's column of the key (or else the cell of that key); null for none.</summary>
		public UltraGridCell FromKey(string key)
		{
			if (key == null)
				return null;
			UltraGridBand band = this.row == null ? null : this.row.Band;
			UltraGridColumn column = band == null ? null : band.Columns.FromKey(key);
			if (column != null)
				return this[column.Index];
			foreach (UltraGridCell cell in this)
				if (cell.Key == key)
					return cell;
			return null;
		}
	}

	/// <summary>A cell: a value and the text shown for it.</summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class UltraGridCell : GridObject
	{
		internal CellsCollection cells { get { return this.Owner as CellsCollection; } }

		/// <summary>Creates an empty cell.</summary>
		public UltraGridCell()
		{
		}

		/// <summary>The row that holds the cell.</summary>
		[Browsable(false)]
		public UltraGridRow Row { get { return this.cells == null ? null : this.cells.row; } }
		/// <summary>The cell's position in its row.</summary>
		[Browsable(false)]
		public int Index { get { return this.cells == null ? -1 : this.cells.IndexOf(this); } }
		/// <summary>The column of the cell.</summary>
		[Browsable(false)]
		public UltraGridColumn Column
		{
			get
			{
				UltraGridBand band = this.Row == null ? null : this.Row.Band;
				return band == null ? null : band.Columns[this.Index];
			}
		}

		/// <summary>The cell's value. Setting it drops text set before.</summary>
		[DefaultValue(null), NotifyParentProperty(true)]
		public object Value
		{
			get { return Get<object>(null); }
			set
			{
				Set(value is DBNull ? null : value);
				this.SetValue("Text", null);
			}
		}

		/// <summary>
		/// The text the cell shows: the one set, else the value formatted by the column's Format,
		/// else the column's null text for no value.
		/// </summary>
		[NotifyParentProperty(true)]
		public string Text
		{
			get
			{
				string text = this.GetValue<string>("Text", null);
				if (text != null)
					return text;
				object value = this.Value;
				UltraGridColumn column = this.Column;
				if (value == null)
					return column == null ? string.Empty : column.NullText;
				if (column != null && column.Format.Length > 0 && value is IFormattable)
					return ((IFormattable)value).ToString(column.Format, CultureInfo.CurrentCulture);
				return Convert.ToString(value, CultureInfo.CurrentCulture);
			}
			set { Set(value); }
		}

		/// <summary>The text the cell shows.</summary>
		public string GetText()
		{
			return this.Text;
		}

		/// <summary>The cell's key.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string Key { get { return Get(""); } set { Set(value); } }
		/// <summary>Columns the cell spans.</summary>
		[DefaultValue(1), NotifyParentProperty(true)]
		public int ColSpan { get { return Get(1); } set { Set(value); } }
		/// <summary>Rows the cell spans.</summary>
		[DefaultValue(1), NotifyParentProperty(true)]
		public int RowSpan { get { return Get(1); } set { Set(value); } }
		/// <summary>Whether the cell may be edited.</summary>
		[DefaultValue(AllowEditing.NotSet), NotifyParentProperty(true)]
		public AllowEditing AllowEditing { get { return Get(AllowEditing.NotSet); } set { Set(value); } }
		/// <summary>Any object the application keeps with the cell; not saved.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object Tag { get; set; }
		/// <summary>The cell's own style.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle Style { get { return Sub<GridItemStyle>(); } }

		/// <summary>The text, for lists.</summary>
		public override string ToString()
		{
			return this.Text;
		}
	}

	/// <summary>
	/// The selected rows of the grid. Each row's <see cref="UltraGridRow.Selected"/> follows it.
	/// The indexer returns null on a miss.
	/// </summary>
	public class SelectedRowsCollection : IEnumerable
	{
		private readonly ArrayList rows = new ArrayList();

		/// <summary>The number of selected rows.</summary>
		public int Count { get { return this.rows.Count; } }

		/// <summary>The selected row at the index, or null.</summary>
		public UltraGridRow this[int index] { get { return index >= 0 && index < this.rows.Count ? (UltraGridRow)this.rows[index] : null; } }

		/// <summary>Selects the row; null is ignored.</summary>
		public void Add(UltraGridRow row)
		{
			if (row != null && !this.rows.Contains(row))
			{
				this.rows.Add(row);
				row.Selected = true;
			}
		}

		/// <summary>Unselects the row.</summary>
		public void Remove(UltraGridRow row)
		{
			if (row != null && this.rows.Contains(row))
			{
				this.rows.Remove(row);
				row.Selected = false;
			}
		}

		/// <summary>True when the row is selected.</summary>
		public bool Contains(UltraGridRow row)
		{
			return this.rows.Contains(row);
		}

		/// <summary>Unselects every row.</summary>
		public void Clear()
		{
			foreach (UltraGridRow row in this.rows.ToArray())
				this.Remove(row);
		}

		/// <summary>Walks the selected rows.</summary>
		public IEnumerator GetEnumerator()
		{
			return this.rows.GetEnumerator();
		}

		// Follows a row's Selected without setting it again.
		internal void Sync(UltraGridRow row, bool selected)
		{
			if (selected && !this.rows.Contains(row))
				this.rows.Add(row);
			else if (!selected)
				this.rows.Remove(row);
		}

		internal void Forget(UltraGridRow row)
		{
			this.rows.Remove(row);
		}

		internal void ForgetAll()
		{
			this.rows.Clear();
		}
	}
}
