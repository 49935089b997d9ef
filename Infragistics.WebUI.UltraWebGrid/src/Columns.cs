using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// The columns of a band. <see cref="FromKey"/> and the indexer return null on a miss.
	/// </summary>
	[Editor(typeof(ColumnsEditor), typeof(UITypeEditor))]
	public class ColumnsCollection : GridCollection<UltraGridColumn>
	{
		internal UltraGridBand band { get { return this.Owner as UltraGridBand; } }

		/// <summary>Creates an empty collection.</summary>
		public ColumnsCollection()
		{
		}

		/// <summary>The band the columns belong to.</summary>
		public UltraGridBand Band { get { return this.band; } }

		/// <summary>The column whose key (or, for a column with no key, base column name) is <paramref name="key"/>; null for none.</summary>
		public UltraGridColumn FromKey(string key)
		{
			if (key == null)
				return null;
			foreach (UltraGridColumn column in this)
				if (column.Key == key || (column.Key.Length == 0 && column.BaseColumnName == key))
					return column;
			return null;
		}

		/// <summary>Plain and templated columns.</summary>
		protected override Type[] GetObjectTypes()
		{
			return new Type[] { typeof(UltraGridColumn), typeof(TemplatedColumn) };
		}
	}

	/// <summary>
	/// A column of a band: its key, header, data field and type, and how its cells look and behave.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class UltraGridColumn : GridObject
	{
		internal ColumnsCollection columns { get { return this.Owner as ColumnsCollection; } }

		/// <summary>Creates a column with nothing set.</summary>
		public UltraGridColumn()
		{
		}

		/// <summary>Creates a column that tracks its view state from the start when asked to.</summary>
		public UltraGridColumn(bool trackViewState)
		{
			if (trackViewState)
				((IStateManager)this).TrackViewState();
		}

		/// <summary>Creates a column with its key, header caption, type and default value.</summary>
		public UltraGridColumn(string key, string caption, ColumnType type, object defaultValue)
		{
			this.Key = key;
			this.Header.Caption = caption;
			this.Type = type;
			this.DefaultValue = defaultValue;
		}

		/// <summary>The column's position in its band.</summary>
		[Browsable(false)]
		public int Index { get { return this.columns == null ? -1 : this.columns.IndexOf(this); } }
		/// <summary>The band the column belongs to.</summary>
		[Browsable(false)]
		public UltraGridBand Band { get { return this.columns == null ? null : this.columns.band; } }

		/// <summary>The column's key; "" when unset.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string Key { get { return Get(""); } set { Set(value); } }
		/// <summary>The header.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public ColumnHeader Header { get { return Sub<ColumnHeader>(); } }
		/// <summary>The header's caption, as a plain property.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string HeaderText { get { return this.Header.Caption; } set { this.Header.Caption = value; } }
		/// <summary>The data field the column is bound to; "" when unset.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string BaseColumnName { get { return Get(""); } set { Set(value); } }
		/// <summary>True when the column takes its values from the data source.</summary>
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool IsBound { get { return Get(false); } set { Set(value); } }
		/// <summary>Full name of the type of the column's values; "" when unknown.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string DataType { get { return Get(""); } set { Set(value); } }
		/// <summary>What the cells show.</summary>
		[DefaultValue(ColumnType.NotSet), NotifyParentProperty(true)]
		public ColumnType Type { get { return Get(ColumnType.NotSet); } set { Set(value); } }
		/// <summary>The value a new cell takes.</summary>
		[DefaultValue(null), NotifyParentProperty(true)]
		public object DefaultValue { get { return Get<object>(null); } set { Set(value); } }
		/// <summary>Whether the column is hidden.</summary>
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool Hidden { get { return Get(false); } set { Set(value); } }
		/// <summary>The column's width.</summary>
		[DefaultValue(typeof(Unit), ""), NotifyParentProperty(true)]
		public Unit Width { get { return Get(Unit.Empty); } set { Set(value); } }
		/// <summary>The .NET format string of the cells' text; "" shows values as they are.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string Format { get { return Get(""); } set { Set(value); } }
		/// <summary>The text a cell with no value shows.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string NullText { get { return Get(""); } set { Set(value); } }
		/// <summary>The footer's text.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string FooterText { get { return Get(""); } set { Set(value); } }
		/// <summary>The total the footer shows.</summary>
		[DefaultValue(SummaryInfo.Text), NotifyParentProperty(true)]
		public SummaryInfo FooterTotal { get { return Get(SummaryInfo.Text); } set { Set(value); } }
		/// <summary>The most characters a cell takes; 0 for no limit.</summary>
		[DefaultValue(0), NotifyParentProperty(true)]
		public int FieldLen { get { return Get(0); } set { Set(value); } }
		/// <summary>Whether the column is selected.</summary>
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool Selected { get { return Get(false); } set { Set(value); } }
		/// <summary>Whether the cells' values stay on the server.</summary>
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool ServerOnly { get { return Get(false); } set { Set(value); } }
		/// <summary>Whether rows may be grouped by the column.</summary>
		[DefaultValue(AllowGroupBy.NotSet), NotifyParentProperty(true)]
		public AllowGroupBy AllowGroupBy { get { return Get(AllowGroupBy.NotSet); } set { Set(value); } }
		/// <summary>Whether a cell may be left empty.</summary>
		[DefaultValue(true), NotifyParentProperty(true)]
		public bool AllowNull { get { return Get(true); } set { Set(value); } }
		/// <summary>Whether the column may be sized.</summary>
		[DefaultValue(AllowSizing.NotSet), NotifyParentProperty(true)]
		public AllowSizing AllowResize { get { return Get(AllowSizing.NotSet); } set { Set(value); } }
		/// <summary>Whether the cells may be updated.</summary>
		[DefaultValue(AllowUpdate.NotSet), NotifyParentProperty(true)]
		public AllowUpdate AllowUpdate { get { return Get(AllowUpdate.NotSet); } set { Set(value); } }
		/// <summary>The case of the cells' text.</summary>
		[DefaultValue(Case.Unchanged), NotifyParentProperty(true)]
		public Case Case { get { return Get(Case.Unchanged); } set { Set(value); } }
		/// <summary>When a cell button shows.</summary>
		[DefaultValue(CellButtonDisplay.OnMouseEnter), NotifyParentProperty(true)]
		public CellButtonDisplay CellButtonDisplay { get { return Get(CellButtonDisplay.OnMouseEnter); } set { Set(value); } }
		/// <summary>Whether a cell shows several lines.</summary>
		[DefaultValue(CellMultiline.NotSet), NotifyParentProperty(true)]
		public CellMultiline CellMultiline { get { return Get(CellMultiline.NotSet); } set { Set(value); } }
		/// <summary>What a click on the header does.</summary>
		[DefaultValue(HeaderClickAction.NotSet), NotifyParentProperty(true)]
		public HeaderClickAction HeaderClickAction { get { return Get(HeaderClickAction.NotSet); } set { Set(value); } }
		/// <summary>Whether equal neighbouring cells merge.</summary>
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool MergeCells { get { return Get(false); } set { Set(value); } }
		/// <summary>True when the column has a value list with entries or a data member.</summary>
		[Browsable(false)]
		public bool HasValueList
		{
			get
			{
				ValueList list = this.GetSubObject("ValueList") as ValueList;
				return list != null && (list.ValueListItems.Count > 0 || list.DataMember.Length > 0 || list.Prompt.Length > 0);
			}
		}
		/// <summary>The column's value list.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ValueList ValueList { get { return Sub<ValueList>(); } }
		/// <summary>The validators of the column's cells.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ValidatorItemsCollection Validators { get { return Sub<ValidatorItemsCollection>(); } }

		/// <summary>The cells' style.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle CellStyle { get { return Sub<GridItemStyle>(); } }
		/// <summary>The cell buttons' style.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle CellButtonStyle { get { return Sub<GridItemStyle>(); } }
		/// <summary>The footer's style.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle FooterStyle { get { return Sub<GridItemStyle>(); } }
		/// <summary>The header's style.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle HeaderStyle { get { return Sub<GridItemStyle>(); } }
		/// <summary>The style of selected cells.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle SelectedCellStyle { get { return Sub<GridItemStyle>(); } }
		/// <summary>The style of the header when selected.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle SelectedHeaderStyle { get { return Sub<GridItemStyle>(); } }

		/// <summary>
		/// The text converted to the column's <see cref="DataType"/>; the text itself when the type is
		/// unknown, null for null.
		/// </summary>
		public object ConvertToType(string text)
		{
			Type type = this.DataType.Length == 0 ? null : System.Type.GetType(this.DataType);
			if (text == null || type == null || type == typeof(string))
				return text;
			return TypeDescriptor.GetConverter(type).ConvertFromString(null, CultureInfo.InvariantCulture, text);
		}

		/// <summary>
		/// The first cell of the column, in the band's rows, whose text is <paramref name="text"/>:
		/// the whole text or its start, with or without case.
		/// </summary>
		public UltraGridCell Find(string text, bool startsWith, bool ignoreCase)
		{
			UltraGridBand band = this.Band;
			UltraWebGrid grid = band == null ? null : band.grid;
			if (grid == null || text == null)
				return null;
			StringComparison comparison = ignoreCase ? StringComparison.CurrentCultureIgnoreCase : StringComparison.CurrentCulture;
			for (UltraGridRow row = grid.Rows[0]; row != null; row = row.ParentCollection.GetNextRowDepthFirst(row))
			{
				if (row.Band != band)
					continue;
				UltraGridCell cell = row.Cells[this.Index];
				string cellText = cell == null ? null : cell.Text;
				if (cellText != null && (startsWith ? cellText.StartsWith(text, comparison) : string.Equals(cellText, text, comparison)))
					return cell;
			}
			return null;
		}

		/// <summary>Moves the column to the index in its band, and each row's cell with it.</summary>
		public void Move(int index)
		{
			ColumnsCollection owner = this.columns;
			int from = this.Index;
			if (owner == null || from == index || index < 0 || index >= owner.Count)
				return;
			owner.RemoveAt(from);
			owner.Insert(index, this);
			UltraWebGrid grid = owner.band == null ? null : owner.band.grid;
			if (grid == null)
				return;
			for (UltraGridRow row = grid.Rows[0]; row != null; row = row.ParentCollection.GetNextRowDepthFirst(row))
			{
				if (row.Band != owner.band || row.Cells.Count <= Math.Max(from, index))
					continue;
				UltraGridCell cell = row.Cells[from];
				row.Cells.RemoveAt(from);
				row.Cells.Insert(index, cell);
			}
		}

		/// <summary>The key, for lists.</summary>
		public override string ToString()
		{
			return this.Key;
		}
	}

	/// <summary>A column whose header, cells and footer are written by templates.</summary>
	public class TemplatedColumn : UltraGridColumn
	{
		/// <summary>Creates a column with no templates.</summary>
		public TemplatedColumn()
		{
		}

		/// <summary>Creates a column that tracks its view state from the start when asked to.</summary>
		public TemplatedColumn(bool trackViewState) : base(trackViewState)
		{
		}

		/// <summary>The header's template.</summary>
		[Browsable(false), PersistenceMode(PersistenceMode.InnerProperty)]
		public ITemplate HeaderTemplate { get; set; }
		/// <summary>The cells' template.</summary>
		[Browsable(false), PersistenceMode(PersistenceMode.InnerProperty)]
		public ITemplate CellTemplate { get; set; }
		/// <summary>The footer's template.</summary>
		[Browsable(false), PersistenceMode(PersistenceMode.InnerProperty)]
		public ITemplate FooterTemplate { get; set; }
	}
}
