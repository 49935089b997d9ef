using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.Util.Serialization;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// A data grid: bands of columns and rows of cells, bound from a data source, kept across
	/// postbacks in view state and rendered as a plain HTML table. The active and selected rows
	/// post back in a hidden field named by the grid's UniqueID; the pager's links post back the
	/// page asked for.
	/// </summary>
	[Designer("Infragistics.WebUI.UltraWebGrid.Design.UltraGridDesigner, Pelvalio.WebUI.UltraWebGrid.v6.3.Design, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.ComponentModel.Design.IDesigner))]
	[ParseChildren(true), PersistChildren(false)]
	[DefaultProperty("DisplayLayout"), ToolboxData("<{0}:UltraWebGrid runat=server></{0}:UltraWebGrid>")]
	public partial class UltraWebGrid : BaseDataList, IPostBackDataHandler, IPostBackEventHandler, ISupportPresetSerialization, IGetClientSideEvents
	{
		/// <summary>The preset file the designer applies to a new grid; none.</summary>
		public static string defaultPreset = string.Empty;

		private readonly UltraGridLayout layout;

		/// <summary>Creates a grid with one band and no rows.</summary>
		public UltraWebGrid()
		{
			this.layout = new UltraGridLayout(this);
		}

		/// <summary>Creates a grid with the ID.</summary>
		public UltraWebGrid(string id) : this()
		{
			this.ID = id;
		}

		#region Properties

		/// <summary>The layout: bands, rows, defaults, styles, pager and client-side events.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
		public UltraGridLayout DisplayLayout { get { return this.layout; } }

		/// <summary>The bands.</summary>
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BandsCollection Bands { get { return this.layout.Bands; } }

		/// <summary>The top-level rows; those set at design time are persisted.</summary>
		[Browsable(false), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RowsCollection Rows { get { return this.layout.Rows; } }

		/// <summary>The columns of band 0; null with no band.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ColumnsCollection Columns
		{
			get
			{
				UltraGridBand band = this.Bands[0];
				return band == null ? null : band.Columns;
			}
		}

		/// <summary>The browser the grid renders for; every level gets the plain table.</summary>
		[DefaultValue(BrowserLevel.Auto)]
		public BrowserLevel Browser
		{
			get { object o = this.ViewState["Browser"]; return o == null ? BrowserLevel.Auto : (BrowserLevel)o; }
			set { this.ViewState["Browser"] = value; }
		}

		/// <summary>The data source control the grid was bound to last; "" when unset.</summary>
		[DefaultValue(""), Browsable(false)]
		public string BoundDataSourceID
		{
			get { return this.ViewState["BoundDataSourceID"] as string ?? string.Empty; }
			set { this.ViewState["BoundDataSourceID"] = value; }
		}

		/// <summary>The data source control the designer keeps for the grid; "" when unset.</summary>
		[DefaultValue(""), Browsable(false)]
		public string DesignDataSourceID
		{
			get { return this.ViewState["DesignDataSourceID"] as string ?? string.Empty; }
			set { this.ViewState["DesignDataSourceID"] = value; }
		}

		/// <summary>The fields of the data source as the designer sees them; not saved.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Web.UI.Design.IDataSourceFieldSchema[] DataSourceSchema { get; set; }

		/// <summary>True when the grid is a combo's drop-down.</summary>
		[Browsable(false), DefaultValue(false)]
		public bool DropDownCombo
		{
			get { object o = this.ViewState["DropDownCombo"]; return o != null && (bool)o; }
			set { this.ViewState["DropDownCombo"] = value; }
		}

		/// <summary>True when the combo that owns the grid handles its InitializeDataSource.</summary>
		[Browsable(false), DefaultValue(false)]
		public bool DropDownComboInitDataSource { get; set; }

		/// <summary>False: the grid answers no XmlHTTP requests, it renders whole pages.</summary>
		[Browsable(false)]
		public bool IsXmlHttpRequest { get { return false; } }

		/// <summary>The common script file; none is written.</summary>
		[DefaultValue("")]
		public string JavaScriptFileNameCommon
		{
			get { return this.layout.JavaScriptFileNameCommon; }
			set { this.layout.JavaScriptFileNameCommon = value; }
		}

		/// <summary>Script the grid writes after its HTML; null, it writes none.</summary>
		[Browsable(false)]
		public object RenderedPostJavaScript { get { return null; } }

		/// <summary>No preset mask: presets hold every property.</summary>
		[Browsable(false)]
		public XmlDocument FilterDocument { get { return null; } }

		#endregion

		#region Events

		/// <summary>Raised for each row the grid binds or adds.</summary>
		public event InitializeRowEventHandler InitializeRow;
		/// <summary>Raised before the grid writes a footer.</summary>
		public event InitializeFooterEventHandler InitializeFooter;
		/// <summary>Raised once binding has made the columns.</summary>
		public event InitializeLayoutEventHandler InitializeLayout;
		/// <summary>Raised when the grid asks the application for its data source.</summary>
		public event InitializeDataSourceEventHandler InitializeDataSource;
		/// <summary>Raised when another page is asked for.</summary>
		public event PageIndexChangedEventHandler PageIndexChanged;
		/// <summary>Raised for a request the client sends through XmlHTTP; a plain grid gets none.</summary>
		public event XmlHTTPRequestEventHandler XmlHTTPRequest;
		/// <summary>Lets a part draw itself just before the grid's table (a navigation bar docked on top).</summary>
		public event GridRenderEventHandler BeforeRenderTable;
		/// <summary>Lets a part draw itself just after the grid's table (a navigation bar docked below).</summary>
		public event GridRenderEventHandler AfterRenderTable;

		/// <summary>Raises InitializeDataSource; true when a handler ran, so the caller need not bind.</summary>
		public bool OnInitializeDataSource()
		{
			if (this.InitializeDataSource == null)
				return false;
			this.InitializeDataSource(this, new UltraGridEventArgs());
			return true;
		}

		internal void OnInitializeRow(UltraGridRow row)
		{
			if (this.InitializeRow != null)
				this.InitializeRow(this, new RowEventArgs(row));
		}

		/// <summary>Raises PageIndexChanged and, unless a handler cancels, shows the new page.</summary>
		public void OnPageIndexChanged(int newPage, int oldPage)
		{
			PageEventArgs e = new PageEventArgs(newPage, oldPage);
			if (this.PageIndexChanged != null)
				this.PageIndexChanged(this, e);
			if (!e.Cancel)
				this.layout.Pager.CurrentPageIndex = newPage;
		}

		#endregion

		#region Rows

		/// <summary>
		/// Adds a new row with one empty cell per column: under <paramref name="parent"/> (null for
		/// the top level), at <paramref name="index"/> when <paramref name="atIndex"/>, else at the end.
		/// </summary>
		public UltraGridRow ApplyPendingInsertion(UltraGridRow parent, bool atIndex, int index)
		{
			RowsCollection rows = parent == null ? this.Rows : parent.Rows;
			UltraGridRow row = new UltraGridRow();
			UltraGridBand band = rows.Band;
			if (band != null)
				foreach (UltraGridColumn column in band.Columns)
					row.Cells.Add(new UltraGridCell { Value = column.DefaultValue });
			if (atIndex && index >= 0 && index <= rows.Count)
				rows.Insert(index, row);
			else
				rows.Add(row);
			this.OnInitializeRow(row);
			return row;
		}

		/// <summary>Removes the row from its rows.</summary>
		public void ApplyPendingDeletion(UltraGridRow row)
		{
			if (row != null && row.ParentCollection != null)
				row.ParentCollection.RemoveAt(row.Index);
		}

		/// <summary>
		/// Orders the deletions (elements named ClientID + "r_" + the row's indexes joined by '_')
		/// so that later and deeper rows go first and no deletion shifts the index of another.
		/// </summary>
		public XmlNode SortPendingDeletions(XmlElement deletions)
		{
			if (deletions == null)
				return null;
			List<XmlNode> nodes = new List<XmlNode>();
			foreach (XmlNode node in deletions.ChildNodes)
				nodes.Add(node);
			nodes.Sort((a, b) => ComparePaths(RowPath(b.Name), RowPath(a.Name)));
			foreach (XmlNode node in nodes)
				deletions.AppendChild(node);
			return deletions;
		}

		private static int[] RowPath(string name)
		{
			int r = name.LastIndexOf("r_", StringComparison.Ordinal);
			string[] parts = name.Substring(r + 2).Split('_');
			int[] path = new int[parts.Length];
			for (int i = 0; i < parts.Length; i++)
				int.TryParse(parts[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out path[i]);
			return path;
		}

		private static int ComparePaths(int[] a, int[] b)
		{
			for (int i = 0; i < Math.Min(a.Length, b.Length); i++)
				if (a[i] != b[i])
					return a[i].CompareTo(b[i]);
			return a.Length.CompareTo(b.Length);
		}

		/// <summary>
		/// Regroups the rows after rows were added or deleted. The grid keeps no group-by columns,
		/// so only group-by rows left without rows are removed.
		/// </summary>
		public void PerformGroupRows()
		{
			for (int i = this.Rows.Count - 1; i >= 0; i--)
				if (this.Rows[i] is GroupByRow && !this.Rows[i].HasChildRows)
					this.Rows.RemoveAt(i);
		}

		/// <summary>Removes every row and column, leaving one empty band.</summary>
		public void Clear()
		{
			this.Rows.Clear();
			this.Bands.Clear();
			this.Bands.Add(new UltraGridBand());
		}

		/// <summary>Loads a preset file into the grid; <paramref name="reset"/> clears the settings first.</summary>
		public void LoadPreset(string path, bool reset)
		{
			Serializer.LoadPreset(this, path, reset);
		}

		// The row at the path of indexes joined by '_'; null for none.
		internal UltraGridRow FindRow(string path)
		{
			UltraGridRow row = null;
			RowsCollection rows = this.Rows;
			foreach (string part in path.Split('_'))
			{
				int index;
				if (rows == null || !int.TryParse(part, NumberStyles.Integer, CultureInfo.InvariantCulture, out index))
					return null;
				row = rows[index];
				if (row == null)
					return null;
				rows = row.HasChildRows ? row.Rows : null;
			}
			return row;
		}

		#endregion

		#region Data binding

		/// <summary>Binds with the data source when asked; on postback the rows come from view state.</summary>
		protected override void CreateControlHierarchy(bool useDataSource)
		{
			if (!useDataSource)
				return;
			IEnumerable data = this.IsBoundUsingDataSourceID ? this.GetData() : this.ResolveDataSource();
			this.Bind(data);
			this.ViewState["_!ItemCount"] = this.Rows.Count;
		}

		/// <summary>A table style, as the base class's table properties read it.</summary>
		protected override Style CreateControlStyle()
		{
			return new TableStyle(this.ViewState);
		}

		/// <summary>Nothing to prepare: the grid writes its table itself.</summary>
		protected override void PrepareControlHierarchy()
		{
		}

		// The records of DataSource: a DataSet's table named by DataMember (else its first), a
		// table's view, a list source's list, or the enumerable itself. Tables and views are
		// filtered by band 0's SelectWhere and sorted by its SelectSort.
		private IEnumerable ResolveDataSource()
		{
			object source = this.DataSource;
			DataSet set = source as DataSet;
			if (set != null)
			{
				string member = this.DataMember;
				source = member.Length > 0 ? set.Tables[member] : (set.Tables.Count > 0 ? set.Tables[0] : null);
			}
			DataTable table = source as DataTable;
			if (table == null && source is DataView)
				table = ((DataView)source).Table;
			if (table != null)
			{
				UltraGridBand band = this.Bands[0];
				DataView view = source as DataView;
				string where = band == null ? string.Empty : band.SelectWhere;
				string sort = band == null ? string.Empty : band.SelectSort;
				if (view != null && where.Length == 0 && sort.Length == 0)
					return view;
				if (view != null && view.RowFilter.Length > 0)
					where = where.Length == 0 ? view.RowFilter : "(" + view.RowFilter + ") AND (" + where + ")";
				if (sort.Length == 0 && view != null)
					sort = view.Sort;
				return new DataView(table, where, sort, DataViewRowState.CurrentRows);
			}
			IListSource listSource = source as IListSource;
			if (listSource != null)
				return listSource.GetList();
			return source as IEnumerable;
		}

		// Makes band 0's columns from the data's fields (with AutoGenerateColumns, else only
		// joins the columns already there) and one row per record with one cell per column.
		private void Bind(IEnumerable data)
		{
			this.Rows.Clear();
			if (this.Bands.Count == 0)
				this.Bands.Add(new UltraGridBand());
			UltraGridBand band = this.Bands[0];
			if (data == null)
				return;
			if (this.DataMember.Length > 0 && band.BaseTableName.Length == 0)
				band.BaseTableName = this.DataMember;

			List<object> records = new List<object>();
			foreach (object record in data)
				records.Add(record);
			PropertyDescriptorCollection fields = data is ITypedList
				? ((ITypedList)data).GetItemProperties(null)
				: (records.Count > 0 ? TypeDescriptor.GetProperties(records[0]) : PropertyDescriptorCollection.Empty);

			PropertyDescriptor[] byColumn = new PropertyDescriptor[0];
			foreach (PropertyDescriptor field in fields)
			{
				UltraGridColumn column = band.Columns.FromKey(field.Name);
				if (column == null)
				{
					foreach (UltraGridColumn c in band.Columns)
						if (c.BaseColumnName == field.Name)
							column = c;
				}
				if (column == null)
				{
					if (!this.layout.AutoGenerateColumns)
						continue;
					column = new UltraGridColumn();
					column.Key = field.Name;
					column.Header.Caption = field.Name;
					band.Columns.Add(column);
				}
				column.BaseColumnName = field.Name;
				column.IsBound = true;
				column.DataType = field.PropertyType.FullName;
			}
			byColumn = new PropertyDescriptor[band.Columns.Count];
			for (int i = 0; i < byColumn.Length; i++)
			{
				UltraGridColumn column = band.Columns[i];
				byColumn[i] = column.IsBound ? fields.Find(column.BaseColumnName, false) : null;
			}
			if (this.InitializeLayout != null)
				this.InitializeLayout(this, new LayoutEventArgs(this.layout));

			foreach (object record in records)
			{
				UltraGridRow row = new UltraGridRow();
				for (int i = 0; i < byColumn.Length; i++)
				{
					UltraGridCell cell = new UltraGridCell();
					cell.Value = byColumn[i] == null ? band.Columns[i].DefaultValue : byColumn[i].GetValue(record);
					row.Cells.Add(cell);
				}
				this.Rows.Add(row);
				this.OnInitializeRow(row);
			}
		}

		#endregion

		#region View state

		/// <summary>Tracks the layout, bands and rows with the control.</summary>
		protected override void TrackViewState()
		{
			base.TrackViewState();
			((IStateManager)this.layout).TrackViewState();
			((IStateManager)this.Bands).TrackViewState();
			((IStateManager)this.Rows).TrackViewState();
		}

		/// <summary>Saves the control's, the layout's, the bands' and the rows' state, and the active row.</summary>
		protected override object SaveViewState()
		{
			UltraGridRow active = this.layout.ActiveRow;
			return new object[] {
				base.SaveViewState(),
				((IStateManager)this.layout).SaveViewState(),
				((IStateManager)this.Bands).SaveViewState(),
				((IStateManager)this.Rows).SaveViewState(),
				active == null || active.Grid != this ? null : active.Path };
		}

		/// <summary>Restores what <see cref="SaveViewState"/> saved; selected rows are found again.</summary>
		protected override void LoadViewState(object savedState)
		{
			object[] state = savedState as object[];
			if (state == null)
			{
				base.LoadViewState(savedState);
				return;
			}
			base.LoadViewState(state[0]);
			((IStateManager)this.layout).LoadViewState(state[1]);
			((IStateManager)this.Bands).LoadViewState(state[2]);
			((IStateManager)this.Rows).LoadViewState(state[3]);
			this.layout.ForgetAll();
			for (UltraGridRow row = this.Rows[0]; row != null; row = row.ParentCollection.GetNextRowDepthFirst(row))
				if (row.Selected)
					this.layout.SelectedRows.Add(row);
			string active = state[4] as string;
			if (active != null)
				this.layout.ActiveRow = this.FindRow(active);
		}

		#endregion

		#region Postback

		/// <summary>Asks the page for the grid's posted field.</summary>
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			if (this.Page != null)
				this.Page.RegisterRequiresPostBack(this);
		}

		// The hidden field's value: the active row's path, '|', the selected rows' paths joined by ','.
		private string PostedState()
		{
			StringBuilder sb = new StringBuilder();
			UltraGridRow active = this.layout.ActiveRow;
			if (active != null && active.Grid == this)
				sb.Append(active.Path);
			sb.Append('|');
			bool first = true;
			foreach (UltraGridRow row in this.layout.SelectedRows)
			{
				if (row.Grid != this)
					continue;
				if (!first)
					sb.Append(',');
				sb.Append(row.Path);
				first = false;
			}
			return sb.ToString();
		}

		/// <summary>Takes the active and selected rows the client posted; true when they changed.</summary>
		public bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection postCollection)
		{
			string value = postCollection[postDataKey];
			if (value == null || value == this.PostedState())
				return false;
			int bar = value.IndexOf('|');
			string active = bar < 0 ? value : value.Substring(0, bar);
			string selected = bar < 0 ? string.Empty : value.Substring(bar + 1);
			this.layout.ActiveRow = active.Length == 0 ? null : this.FindRow(active);
			this.layout.SelectedRows.Clear();
			foreach (string path in selected.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
				this.layout.SelectedRows.Add(this.FindRow(path));
			return true;
		}

		/// <summary>The grid raises no event for a changed selection.</summary>
		public void RaisePostDataChangedEvent()
		{
		}

		/// <summary>Takes "Page:n" from a pager link and shows page n.</summary>
		public void RaisePostBackEvent(string eventArgument)
		{
			int page;
			if (eventArgument != null && eventArgument.StartsWith("Page:", StringComparison.Ordinal)
				&& int.TryParse(eventArgument.Substring(5), NumberStyles.Integer, CultureInfo.InvariantCulture, out page))
				this.OnPageIndexChanged(page, this.layout.Pager.CurrentPageIndex);
		}

		/// <summary>The name of the grid's client-side object.</summary>
		public string GetClientSideControlName()
		{
			return this.ClientID;
		}

		/// <summary>The grid's client-side event handlers.</summary>
		public object GetClientSideEvents()
		{
			return this.layout.ClientSideEvents;
		}

		#endregion
	}
}
