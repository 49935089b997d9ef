using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>The bands of a grid: band 0 holds the top-level rows, band n+1 the children of band n's rows.</summary>
	public class BandsCollection : GridCollection<UltraGridBand>
	{
		internal UltraWebGrid grid { get { return this.Owner as UltraWebGrid; } }

		/// <summary>Creates an empty collection.</summary>
		public BandsCollection()
		{
		}

		/// <summary>The band whose key is <paramref name="key"/>; null for none.</summary>
		public UltraGridBand FromKey(string key)
		{
			foreach (UltraGridBand band in this)
				if (band.Key == key)
					return band;
			return null;
		}

		/// <summary>
		/// Adds the band and returns its index. The first band added (as the page adds the bands
		/// written in markup) takes the place of the band the grid starts with while that one is
		/// untouched: no columns, nothing set.
		/// </summary>
		public new int Add(UltraGridBand band)
		{
			UltraGridBand first = this[0];
			if (this.Count == 1 && first.Untouched)
				this.RemoveAt(0);
			return base.Add(band);
		}

	}

	/// <summary>
	/// A band: the columns of one level of rows and that level's settings. Settings left NotSet take
	/// the layout's defaults.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class UltraGridBand : GridObject
	{
		internal BandsCollection bands { get { return this.Owner as BandsCollection; } }
		internal bool placeholder;

		// True for the grid's first band while nothing was set on it.
		internal bool Untouched
		{
			get
			{
				ColumnsCollection columns = this.GetSubObject("Columns") as ColumnsCollection;
				return this.placeholder && this.ViewState.Count == 0 && (columns == null || columns.Count == 0);
			}
		}

		/// <summary>Creates a band with no columns.</summary>
		public UltraGridBand()
		{
		}

		/// <summary>Creates a band that tracks its view state from the start when asked to.</summary>
		public UltraGridBand(bool trackViewState)
		{
			if (trackViewState)
				((IStateManager)this).TrackViewState();
		}

		internal UltraWebGrid grid { get { return this.bands == null ? null : this.bands.grid; } }

		/// <summary>The band's level.</summary>
		[Browsable(false)]
		public int Index { get { return this.bands == null ? -1 : this.bands.IndexOf(this); } }

		/// <summary>The columns.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ColumnsCollection Columns
		{
			get { return Sub<ColumnsCollection>(); }
		}

		/// <summary>The band's key; "" when unset.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string Key { get { return Get(""); } set { Set(value); } }
		/// <summary>The table of the data source the band is bound to; "" when unset.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string BaseTableName { get { return Get(""); } set { Set(value); } }
		/// <summary>A filter on the bound table, in DataView.RowFilter syntax; "" for none.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string SelectWhere { get { return Get(""); } set { Set(value); } }
		/// <summary>A sort of the bound table, in DataView.Sort syntax; "" for none.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string SelectSort { get { return Get(""); } set { Set(value); } }
		/// <summary>The field whose values key the band's rows.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string DataKeyField { get { return Get(""); } set { Set(value); } }
		/// <summary>The column that holds the band's child rows.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string ChildBandColumn { get { return Get(""); } set { Set(value); } }
		/// <summary>The caption of the band's add button.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string AddButtonCaption { get { return Get(""); } set { Set(value); } }
		/// <summary>The tool tip of the band's add button.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string AddButtonToolTipText { get { return Get(""); } set { Set(value); } }
		/// <summary>The text a cell with no value shows.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string NullText { get { return Get(""); } set { Set(value); } }
		/// <summary>Whether the band is hidden.</summary>
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool Hidden { get { return Get(false); } set { Set(value); } }
		/// <summary>Whether rows may be added.</summary>
		[DefaultValue(AllowAddNew.NotSet), NotifyParentProperty(true)]
		public AllowAddNew AllowAdd { get { return Get(AllowAddNew.NotSet); } set { Set(value); } }
		/// <summary>Whether rows may be deleted.</summary>
		[DefaultValue(AllowDelete.NotSet), NotifyParentProperty(true)]
		public AllowDelete AllowDelete { get { return Get(AllowDelete.NotSet); } set { Set(value); } }
		/// <summary>Whether cells may be updated.</summary>
		[DefaultValue(AllowUpdate.NotSet), NotifyParentProperty(true)]
		public AllowUpdate AllowUpdate { get { return Get(AllowUpdate.NotSet); } set { Set(value); } }
		/// <summary>The band's setting, or the layout's default when the band's is NotSet.</summary>
		[Browsable(false)]
		public AllowUpdate AllowUpdateResolved
		{
			get
			{
				UltraWebGrid grid = this.grid;
				return this.AllowUpdate != AllowUpdate.NotSet || grid == null ? this.AllowUpdate : grid.DisplayLayout.AllowUpdateDefault;
			}
		}
		/// <summary>Whether columns may be sized.</summary>
		[DefaultValue(AllowSizing.NotSet), NotifyParentProperty(true)]
		public AllowSizing AllowColSizing { get { return Get(AllowSizing.NotSet); } set { Set(value); } }
		/// <summary>Whether columns may be moved.</summary>
		[DefaultValue(AllowColumnMoving.NotSet), NotifyParentProperty(true)]
		public AllowColumnMoving AllowColumnMoving { get { return Get(AllowColumnMoving.NotSet); } set { Set(value); } }
		/// <summary>Whether columns may be sorted.</summary>
		[DefaultValue(AllowSorting.NotSet), NotifyParentProperty(true)]
		public AllowSorting AllowSorting { get { return Get(AllowSorting.NotSet); } set { Set(value); } }
		/// <summary>What a click on a header does.</summary>
		[DefaultValue(HeaderClickAction.NotSet), NotifyParentProperty(true)]
		public HeaderClickAction HeaderClickAction { get { return Get(HeaderClickAction.NotSet); } set { Set(value); } }
		/// <summary>What a click on a cell does.</summary>
		[DefaultValue(CellClickAction.NotSet), NotifyParentProperty(true)]
		public CellClickAction CellClickAction { get { return Get(CellClickAction.NotSet); } set { Set(value); } }
		/// <summary>Whether cell borders collapse.</summary>
		[DefaultValue(BorderCollapse.NotSet), NotifyParentProperty(true)]
		public BorderCollapse BorderCollapse { get { return Get(BorderCollapse.NotSet); } set { Set(value); } }
		/// <summary>Cell padding in pixels; -1 takes the layout's.</summary>
		[DefaultValue(-1), NotifyParentProperty(true)]
		public int CellPadding { get { return Get(-1); } set { Set(value); } }
		/// <summary>Cell spacing in pixels; -1 takes the layout's.</summary>
		[DefaultValue(-1), NotifyParentProperty(true)]
		public int CellSpacing { get { return Get(-1); } set { Set(value); } }
		/// <summary>Indentation of the band's rows under their parent.</summary>
		[DefaultValue(-1), NotifyParentProperty(true)]
		public int Indentation { get { return Get(-1); } set { Set(value); } }
		/// <summary>Whether column footers show.</summary>
		[DefaultValue(ShowMarginInfo.NotSet), NotifyParentProperty(true)]
		public ShowMarginInfo ColFootersVisible { get { return Get(ShowMarginInfo.NotSet); } set { Set(value); } }
		/// <summary>Whether column headers show.</summary>
		[DefaultValue(ShowMarginInfo.NotSet), NotifyParentProperty(true)]
		public ShowMarginInfo ColHeadersVisible { get { return Get(ShowMarginInfo.NotSet); } set { Set(value); } }
		/// <summary>The width of columns with none of their own.</summary>
		[DefaultValue(typeof(Unit), ""), NotifyParentProperty(true)]
		public Unit DefaultColWidth { get { return Get(Unit.Empty); } set { Set(value); } }
		/// <summary>The height of rows with none of their own.</summary>
		[DefaultValue(typeof(Unit), ""), NotifyParentProperty(true)]
		public Unit DefaultRowHeight { get { return Get(Unit.Empty); } set { Set(value); } }
		/// <summary>Whether rows show an expansion indicator.</summary>
		[DefaultValue(Expandable.NotSet), NotifyParentProperty(true)]
		public Expandable Expandable { get { return Get(Expandable.NotSet); } set { Set(value); } }
		/// <summary>Which grid lines show.</summary>
		[DefaultValue(UltraGridLines.NotSet), NotifyParentProperty(true)]
		public UltraGridLines GridLines { get { return Get(UltraGridLines.NotSet); } set { Set(value); } }
		/// <summary>The collapse indicator image.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string CollapseImage { get { return Get(""); } set { Set(value); } }
		/// <summary>The expand indicator image.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string ExpandImage { get { return Get(""); } set { Set(value); } }
		/// <summary>The selector image of the active row.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string CurrentRowImage { get { return Get(""); } set { Set(value); } }
		/// <summary>The selector image of the row being edited.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string CurrentEditRowImage { get { return Get(""); } set { Set(value); } }
		/// <summary>The template that edits a row.</summary>
		[Browsable(false), PersistenceMode(PersistenceMode.InnerProperty)]
		public ITemplate RowEditTemplate { get; set; }

		/// <summary>The add-new row.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public AddNewRowOptions AddNewRow { get { return Sub<AddNewRowOptions>(); } }
		/// <summary>The column filters' styles.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public FilterOptions FilterOptions { get { return Sub<FilterOptions>(); } }
		/// <summary>The band's RowTemplateStyle; unset properties take the layout's.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle RowTemplateStyle { get { return Sub<GridItemStyle>(); } }
		/// <summary>The band's EditCellStyle; unset properties take the layout's.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle EditCellStyle { get { return Sub<GridItemStyle>(); } }
		/// <summary>The band's FooterStyle; unset properties take the layout's.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle FooterStyle { get { return Sub<GridItemStyle>(); } }
		/// <summary>The band's HeaderStyle; unset properties take the layout's.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle HeaderStyle { get { return Sub<GridItemStyle>(); } }
		/// <summary>The band's RowStyle; unset properties take the layout's.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle RowStyle { get { return Sub<GridItemStyle>(); } }
		/// <summary>The band's RowAlternateStyle; unset properties take the layout's.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle RowAlternateStyle { get { return Sub<GridItemStyle>(); } }
		/// <summary>The band's RowSelectorStyle; unset properties take the layout's.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle RowSelectorStyle { get { return Sub<GridItemStyle>(); } }
		/// <summary>The band's RowExpAreaStyle; unset properties take the layout's.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle RowExpAreaStyle { get { return Sub<GridItemStyle>(); } }
		/// <summary>The band's GroupByRowStyle; unset properties take the layout's.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle GroupByRowStyle { get { return Sub<GridItemStyle>(); } }
		/// <summary>The band's SelectedRowStyle; unset properties take the layout's.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle SelectedRowStyle { get { return Sub<GridItemStyle>(); } }
		/// <summary>The band's SelectedHeaderStyle; unset properties take the layout's.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle SelectedHeaderStyle { get { return Sub<GridItemStyle>(); } }
		/// <summary>The band's SelectedGroupByRowStyle; unset properties take the layout's.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle SelectedGroupByRowStyle { get { return Sub<GridItemStyle>(); } }
		/// <summary>The band's FormulaErrorStyle; unset properties take the layout's.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle FormulaErrorStyle { get { return Sub<GridItemStyle>(); } }

		/// <summary>The key, for lists.</summary>
		public override string ToString()
		{
			return this.Key;
		}
	}
}
