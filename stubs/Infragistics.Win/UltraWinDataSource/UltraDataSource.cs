// Stand-in for the suite's in-memory data source (namespace Infragistics.Win.UltraWinDataSource): a
// band of columns and rows kept in a DataTable, which the grid stand-in binds to. A cell never written
// holds DBNull.
using System;
using System.Collections;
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

		public void AddRange(UltraDataColumn[] columns)
		{
			foreach (UltraDataColumn column in columns)
				table.Columns.Add(column.Key, typeof(object));
		}
	}

	public class UltraDataBand
	{
		internal UltraDataBand(DataTable table)
		{
			Columns = new UltraDataColumnsCollection(table);
		}

		public UltraDataColumnsCollection Columns { get; private set; }
	}

	public class UltraDataRow
	{
		private readonly DataRow row;

		internal UltraDataRow(DataRow row)
		{
			this.row = row;
		}

		public object this[string key]
		{
			get { return row[key]; }
			set { row[key] = value ?? DBNull.Value; }
		}
	}

	public class UltraDataRowsCollection : IEnumerable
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

		public UltraDataRow this[int index]
		{
			get { return new UltraDataRow(table.Rows[index]); }
		}

		public UltraDataRow Add()
		{
			DataRow row = table.NewRow();
			table.Rows.Add(row);
			return new UltraDataRow(row);
		}

		public void Clear()
		{
			table.Rows.Clear();
		}

		public IEnumerator GetEnumerator()
		{
			foreach (DataRow row in table.Rows)
				yield return new UltraDataRow(row);
		}
	}

	public class UltraDataSource : Component, ISupportInitialize
	{
		private readonly DataTable table = new DataTable("Band 0");

		public UltraDataSource()
		{
			Band = new UltraDataBand(table);
			Rows = new UltraDataRowsCollection(table);
		}

		public UltraDataBand Band { get; private set; }
		public UltraDataRowsCollection Rows { get; private set; }

		/// <summary>The table the grid binds to.</summary>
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
