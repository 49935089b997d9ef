// Stand-in for the grid's presentation side (namespace Infragistics.Win.UltraWinGrid): merged cells
// (adjacent rows of a column with equal values), groups and levels of columns, what a column drop
// targets, and the elements of the data area, its rows and cells, each showing its cell through the
// column's editor.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	public enum MergedCellStyle
	{
		Default,
		Never,
		Always
	}

	/// <summary>Where a merged cell shows its value: in the middle of the whole block, or of its part in view.</summary>
	public enum MergedCellContentArea
	{
		Default,
		VirtualRect,
		VisibleRect
	}

	public enum ForceActive
	{
		None,
		ActiveAnyway,
		ActiveOnlyIfGridIsFocused
	}

	public enum DropLocation
	{
		None,
		Before,
		After
	}

	public partial class UltraGridOverride
	{
		public Appearance CellAppearance { get; set; }
		public Appearance ActiveCellAppearance { get; set; }
		public Appearance SelectedCellAppearance { get; set; }
	}

	public partial class UltraGridColumn
	{
		private UltraGridGroup group;
		private EmbeddableEditorBase editor;
		private EmbeddableEditorBase defaultEditor;
		private GridEmbeddableEditorOwnerInfo ownerInfo;
		private MergedCellsCollection mergedCells;

		public UltraGridBand Band { get; internal set; }

		/// <summary>The level (line) of the column within its group.</summary>
		public int Level { get; set; }

		/// <summary>The column's group; setting it moves the column into that group's columns.</summary>
		public UltraGridGroup Group
		{
			get { return group; }
			set
			{
				if (group != null)
					group.Columns.Remove(this);
				group = value;
				if (group != null)
					group.Columns.Add(this);
			}
		}

		/// <summary>The editor of the column's cells; a text editor when none is set.</summary>
		public EmbeddableEditorBase Editor
		{
			get { return editor; }
			set { editor = value; CellChildElementsCacheVersion++; }
		}

		/// <summary>Changes whenever what the cells' elements hold changes.</summary>
		public int CellChildElementsCacheVersion { get; private set; }

		public MergedCellStyle MergedCellStyle { get; set; }
		public MergedCellContentArea MergedCellContentArea { get; set; }

		public MergedCellContentArea MergedCellContentAreaResolved
		{
			get { return MergedCellContentArea == MergedCellContentArea.Default ? MergedCellContentArea.VirtualRect : MergedCellContentArea; }
		}

		public EmbeddableEditorBase GetEditor(UltraGridRow row)
		{
			if (editor != null)
				return editor;
			return defaultEditor ?? (defaultEditor = new EditorWithText());
		}

		/// <summary>Whether a cell value may be an Image: the column's type is object or an image type.</summary>
		public bool ShouldCheckForImageCellValue
		{
			get { return DataColumn == null || DataColumn.DataType == typeof(object) || typeof(Image).IsAssignableFrom(DataColumn.DataType); }
		}

		public EmbeddableEditorOwnerBase EditorOwnerInfo
		{
			get { return ownerInfo ?? (ownerInfo = new GridEmbeddableEditorOwnerInfo(this)); }
		}

		/// <summary>
		/// The merged cell the row's cell belongs to: with MergedCellStyle.Always, the run of adjacent
		/// rows holding the same value, when it has two rows or more; else null.
		/// </summary>
		public MergedCell GetMergedCell(UltraGridRow row)
		{
			if (MergedCellStyle != MergedCellStyle.Always || row == null || Band == null)
				return null;
			List<UltraGridRow> rows = Band.RowList;
			int index = rows.IndexOf(row);
			if (index < 0)
				return null;
			object value = row.GetCellValue(this);
			int first = index, last = index;
			while (first > 0 && object.Equals(rows[first - 1].GetCellValue(this), value))
				first--;
			while (last < rows.Count - 1 && object.Equals(rows[last + 1].GetCellValue(this), value))
				last++;
			if (first == last)
				return null;
			if (mergedCells == null)
				mergedCells = new MergedCellsCollection();
			return mergedCells.Get(this, rows[first], last - first + 1);
		}

		public bool AreCellsMerged(UltraGridRow row1, UltraGridRow row2)
		{
			MergedCell mergedCell = GetMergedCell(row1);
			return mergedCell != null && mergedCell == GetMergedCell(row2);
		}
	}

	public partial class UltraGridBand
	{
		private readonly List<UltraGridRow> rows = new List<UltraGridRow>();
		private GroupsCollection groups;

		public UltraGridLayout Layout { get; internal set; }

		/// <summary>How many levels (lines) the columns of a group take.</summary>
		public int LevelCount { get; set; }

		public bool UseRowLayout { get; set; }

		public bool UseRowLayoutResolved
		{
			get { return UseRowLayout; }
		}

		public UIElementBorderStyle BorderStyleCell { get; set; }
		public UIElementBorderStyle BorderStyleRow { get; set; }

		public UIElementBorderStyle BorderStyleCellResolved
		{
			get { return BorderStyleCell == UIElementBorderStyle.Default ? UIElementBorderStyle.Solid : BorderStyleCell; }
		}

		internal UIElementBorderStyle BorderStyleRowResolved
		{
			get { return BorderStyleRow == UIElementBorderStyle.Default ? UIElementBorderStyle.Solid : BorderStyleRow; }
		}

		public GroupsCollection Groups
		{
			get { return groups ?? (groups = new GroupsCollection(this)); }
		}

		/// <summary>The band's rows in order: the grid's rows when a grid shows the band, else those made on it.</summary>
		internal List<UltraGridRow> RowList
		{
			get { return Layout != null && Layout.Grid != null ? Layout.Grid.DataRows : rows; }
		}
	}

	public partial class UltraGridLayout
	{
		private UltraGridCell activeCell;
		private UltraGridRow activeRow;
		private EmbeddableImageRenderer imageRenderer;

		/// <summary>The grid's active cell; for a layout with no grid, the one set here (which activates its row).</summary>
		public UltraGridCell ActiveCell
		{
			get { return Grid != null ? Grid.ActiveCell : activeCell; }
			set
			{
				if (Grid != null)
					Grid.ActiveCell = value;
				else
				{
					activeCell = value;
					if (value != null)
						activeRow = value.Row;
				}
			}
		}

		public UltraGridRow ActiveRow
		{
			get { return Grid != null ? Grid.ActiveRow : activeRow; }
			set
			{
				if (Grid != null)
					Grid.ActiveRow = value;
				else
				{
					activeRow = value;
					if (activeCell != null && activeCell.Row != value)
						activeCell = null;
				}
			}
		}

		/// <summary>Two neighbours share one border line when both draw a solid one-pixel border.</summary>
		public bool CanMergeAdjacentBorders(UIElementBorderStyle borderStyle1, UIElementBorderStyle borderStyle2)
		{
			return borderStyle1 == borderStyle2 && borderStyle1 == UIElementBorderStyle.Solid;
		}

		public EmbeddableImageRenderer ImageRenderer
		{
			get { return imageRenderer ?? (imageRenderer = new EmbeddableImageRenderer()); }
		}
	}

	public partial class UltraGridRow
	{
		private readonly UltraGridBand band;
		private bool selected;

		/// <summary>A row of a band shown by no grid, added after the band's rows.</summary>
		public UltraGridRow(UltraGridBand band) : this(null, null)
		{
			this.band = band;
			band.RowList.Add(this);
		}

		internal UltraGridBand Band
		{
			get { return Grid != null ? Grid.Band : band; }
		}

		public UltraGridLayout Layout
		{
			get { return Band.Layout; }
		}

		public bool Selected
		{
			get { return Grid != null ? Grid.SelectedDataRows().Contains(this) : selected; }
			set { selected = value; }
		}

		public UltraGridCell GetCellIfAllocated(UltraGridColumn column)
		{
			return Cells.Find(column);
		}

		/// <summary>The cell's value, read without making the cell.</summary>
		public object GetCellValue(UltraGridColumn column)
		{
			UltraGridCell cell = Cells.Find(column);
			if (cell != null)
				return cell.Value;
			return column.DataColumn != null && DataRow != null ? DataRow[column.DataColumn] : column.DefaultCellValue;
		}
	}

	public partial class UltraGridCell
	{
		public bool Selected { get; set; }

		/// <summary>Whether the cell is active and its editor is editing.</summary>
		public bool IsInEditMode
		{
			get { return Row.Layout != null && Row.Layout.ActiveCell == this && Column.GetEditor(Row).IsInEditMode; }
		}
	}

	/// <summary>Cells of adjacent rows of one column that show one value once.</summary>
	public class MergedCell
	{
		internal MergedCell(MergedCellsCollection parentCollection, UltraGridColumn column, UltraGridRow startRow, int rowCount)
		{
			ParentCollection = parentCollection;
			Column = column;
			StartRow = startRow;
			RowCount = rowCount;
		}

		public MergedCellsCollection ParentCollection { get; private set; }
		public UltraGridColumn Column { get; private set; }
		public UltraGridRow StartRow { get; private set; }
		public int RowCount { get; internal set; }

		public UltraGridBand Band
		{
			get { return Column.Band; }
		}

		/// <summary>
		/// The requested properties from the selected appearance (when selected), the active one (when
		/// active, or forced active while the grid has the focus), the column's and the overrides' cell
		/// appearances, then the system colors of a selected or a plain cell.
		/// </summary>
		public void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool selected, ForceActive forceActive)
		{
			ResolveCellAppearance(Column, ref appData, ref requestedProps, selected, forceActive);
		}

		/// <summary>The appearance of a cell of the column, as ResolveAppearance resolves it.</summary>
		internal static void ResolveCellAppearance(UltraGridColumn column, ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool selected, ForceActive forceActive)
		{
			UltraGridBand band = column.Band;
			UltraGridLayout layout = band.Layout;
			UltraGridOverride bandOverride = band.Override, layoutOverride = layout != null ? layout.Override : new UltraGridOverride();
			bool active = forceActive == ForceActive.ActiveAnyway
				|| (forceActive == ForceActive.ActiveOnlyIfGridIsFocused && layout != null && layout.Grid != null && layout.Grid.ContainsFocus);
			if (selected)
			{
				AppearanceData.Merge(ref appData, bandOverride.SelectedCellAppearance, ref requestedProps);
				AppearanceData.Merge(ref appData, layoutOverride.SelectedCellAppearance, ref requestedProps);
			}
			if (active)
			{
				AppearanceData.Merge(ref appData, bandOverride.ActiveCellAppearance, ref requestedProps);
				AppearanceData.Merge(ref appData, layoutOverride.ActiveCellAppearance, ref requestedProps);
			}
			AppearanceData.Merge(ref appData, column.CellAppearance, ref requestedProps);
			AppearanceData.Merge(ref appData, bandOverride.CellAppearance, ref requestedProps);
			AppearanceData.Merge(ref appData, layoutOverride.CellAppearance, ref requestedProps);
			AppearanceData defaults = new AppearanceData();
			defaults.BackColor = selected ? SystemColors.Highlight : SystemColors.Window;
			defaults.ForeColor = selected ? SystemColors.HighlightText : SystemColors.WindowText;
			defaults.BorderColor = SystemColors.ControlDark;
			AppearanceData.Merge(ref appData, ref defaults, ref requestedProps);
		}
	}

	/// <summary>A column's merged cells, one per first row.</summary>
	public class MergedCellsCollection
	{
		private readonly Dictionary<UltraGridRow, MergedCell> cells = new Dictionary<UltraGridRow, MergedCell>();

		/// <summary>Where the column's cell element stood among its row's children when last found; -1 before.</summary>
		internal int likelyCellElementIndex = -1;

		internal MergedCell Get(UltraGridColumn column, UltraGridRow startRow, int rowCount)
		{
			MergedCell cell;
			if (!cells.TryGetValue(startRow, out cell))
				cells.Add(startRow, cell = new MergedCell(this, column, startRow, rowCount));
			cell.RowCount = rowCount;
			return cell;
		}
	}

	public static class LayoutUtility
	{
		/// <summary>The grid here has one scroll region: an element is in it while it is in use.</summary>
		public static bool IsElementInActiveScrollRegion(UIElement element)
		{
			return element != null && !element.Disposed;
		}
	}

	/// <summary>What the column's editors ask of the grid about a cell (the context is the cell's or merged cell's element).</summary>
	internal class GridEmbeddableEditorOwnerInfo : EmbeddableEditorOwnerBase
	{
		private readonly UltraGridColumn column;

		internal GridEmbeddableEditorOwnerInfo(UltraGridColumn column)
		{
			this.column = column;
		}

		private UltraGridRow Row(object ownerContext)
		{
			UIElement element = ownerContext as UIElement;
			return element != null ? element.GetContext(typeof(UltraGridRow)) as UltraGridRow : ownerContext as UltraGridRow;
		}

		public override object GetValue(object ownerContext)
		{
			UltraGridRow row = Row(ownerContext);
			return row != null ? row.GetCellValue(column) : null;
		}

		public override bool IsReadOnly(object ownerContext)
		{
			return column.CellActivation != Activation.AllowEdit;
		}

		public override bool IsEnabled(object ownerContext)
		{
			return column.CellActivation != Activation.Disabled;
		}
	}

	public class GroupHeader
	{
		internal GroupHeader(UltraGridGroup group)
		{
			Group = group;
		}

		public UltraGridGroup Group { get; private set; }

		public UltraGridBand Band
		{
			get { return Group.Band; }
		}
	}

	/// <summary>Columns shown together under one header, on the band's levels.</summary>
	public class UltraGridGroup
	{
		internal UltraGridGroup(UltraGridBand band, string key)
		{
			Band = band;
			Key = key;
			Header = new GroupHeader(this);
			Columns = new GroupColumnsCollection();
		}

		public string Key { get; private set; }
		public UltraGridBand Band { get; private set; }
		public GroupHeader Header { get; private set; }
		public GroupColumnsCollection Columns { get; private set; }
	}

	public class GroupsCollection : IEnumerable
	{
		private readonly List<UltraGridGroup> groups = new List<UltraGridGroup>();
		private readonly UltraGridBand band;

		internal GroupsCollection(UltraGridBand band)
		{
			this.band = band;
		}

		public UltraGridGroup Add(string key)
		{
			UltraGridGroup group = new UltraGridGroup(band, key);
			groups.Add(group);
			return group;
		}

		public int Count
		{
			get { return groups.Count; }
		}

		public UltraGridGroup this[int index]
		{
			get { return groups[index]; }
		}

		public IEnumerator GetEnumerator()
		{
			return groups.GetEnumerator();
		}
	}

	/// <summary>A group's columns by level, then by visible position within the level.</summary>
	public class GroupColumnsCollection : IEnumerable
	{
		private readonly List<UltraGridColumn> columns = new List<UltraGridColumn>();

		internal void Add(UltraGridColumn column)
		{
			columns.Add(column);
		}

		internal void Remove(UltraGridColumn column)
		{
			columns.Remove(column);
		}

		private List<UltraGridColumn> Ordered
		{
			get
			{
				List<UltraGridColumn> ordered = new List<UltraGridColumn>(columns);
				ordered.Sort((a, b) => a.Level != b.Level ? a.Level.CompareTo(b.Level) : a.Header.VisiblePosition != b.Header.VisiblePosition
					? a.Header.VisiblePosition.CompareTo(b.Header.VisiblePosition) : columns.IndexOf(a).CompareTo(columns.IndexOf(b)));
				return ordered;
			}
		}

		public int Count
		{
			get { return columns.Count; }
		}

		public UltraGridColumn this[int index]
		{
			get { return Ordered[index]; }
		}

		public IEnumerator GetEnumerator()
		{
			return Ordered.GetEnumerator();
		}
	}

	/// <summary>Where dragged columns would land: before or after a column header, or into a group or one of its empty levels.</summary>
	public class DropLocationInfo
	{
		public DropLocation DropLocation { get; set; }
		public GroupHeader GroupHeader { get; set; }
		public ColumnHeader ColumnHeader { get; set; }
		public bool IsDropTargetGroup { get; set; }
		public bool IsDropTargetEmptyLevel { get; set; }
		public int Level { get; set; }
	}

	/// <summary>A column's place: its group, level, and position within the level.</summary>
	public class PositionInfo
	{
		public short Level;
		public short VisiblePos;
		public UltraGridGroup Group;
	}
}
