using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// The grid's layout: its bands and rows, the active and selected rows, the pager, the
	/// defaults every band takes, the styles and the client-side event handlers.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class UltraGridLayout : GridObject
	{
		internal UltraWebGrid grid;
		private BandsCollection bands;
		private RowsCollection rows;
		private readonly SelectedRowsCollection selectedRows = new SelectedRowsCollection();
		private UltraGridRow activeRow;
		private UltraGridCell activeCell;

		/// <summary>Creates a layout with one band and no rows.</summary>
		public UltraGridLayout() : this(null)
		{
		}

		internal UltraGridLayout(UltraWebGrid grid)
		{
			this.grid = grid;
			this.bands = new BandsCollection();
			this.bands.Owner = grid;
			this.bands.Add(new UltraGridBand { placeholder = true });
			this.rows = new RowsCollection();
			this.rows.Owner = grid;
		}

		/// <summary>The bands; the same object as the grid's, which persists them.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BandsCollection Bands { get { return this.bands; } }
		/// <summary>The top-level rows; the same object as the grid's.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RowsCollection Rows { get { return this.rows; } }
		/// <summary>The selected rows.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SelectedRowsCollection SelectedRows { get { return this.selectedRows; } }

		/// <summary>The active row; setting one selects nothing by itself.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraGridRow ActiveRow
		{
			get { return this.activeRow; }
			set
			{
				this.activeRow = value;
				if (this.activeCell != null && this.activeCell.Row != value)
					this.activeCell = null;
			}
		}

		/// <summary>The active cell; setting one makes its row active.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraGridCell ActiveCell
		{
			get { return this.activeCell; }
			set
			{
				this.activeCell = value;
				if (value != null)
					this.activeRow = value.Row;
			}
		}

		/// <summary>The pager.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public Pager Pager
		{
			get { return Sub<Pager>(); }
			set { this.SetSub(value); }
		}

		/// <summary>Any object the application keeps with the layout; not saved.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object Tag { get; set; }

		/// <summary>Whether rows may be added.</summary>
		[DefaultValue(AllowAddNew.NotSet), NotifyParentProperty(true)]
		public AllowAddNew AllowAddNewDefault { get { return Get(AllowAddNew.NotSet); } set { Set(value); } }

		/// <summary>Whether rows may be deleted.</summary>
		[DefaultValue(AllowDelete.NotSet), NotifyParentProperty(true)]
		public AllowDelete AllowDeleteDefault { get { return Get(AllowDelete.NotSet); } set { Set(value); } }

		/// <summary>Whether cells may be updated.</summary>
		[DefaultValue(AllowUpdate.NotSet), NotifyParentProperty(true)]
		public AllowUpdate AllowUpdateDefault { get { return Get(AllowUpdate.NotSet); } set { Set(value); } }

		/// <summary>Whether columns may be sized.</summary>
		[DefaultValue(AllowSizing.NotSet), NotifyParentProperty(true)]
		public AllowSizing AllowColSizingDefault { get { return Get(AllowSizing.NotSet); } set { Set(value); } }

		/// <summary>Whether rows may be sized.</summary>
		[DefaultValue(AllowSizing.NotSet), NotifyParentProperty(true)]
		public AllowSizing RowSizingDefault { get { return Get(AllowSizing.NotSet); } set { Set(value); } }

		/// <summary>Whether columns may be sorted.</summary>
		[DefaultValue(AllowSorting.NotSet), NotifyParentProperty(true)]
		public AllowSorting AllowSortingDefault { get { return Get(AllowSorting.NotSet); } set { Set(value); } }

		/// <summary>Whether columns may be moved.</summary>
		[DefaultValue(AllowColumnMoving.NotSet), NotifyParentProperty(true)]
		public AllowColumnMoving AllowColumnMovingDefault { get { return Get(AllowColumnMoving.NotSet); } set { Set(value); } }

		/// <summary>What a click on a header does.</summary>
		[DefaultValue(HeaderClickAction.NotSet), NotifyParentProperty(true)]
		public HeaderClickAction HeaderClickActionDefault { get { return Get(HeaderClickAction.NotSet); } set { Set(value); } }

		/// <summary>Whether cell borders collapse.</summary>
		[DefaultValue(BorderCollapse.NotSet), NotifyParentProperty(true)]
		public BorderCollapse BorderCollapseDefault { get { return Get(BorderCollapse.NotSet); } set { Set(value); } }

		/// <summary>What a click on a cell does.</summary>
		[DefaultValue(CellClickAction.NotSet), NotifyParentProperty(true)]
		public CellClickAction CellClickActionDefault { get { return Get(CellClickAction.NotSet); } set { Set(value); } }

		/// <summary>Cell padding in pixels.</summary>
		[DefaultValue(0), NotifyParentProperty(true)]
		public int CellPaddingDefault { get { return Get(0); } set { Set(value); } }

		/// <summary>Cell spacing in pixels.</summary>
		[DefaultValue(0), NotifyParentProperty(true)]
		public int CellSpacingDefault { get { return Get(0); } set { Set(value); } }

		/// <summary>Whether column footers show (they do only when Yes).</summary>
		[DefaultValue(ShowMarginInfo.NotSet), NotifyParentProperty(true)]
		public ShowMarginInfo ColFootersVisibleDefault { get { return Get(ShowMarginInfo.NotSet); } set { Set(value); } }

		/// <summary>Whether column headers show (they do unless No).</summary>
		[DefaultValue(ShowMarginInfo.NotSet), NotifyParentProperty(true)]
		public ShowMarginInfo ColHeadersVisibleDefault { get { return Get(ShowMarginInfo.NotSet); } set { Set(value); } }

		/// <summary>The width of columns with none of their own.</summary>
		[DefaultValue(typeof(Unit), ""), NotifyParentProperty(true)]
		public Unit ColWidthDefault { get { return Get(Unit.Empty); } set { Set(value); } }

		/// <summary>The height of rows with none of their own.</summary>
		[DefaultValue(typeof(Unit), ""), NotifyParentProperty(true)]
		public Unit RowHeightDefault { get { return Get(Unit.Empty); } set { Set(value); } }

		/// <summary>Whether rows show a selector.</summary>
		[DefaultValue(RowSelectors.NotSet), NotifyParentProperty(true)]
		public RowSelectors RowSelectorsDefault { get { return Get(RowSelectors.NotSet); } set { Set(value); } }

		/// <summary>Which grid lines show.</summary>
		[DefaultValue(UltraGridLines.NotSet), NotifyParentProperty(true)]
		public UltraGridLines GridLinesDefault { get { return Get(UltraGridLines.NotSet); } set { Set(value); } }

		/// <summary>How many rows may be selected.</summary>
		[DefaultValue(SelectType.NotSet), NotifyParentProperty(true)]
		public SelectType SelectTypeRowDefault { get { return Get(SelectType.NotSet); } set { Set(value); } }

		/// <summary>How many cells may be selected.</summary>
		[DefaultValue(SelectType.NotSet), NotifyParentProperty(true)]
		public SelectType SelectTypeCellDefault { get { return Get(SelectType.NotSet); } set { Set(value); } }

		/// <summary>How many columns may be selected.</summary>
		[DefaultValue(SelectType.NotSet), NotifyParentProperty(true)]
		public SelectType SelectTypeColDefault { get { return Get(SelectType.NotSet); } set { Set(value); } }

		/// <summary>Whether rows show an expansion indicator.</summary>
		[DefaultValue(Expandable.NotSet), NotifyParentProperty(true)]
		public Expandable ExpandableDefault { get { return Get(Expandable.NotSet); } set { Set(value); } }

		/// <summary>The text a cell with no value shows.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string NullTextDefault { get { return Get(""); } set { Set(value); } }

		/// <summary>Whether band and row styles merge with the defaults.</summary>
		[DefaultValue(true), NotifyParentProperty(true)]
		public bool MergeStyles { get { return Get(true); } set { Set(value); } }

		/// <summary>How far the grid renders read-only.</summary>
		[DefaultValue(ReadOnly.NotSet), NotifyParentProperty(true)]
		public ReadOnly ReadOnly { get { return Get(ReadOnly.NotSet); } set { Set(value); } }

		/// <summary>When scroll bars show.</summary>
		[DefaultValue(ScrollBar.Auto), NotifyParentProperty(true)]
		public ScrollBar ScrollBar { get { return Get(ScrollBar.Auto); } set { Set(value); } }

		/// <summary>Whether headers stay fixed while columns scroll.</summary>
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool UseFixedHeaders { get { return Get(false); } set { Set(value); } }

		/// <summary>How fixed headers are shown.</summary>
		[DefaultValue(FixedHeaderIndicator.NotSet), NotifyParentProperty(true)]
		public FixedHeaderIndicator FixedHeaderIndicatorDefault { get { return Get(FixedHeaderIndicator.NotSet); } set { Set(value); } }

		/// <summary>How fixed columns scroll.</summary>
		[DefaultValue(FixedColumnScrollType.Column), NotifyParentProperty(true)]
		public FixedColumnScrollType FixedColumnScrollType { get { return Get(FixedColumnScrollType.Column); } set { Set(value); } }

		/// <summary>Rows sent to the client at a time with load on demand (0 for all).</summary>
		[DefaultValue(0), NotifyParentProperty(true)]
		public int RowsRange { get { return Get(0); } set { Set(value); } }

		/// <summary>Whether the table is written with accessibility markup.</summary>
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool Section508Compliant { get { return Get(false); } set { Set(value); } }

		/// <summary>Whether a progress indicator shows during requests.</summary>
		[DefaultValue(true), NotifyParentProperty(true)]
		public bool EnableProgressIndicator { get { return Get(true); } set { Set(value); } }

		/// <summary>Whether the grid renders compactly.</summary>
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool CompactRendering { get { return Get(false); } set { Set(value); } }

		/// <summary>Whether binding adds a column for each field of the data source.</summary>
		[DefaultValue(true), NotifyParentProperty(true)]
		public bool AutoGenerateColumns { get { return Get(true); } set { Set(value); } }

		/// <summary>The grid's script file; none is written.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string JavaScriptFileName { get { return Get(""); } set { Set(value); } }

		/// <summary>The common script file; none is written.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string JavaScriptFileNameCommon { get { return Get(""); } set { Set(value); } }

		/// <summary>How rows are sent to the client.</summary>
		[DefaultValue(LoadOnDemand.NotSet), NotifyParentProperty(true)]
		public LoadOnDemand LoadOnDemand { get { return Get(LoadOnDemand.NotSet); } set { Set(value); } }

		/// <summary>How the bands are shown.</summary>
		[DefaultValue(ViewType.Hierarchical), NotifyParentProperty(true)]
		public ViewType ViewType { get { return Get(ViewType.Hierarchical); } set { Set(value); } }

		/// <summary>The CSS table layout.</summary>
		[DefaultValue(TableLayout.Auto), NotifyParentProperty(true)]
		public TableLayout TableLayout { get { return Get(TableLayout.Auto); } set { Set(value); } }

		/// <summary>Which margins stay while rows scroll.</summary>
		[DefaultValue(StationaryMargins.No), NotifyParentProperty(true)]
		public StationaryMargins StationaryMargins { get { return Get(StationaryMargins.No); } set { Set(value); } }

		/// <summary>Whether the group-by box stays while rows scroll.</summary>
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool StationaryMarginsOutlookGroupBy { get { return Get(false); } set { Set(value); } }

		/// <summary>Whether the grid regroups its rows itself after rows are added or deleted.</summary>
		[DefaultValue(false), NotifyParentProperty(true)]
		public bool EnableInternalRowsManagement { get { return Get(false); } set { Set(value); } }

		/// <summary>The version of the layout; empty until set.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string Version { get { return Get(""); } set { Set(value); } }

		/// <summary>The style of the grid's outer table.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle FrameStyle { get { return Sub<GridItemStyle>(); } }

		/// <summary>The Header style of every band.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle HeaderStyleDefault { get { return Sub<GridItemStyle>(); } }

		/// <summary>The Footer style of every band.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle FooterStyleDefault { get { return Sub<GridItemStyle>(); } }

		/// <summary>The Row style of every band.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle RowStyleDefault { get { return Sub<GridItemStyle>(); } }

		/// <summary>The RowAlternate style of every band.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle RowAlternateStyleDefault { get { return Sub<GridItemStyle>(); } }

		/// <summary>The RowSelector style of every band.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle RowSelectorStyleDefault { get { return Sub<GridItemStyle>(); } }

		/// <summary>The SelectedRow style of every band.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle SelectedRowStyleDefault { get { return Sub<GridItemStyle>(); } }

		/// <summary>The EditCell style of every band.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle EditCellStyleDefault { get { return Sub<GridItemStyle>(); } }

		/// <summary>The GroupByRow style of every band.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle GroupByRowStyleDefault { get { return Sub<GridItemStyle>(); } }

		/// <summary>The RowExpArea style of every band.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle RowExpAreaStyleDefault { get { return Sub<GridItemStyle>(); } }

		/// <summary>The SelectedGroupByRow style of every band.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle SelectedGroupByRowStyleDefault { get { return Sub<GridItemStyle>(); } }

		/// <summary>The SelectedHeader style of every band.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle SelectedHeaderStyleDefault { get { return Sub<GridItemStyle>(); } }

		/// <summary>The FixedCell style of every band.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle FixedCellStyleDefault { get { return Sub<GridItemStyle>(); } }

		/// <summary>The FixedHeader style of every band.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle FixedHeaderStyleDefault { get { return Sub<GridItemStyle>(); } }

		/// <summary>The FixedFooter style of every band.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle FixedFooterStyleDefault { get { return Sub<GridItemStyle>(); } }

		/// <summary>The FormulaError style of every band.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GridItemStyle FormulaErrorStyleDefault { get { return Sub<GridItemStyle>(); } }

		/// <summary>The names of the client-side functions that handle the grid's events.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public ClientSideEvents ClientSideEvents { get { return Sub<ClientSideEvents>(); } }

		/// <summary>The grid's image file names.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public ImageUrls ImageUrls { get { return Sub<ImageUrls>(); } set { SetSub(value); } }

		/// <summary>The grid's images.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public ImageUrlsEx Images { get { return Sub<ImageUrlsEx>(); } set { SetSub(value); } }

		/// <summary>The add-new box.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public AddNewBox AddNewBox { get { return Sub<AddNewBox>(); } }

		/// <summary>The group-by box.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public GroupByBox GroupByBox { get { return Sub<GroupByBox>(); } }

		/// <summary>How the active row or cell is marked.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public ActivationObject ActivationObject { get { return Sub<ActivationObject>(); } }

		/// <summary>The add-new row of every band.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public AddNewRowOptions AddNewRowDefault { get { return Sub<AddNewRowOptions>(); } }

		/// <summary>The column filters' styles of every band.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public FilterOptions FilterOptionsDefault { get { return Sub<FilterOptions>(); } }

		internal void Forget(UltraGridRow row)
		{
			this.selectedRows.Forget(row);
			if (this.activeRow == row)
				this.ActiveRow = null;
		}

		internal void ForgetAll()
		{
			this.selectedRows.ForgetAll();
			this.ActiveRow = null;
		}
	}
}
