// Stand-in for the suite's data source (namespace Infragistics.Win.UltraWinDataSource): a band of
// columns and its rows, kept in a DataTable that the grid binds to.
using System.ComponentModel;
using System.Data;

namespace Infragistics.Win.UltraWinDataSource
{
	public class UltraDataColumn
	{
		public UltraDataColumn(string key)
		{
			Key = key;
		}

		public string Key { get; private set; }
	}

	public class UltraDataColumnsCollection
	{
		private readonly DataTable table;

		internal UltraDataColumnsCollection(DataTable table)
		{
			this.table = table;
		}

		public int Count
		{
			get { return table.Columns.Count; }
		}

		public void AddRange(UltraDataColumn[] range)
		{
			foreach (UltraDataColumn column in range)
				table.Columns.Add(column.Key, typeof(object));
		}
	}

	public class UltraDataBand
	{
		private readonly UltraDataColumnsCollection columns;

		internal UltraDataBand(DataTable table)
		{
			columns = new UltraDataColumnsCollection(table);
		}

		public UltraDataColumnsCollection Columns
		{
			get { return columns; }
		}
	}

	public class UltraDataRow
	{
		private readonly DataRow row;

		internal UltraDataRow(DataRow row)
		{
			this.row = row;
		}

		public object this[string columnKey]
		{
			get { return row[columnKey]; }
			set { row[columnKey] = value ?? System.DBNull.Value; }
		}
	}

	public class UltraDataRowsCollection
	{
		private readonly DataTable table;

		internal UltraDataRowsCollection(DataTable table)
		{
			this.table = table;
		}

		public int Count
		{
			get { return table.Rows.Count; }
		}

		/// <summary>Adds an empty row at the end and returns it.</summary>
		public UltraDataRow Add()
		{
			DataRow row = table.NewRow();
			table.Rows.Add(row);
			return new UltraDataRow(row);
		}

		public void Clear()
		{
			table.Clear();
		}
	}

	public class UltraDataSource : Component, ISupportInitialize
	{
		private readonly DataTable table = new DataTable("Band 0");
		private readonly UltraDataBand band;
		private readonly UltraDataRowsCollection rows;

		public UltraDataSource()
		{
			band = new UltraDataBand(table);
			rows = new UltraDataRowsCollection(table);
		}

		public UltraDataBand Band
		{
			get { return band; }
		}

		public UltraDataRowsCollection Rows
		{
			get { return rows; }
		}

		/// <summary>The table holding the band's columns and rows, which the grid shows.</summary>
		internal DataTable Table
		{
			get { return table; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
