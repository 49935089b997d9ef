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

	public class UltraGridOverride
	{
		public AllowAddNew AllowAddNew { get; set; }
		public SelectType SelectTypeRow { get; set; }
		public SelectType SelectTypeCell { get; set; }
		public SelectType SelectTypeCol { get; set; }
		public AllowColMoving AllowColMoving { get; set; }
		public DefaultableBoolean AllowDelete { get; set; }
		public DefaultableBoolean RowSelectors { get; set; }
		public CellClickAction CellClickAction { get; set; }
	}

	public class ColumnHeader
	{
		public int VisiblePosition { get; set; }
		public string Caption { get; set; }
		public bool Fixed { get; set; }
	}

	public class UltraGridColumn
	{
		private readonly ColumnHeader header = new ColumnHeader();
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
		}

		public string Key { get; private set; }
		public bool TabStop { get; set; }

		/// <summary>The table column the cells read and write; null for an unbound column.</summary>
		internal DataColumn DataColumn { get; set; }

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
			UltraGridColumn column = columns.Find(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase));
			if (column != null && column.DataColumn == null)
			{
				column.DataColumn = dataColumn;
				return column;
			}
			column = new UltraGridColumn(key, dataColumn);
			columns.Add(column);
			return column;
		}

		/// <summary>Adds UltraGridColumns laid out beforehand; binding gives them the data columns of their keys.</summary>
		public void AddRange(object[] range)
		{
			foreach (UltraGridColumn column in range)
				columns.Add(column);
		}

		public IEnumerator GetEnumerator()
		{
			return columns.GetEnumerator();
		}
	}

	public class UltraGridBand
	{
		private readonly ColumnsCollection columns = new ColumnsCollection();
		private readonly UltraGridOverride bandOverride = new UltraGridOverride();

		public UltraGridBand()
		{
			ColHeadersVisible = true;
		}

		/// <summary>A band laid out beforehand (the layout's BandsSerializer) for the data's band of this key.</summary>
		public UltraGridBand(string key, int parentIndex) : this()
		{
		}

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

		public int Count
		{
			get { return bands.Count; }
		}

		public UltraGridBand this[int index]
		{
			get { return bands[index]; }
		}

		public void Add(UltraGridBand band)
		{
			bands.Add(band);
		}

		internal void Clear()
		{
			bands.Clear();
		}

		public IEnumerator GetEnumerator()
		{
			return bands.GetEnumerator();
		}
	}

	public class UltraGridLayout
	{
		private readonly BandsCollection bands = new BandsCollection();
		private readonly UltraGridOverride layoutOverride = new UltraGridOverride();
		private readonly BandsCollection bandsSerializer = new BandsCollection();
		private readonly AppearancesCollection appearances = new AppearancesCollection();

		internal UltraGridLayout(UltraGrid grid)
		{
			UIElement = new UltraGridUIElement(grid);
		}

		/// <summary>Bands laid out before binding; the first is the one the data's band takes.</summary>
		public BandsCollection BandsSerializer
		{
			get { return bandsSerializer; }
		}

		public AppearancesCollection Appearances
		{
			get { return appearances; }
		}

		public ScrollBounds ScrollBounds { get; set; }
		public ScrollStyle ScrollStyle { get; set; }
		public UltraGridUIElement UIElement { get; private set; }

		public bool AutoFitColumns { get; set; }

		public BandsCollection Bands
		{
			get { return bands; }
		}

		public UltraGridOverride Override
		{
			get { return layoutOverride; }
		}
	}
}
