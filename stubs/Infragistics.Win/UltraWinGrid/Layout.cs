// Stand-in for the suite's grid layout objects (namespace Infragistics.Win.UltraWinGrid): the
// settings of the grid, its band and columns, which UltraGrid applies to its DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace Infragistics.Win.UltraWinGrid
{
	public enum AllowAddNew
	{
		Default,
		No,
		Yes,
		TemplateOnTop,
		FixedAddRowOnTop
	}

	public enum AllowColMoving
	{
		Default,
		NotAllowed,
		WithinBand
	}

	public enum ScrollBounds
	{
		Default,
		ScrollToLastItem,
		ScrollToFill
	}

	public enum ScrollStyle
	{
		Default,
		Deferred,
		Immediate
	}

	public enum UpdateMode
	{
		Default,
		OnRowChange,
		OnCellChange,
		OnCellChangeOrLostFocus,
		OnUpdate
	}

	public enum UltraGridAction
	{
		EnterEditMode,
		ExitEditMode
	}

	public enum RefreshRow
	{
		RefreshDisplay,
		FireInitializeRow,
		ReloadData
	}

	public enum SelectType
	{
		Default,
		None,
		Single,
		Extended
	}

	public enum CellClickAction
	{
		Default,
		Edit,
		RowSelect,
		CellSelect
	}

	public enum ColumnStyle
	{
		Default,
		Edit,
		Button
	}

	public enum ButtonDisplayStyle
	{
		Default,
		Always
	}

	public enum Activation
	{
		AllowEdit,
		ActivateOnly,
		NoEdit,
		Disabled
	}

	public partial class UltraGridOverride
	{
		public AllowAddNew AllowAddNew { get; set; }
		public SelectType SelectTypeRow { get; set; }
		public DefaultableBoolean RowSelectors { get; set; }
		public CellClickAction CellClickAction { get; set; }
		public AllowColMoving AllowColMoving { get; set; }
		public DefaultableBoolean AllowDelete { get; set; }
		public SelectType SelectTypeCell { get; set; }
		public SelectType SelectTypeCol { get; set; }
	}

	public class ColumnHeader
	{
		internal ColumnHeader(UltraGridColumn column)
		{
			Column = column;
		}

		public UltraGridColumn Column { get; private set; }

		/// <summary>The group of the header's column; null when it is in none.</summary>
		public UltraGridGroup Group
		{
			get { return Column.Group; }
		}

		public int VisiblePosition { get; set; }
		public string Caption { get; set; }

		/// <summary>A fixed column stays in view when the grid scrolls sideways.</summary>
		public bool Fixed { get; set; }
	}

	public partial class UltraGridColumn
	{
		private readonly ColumnHeader header;
		private Appearance cellAppearance = new Appearance();
		private readonly Appearance cellButtonAppearance = new Appearance();

		public UltraGridColumn(string key) : this(key, null)
		{
		}

		internal UltraGridColumn(string key, DataColumn dataColumn)
		{
			Key = key;
			DataColumn = dataColumn;
			TabStop = true;
			header = new ColumnHeader(this);
		}

		public string Key { get; private set; }

		/// <summary>The table column the cells read and write; null for an unbound column.</summary>
		internal DataColumn DataColumn { get; private set; }

		/// <summary>Whether Tab stops on the column's cells.</summary>
		public bool TabStop { get; set; }

		/// <summary>Takes the settings of a column laid out at design time.</summary>
		internal void CopySettings(UltraGridColumn from)
		{
			header.VisiblePosition = from.header.VisiblePosition;
			header.Caption = from.header.Caption;
			header.Fixed = from.header.Fixed;
			cellAppearance = from.cellAppearance;
			Width = from.Width;
			MaxWidth = from.MaxWidth;
			Hidden = from.Hidden;
			CellActivation = from.CellActivation;
			TabStop = from.TabStop;
			Style = from.Style;
		}

		public ColumnHeader Header
		{
			get { return header; }
		}

		public ColumnStyle Style { get; set; }
		public ButtonDisplayStyle ButtonDisplayStyle { get; set; }

		public Appearance CellAppearance
		{
			get { return cellAppearance; }
			set { cellAppearance = value ?? new Appearance(); }
		}

		public Appearance CellButtonAppearance
		{
			get { return cellButtonAppearance; }
		}

		public int Width { get; set; }
		public int MaxWidth { get; set; }
		public bool Hidden { get; set; }
		public object DefaultCellValue { get; set; }
		public Activation CellActivation { get; set; }
	}

	public class ColumnsCollection : IEnumerable
	{
		private readonly List<UltraGridColumn> columns = new List<UltraGridColumn>();
		private readonly UltraGridBand band;

		internal ColumnsCollection(UltraGridBand band)
		{
			this.band = band;
		}

		public int Count
		{
			get { return columns.Count; }
		}

		public UltraGridColumn this[int index]
		{
			get { return columns[index]; }
		}

		public UltraGridColumn this[string key]
		{
			get
			{
				UltraGridColumn column = columns.Find(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase));
				if (column == null)
					throw new ArgumentException("No column with key '" + key + "'.", "key");
				return column;
			}
		}

		/// <summary>Adds an unbound column.</summary>
		public UltraGridColumn Add(string key)
		{
			return Add(key, null);
		}

		internal UltraGridColumn Add(string key, DataColumn dataColumn)
		{
			UltraGridColumn column = new UltraGridColumn(key, dataColumn);
			column.Band = band;
			columns.Add(column);
			return column;
		}

		/// <summary>Adds columns laid out at design time.</summary>
		public void AddRange(object[] range)
		{
			foreach (UltraGridColumn column in range)
			{
				column.Band = band;
				columns.Add(column);
			}
		}

		internal UltraGridColumn Find(string key)
		{
			return columns.Find(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase));
		}

		public IEnumerator GetEnumerator()
		{
			return columns.GetEnumerator();
		}
	}

	public partial class UltraGridBand
	{
		private readonly ColumnsCollection columns;
		private readonly UltraGridOverride bandOverride = new UltraGridOverride();

		public UltraGridBand()
		{
			columns = new ColumnsCollection(this);
			ColHeadersVisible = true;
			LevelCount = 1;
		}

		/// <summary>A band laid out at design time; a parent index of -1 makes it the root band.</summary>
		public UltraGridBand(string key, int parentIndex) : this()
		{
			Key = key;
		}

		public string Key { get; private set; }

		public ColumnsCollection Columns
		{
			get { return columns; }
		}

		public UltraGridOverride Override
		{
			get { return bandOverride; }
		}

		public bool ColHeadersVisible { get; set; }
	}

	public class BandsCollection : IEnumerable
	{
		private readonly List<UltraGridBand> bands = new List<UltraGridBand>();
		private readonly UltraGridLayout layout;

		/// <summary>The bands of a layout; a null layout leaves the bands' Layout alone.</summary>
		internal BandsCollection(UltraGridLayout layout)
		{
			this.layout = layout;
		}

		public int Count
		{
			get { return bands.Count; }
		}

		public UltraGridBand this[int index]
		{
			get { return bands[index]; }
		}

		/// <summary>Adds a band laid out at design time; binding takes its column settings.</summary>
		public void Add(UltraGridBand band)
		{
			if (layout != null)
				band.Layout = layout;
			bands.Add(band);
		}

		public IEnumerator GetEnumerator()
		{
			return bands.GetEnumerator();
		}
	}

	/// <summary>Named appearances of a layout.</summary>
	public class AppearancesCollection
	{
		private readonly Dictionary<string, Appearance> appearances = new Dictionary<string, Appearance>();

		public bool Exists(string key)
		{
			return appearances.ContainsKey(key);
		}

		public Appearance Add(string key)
		{
			Appearance appearance = new Appearance();
			appearances.Add(key, appearance);
			return appearance;
		}

		public Appearance this[string key]
		{
			get { return appearances[key]; }
		}
	}

	public partial class UltraGridLayout
	{
		private BandsCollection bands;
		private readonly BandsCollection bandsSerializer = new BandsCollection(null);
		private readonly UltraGridOverride layoutOverride = new UltraGridOverride();
		private readonly AppearancesCollection appearances = new AppearancesCollection();

		internal UltraGridLayout(UltraGrid grid)
		{
			bands = new BandsCollection(this);
			Grid = grid;
			UIElement = new GridUIElement(grid);
		}

		/// <summary>A layout with no grid control, whose bands keep their own rows.</summary>
		public UltraGridLayout()
		{
			bands = new BandsCollection(this);
		}

		internal UltraGrid Grid { get; private set; }

		public bool AutoFitColumns { get; set; }
		public ScrollBounds ScrollBounds { get; set; }
		public ScrollStyle ScrollStyle { get; set; }

		public BandsCollection Bands
		{
			get { return bands; }
		}

		/// <summary>The bands laid out at design time, taken up when the grid binds.</summary>
		public BandsCollection BandsSerializer
		{
			get { return bandsSerializer; }
		}

		public AppearancesCollection Appearances
		{
			get { return appearances; }
		}

		public GridUIElement UIElement { get; private set; }

		/// <summary>Starts the bands afresh with the one the grid binds to.</summary>
		internal void SetBand(UltraGridBand band)
		{
			bands = new BandsCollection(this);
			bands.Add(band);
		}

		/// <summary>The band's setting, else the layout's.</summary>
		internal AllowAddNew AllowAddNewResolved
		{
			get { return bands[0].Override.AllowAddNew != AllowAddNew.Default ? bands[0].Override.AllowAddNew : layoutOverride.AllowAddNew; }
		}

		internal DefaultableBoolean RowSelectorsResolved
		{
			get { return bands[0].Override.RowSelectors != DefaultableBoolean.Default ? bands[0].Override.RowSelectors : layoutOverride.RowSelectors; }
		}

		public UltraGridOverride Override
		{
			get { return layoutOverride; }
		}
	}
}
