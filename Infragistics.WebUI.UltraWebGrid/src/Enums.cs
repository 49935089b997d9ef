namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>Whether rows may be added.</summary>
	public enum AllowAddNew
	{
		Yes, No, NotSet,
	}

	/// <summary>Whether rows may be deleted.</summary>
	public enum AllowDelete
	{
		Yes, No, NotSet,
	}

	/// <summary>Whether cells may be updated.</summary>
	public enum AllowUpdate
	{
		Yes, No, NotSet, RowTemplateOnly,
	}

	/// <summary>Whether rows or columns may be sized.</summary>
	public enum AllowSizing
	{
		Free, Fixed, NotSet,
	}

	/// <summary>Whether columns may be sorted.</summary>
	public enum AllowSorting
	{
		Yes, No, NotSet, OnClient,
	}

	/// <summary>Whether columns may be moved.</summary>
	public enum AllowColumnMoving
	{
		None, OnServer, NotSet,
	}

	/// <summary>Whether a cell may be edited.</summary>
	public enum AllowEditing
	{
		Yes, No, NotSet,
	}

	/// <summary>Whether rows may be grouped by a column.</summary>
	public enum AllowGroupBy
	{
		Yes, No, NotSet,
	}

	/// <summary>Whether a cell shows several lines.</summary>
	public enum CellMultiline
	{
		Yes, No, NotSet,
	}

	/// <summary>Whether rows show an expansion indicator.</summary>
	public enum Expandable
	{
		Yes, No, NotSet,
	}

	/// <summary>Whether column headers or footers show.</summary>
	public enum ShowMarginInfo
	{
		Yes, No, NotSet,
	}

	/// <summary>Whether rows show a row selector.</summary>
	public enum RowSelectors
	{
		Yes, No, NotSet,
	}

	/// <summary>What a click on a column header does.</summary>
	public enum HeaderClickAction
	{
		NotSet, Select, SortSingle, SortMulti,
	}

	/// <summary>What a click on a cell does.</summary>
	public enum CellClickAction
	{
		NotSet, CellSelect, Edit, RowSelect,
	}

	/// <summary>How many rows, cells or columns may be selected.</summary>
	public enum SelectType
	{
		NotSet, None, Single, Extended,
	}

	/// <summary>Whether cell borders collapse.</summary>
	public enum BorderCollapse
	{
		NotSet, Collapse, Separate,
	}

	/// <summary>Which grid lines show.</summary>
	public enum UltraGridLines
	{
		NotSet, None, Horizontal, Vertical, Both,
	}

	/// <summary>How the bands of rows are shown.</summary>
	public enum ViewType
	{
		Flat, Hierarchical, OutlookGroupBy,
	}

	/// <summary>The CSS table layout.</summary>
	public enum TableLayout
	{
		Auto, Fixed,
	}

	/// <summary>Which margins stay in place while rows scroll.</summary>
	public enum StationaryMargins
	{
		No, Header, Footer, HeaderAndFooter,
	}

	/// <summary>How rows are sent to the client.</summary>
	public enum LoadOnDemand
	{
		NotSet, Xml, Automatic, Manual,
	}

	/// <summary>The browser the grid renders for.</summary>
	public enum BrowserLevel
	{
		NotSet, Auto, UpLevel, DownLevel, Xml,
	}

	/// <summary>When scroll bars show.</summary>
	public enum ScrollBar
	{
		Auto, Always, Never,
	}

	/// <summary>How far the grid renders read-only.</summary>
	public enum ReadOnly
	{
		NotSet, LevelZero, LevelOne,
	}

	/// <summary>What a column's cells show.</summary>
	public enum ColumnType
	{
		NotSet, CheckBox, Button, DropDownList, HyperLink,
	}

	/// <summary>The case a column's text takes.</summary>
	public enum Case
	{
		Unchanged, Lower, Upper,
	}

	/// <summary>When a cell button shows.</summary>
	public enum CellButtonDisplay
	{
		Always, OnMouseEnter,
	}

	/// <summary>The total a column footer shows.</summary>
	public enum SummaryInfo
	{
		Sum, Avg, Min, Max, Count, Text,
	}

	/// <summary>Where a box sits beside the grid.</summary>
	public enum BoxLocation
	{
		Top, Bottom,
	}

	/// <summary>How the add-new box shows.</summary>
	public enum AddNewBoxView
	{
		Full, Compact,
	}

	/// <summary>Whether the add-new row shows.</summary>
	public enum AddNewRowVisible
	{
		Yes, No,
	}

	/// <summary>How the pager names its pages.</summary>
	public enum PagerStyleMode
	{
		Numeric, PrevNext, CustomLabels,
	}

	/// <summary>Where the pager shows.</summary>
	public enum PagerAppearance
	{
		Top, Bottom, Both,
	}

	/// <summary>How the pager is aligned.</summary>
	public enum PagerAlignment
	{
		Left, Center, Right,
	}

	/// <summary>How fixed headers are shown.</summary>
	public enum FixedHeaderIndicator
	{
		NotSet, None, Button,
	}

	/// <summary>How fixed columns scroll.</summary>
	public enum FixedColumnScrollType
	{
		Column, Pixel, Delay,
	}

	/// <summary>What a value list shows.</summary>
	public enum ValueListDisplayStyle
	{
		Default, DataValue, DisplayText,
	}

	/// <summary>How text that does not fit ends.</summary>
	public enum TextOverflow
	{
		NotSet, Ellipsis,
	}
}
