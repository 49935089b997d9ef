/*
 * Provides design-time behaviour for the WebCombo control. It builds the verb menu and smart-tag
 * action list, toggles the control's drop-down visibility, opens the designer dialog, and produces
 * the HTML shown on the design surface. GetDesignTimeHtml fills in default size, border and colour
 * values, then either binds through the DataBind override or leaves a single placeholder column,
 * renders the control to a string, and clears design rows afterwards. DataBind swaps the combo's
 * DataSource and DataSourceID for design-time data while binding and restores them in a finally
 * block. The nested action list reads combo properties directly, writes them through
 * TypeDescriptor, and hands its commands back to the owning designer, so verbs and smart tag share
 * the drop-down state read from the component.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Security.Permissions;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.Design;
using System.Web.UI.Design.WebControls;
using Infragistics.WebUI.Design;


namespace Infragistics.WebUI.WebCombo.Design
{
	/// <summary>
	/// Supports the SmartTag functionality of the WebCombo control at design-time.
	/// </summary>
	/// <p class="body">This API supports the .NET Framework infrastructure and is not intended to be used from your code.
	/// For more information, see 'Extending the Design-Time Support of Infragistics Controls' in the Infragistics
	/// NetAdvantage for ASP.NET help file
	/// </p>
	public class WebComboDesigner : System.Web.UI.Design.WebControls.DataBoundControlDesigner
	{
		#region Member Variables
		/// <summary>
		/// Replaced by base.Verbs on the first read of Verbs, so this initial empty collection is
		/// only held until then.
		/// </summary>
		private System.ComponentModel.Design.DesignerVerbCollection verbs = new System.ComponentModel.Design.DesignerVerbCollection();
		/// <summary>
		/// Stays true until Verbs has added the custom verbs once, which keeps later reads from
		/// adding duplicates.
		/// </summary>
		private bool bFirstTime = true;
		private DesignerHelper helper;
		/// <summary>
		/// Kept so the Visible flag of the show and hide verbs can be flipped after creation; both
		/// stay null until Verbs is first read, which is why ToggleShowDropDownVerbVisibility
		/// checks them for null.
		/// </summary>
		private DesignerVerb showDropdown;
		private DesignerVerb hideDropdown;
		private bool referenceAdded;
		/// <summary>
		/// Built lazily on the first read of ActionLists and reused on every later read.
		/// </summary>
		private DesignerActionListCollection _ActionLists = null;

		#endregion Member Variables
		
		 
		#region Properties
		/// <summary>
		/// Reads and writes drop-down visibility through ICanDropDown; for a component that does
		/// not implement it, the getter reports false and the setter does nothing.
		/// </summary>
		private bool ShowDropDown
		{
			get 
			{
				if (this.Component != null && (this.Component is ICanDropDown))
					return ((ICanDropDown)this.Component).DropDownVisible;
				return false;
			}
			set 
			{
				if (this.Component != null && (this.Component is ICanDropDown))
					((ICanDropDown)this.Component).DropDownVisible = value;
			}
		}
		#endregion Properties

		#region Overrides

		
		/// <summary>
		/// Gets if the designer surface can be resized
		/// </summary>

		public override bool AllowResize
		{
			get
			{
				WebCombo webCombo = (WebCombo)this.Component;
				// The design surface can be resized only while the drop-down is hidden.
				return (!ShowDropDown);
			}
		}

		/// <summary>
		/// Gets the Action Lists collection
		/// </summary>
		public override System.ComponentModel.Design.DesignerActionListCollection ActionLists
		{
			get
			{
				if (_ActionLists == null)
					_ActionLists = new DesignerActionListCollection(new DesignerActionList[]{new WebComboDesignerActionLists(this.Component, new EventHandler(OnQuickDesignClick),this) });

				return _ActionLists;
			}
		}

		/// <summary>
		/// Gets the list of designer verbs and defines verbs to be shown in the tags.
		/// </summary>
		public override DesignerVerbCollection Verbs
		{
			get
			{
				WebCombo webCombo = (WebCombo)this.Component;
				// Base verbs plus Quick Design, About, Show and Hide drop-down are added on the
				// first read only; later reads return the same collection.
				if ( bFirstTime )
				{
					this.verbs = base.Verbs;
					this.verbs.Add( new DesignerVerb( SR.GetString("Quick_Design"), 
						new System.EventHandler(OnQuickDesignClick) ));
					this.verbs.Add( new DesignerVerb( SR.GetString("About"),
						new System.EventHandler(ShowAboutBox) ));
					
					showDropdown = new DesignerVerb( SR.GetString("ShowDropDown"), 
						new EventHandler(this.OnShowDropDownClick) );
					hideDropdown = new DesignerVerb( SR.GetString("HideDropDown"), 
						new EventHandler(this.OnHideDropDownClick) );
					this.verbs.Add(showDropdown);
					this.verbs.Add(hideDropdown);
					bFirstTime = false;
				}

				// The visible property needs to be checked
				// everytime the property is read because it 
				// can change at any time. It can change when
				// one of the following events occur.
				// 1. When the component is being initialized.
				// 2. When the component changes.
				showDropdown.Visible = !ShowDropDown;
				hideDropdown.Visible = ShowDropDown;

				return verbs;
			}
		}

		#endregion Overrides

		/// <summary>
		/// The about dialog appears only when the component implements the licensed-component
		/// interface; otherwise the verb does nothing. The using block disposes the dialog once it
		/// closes.
		/// </summary>
		private void ShowAboutBox(object sender, EventArgs e)
		{
			Infragistics.WebUI.Shared.IUltraLicensedComponent iulc = this.Component as Infragistics.WebUI.Shared.IUltraLicensedComponent;
			if(iulc != null)
			{
				using(Infragistics.WebUI.Shared.AboutDialog dlg = new Infragistics.WebUI.Shared.AboutDialog(iulc))
				{
					dlg.ShowDialog();
				}	
			}
		}

		/// <summary>
		/// Keeps exactly one of the two verbs visible to match the current state; after the
		/// drop-down is shown, Show is hidden and Hide is visible.
		/// </summary>
		private void ToggleShowDropDownVerbVisibility()
		{
			if (showDropdown!=null)
				showDropdown.Visible= !ShowDropDown;

			if (hideDropdown!=null)
				hideDropdown.Visible= ShowDropDown;


		}
		#region Event handlers
		/// <summary>
		/// Sets the drop-down visible, marks the tag dirty so the change is persisted, syncs the
		/// verbs, then refreshes the design-time HTML so the surface shows the open drop-down. The
		/// smart-tag OnShowDropDown also routes here.
		/// </summary>
		public void OnShowDropDownClick(object o, EventArgs e)
		{
			this.ShowDropDown = true;
			this.Tag.SetDirty( true );
			ToggleShowDropDownVerbVisibility();
			this.UpdateDesignTimeHtml();
		}
		/// <summary>
		/// Mirror of OnShowDropDownClick with the flag cleared.
		/// </summary>
		public void OnHideDropDownClick(object o, EventArgs e)
		{
			this.ShowDropDown = false;
			this.Tag.SetDirty( true );
			ToggleShowDropDownVerbVisibility();
			this.UpdateDesignTimeHtml();
		}

		protected  void OnQuickDesignClick(object o, EventArgs e)
		{
			OpenDesigner(string.Empty);
		}
		
		/// <summary>
		/// Shows the modal designer dialog for the combo, starting at the node named by
		/// initialNodeKey, with null treated as empty. The finally block disposes the dialog even
		/// if showing it throws, and the design-time HTML is refreshed only after a normal close.
		/// </summary>
		private void OpenDesigner(string initialNodeKey)
		{
			WebComboDesignerDialog dlg = null;
			
			try
			{
				dlg = new WebComboDesignerDialog((WebCombo)this.Component, this, "WebCombo");
				dlg.ShowInTaskbar = false;    // Keep the designer out of the taskbar
            
				if (initialNodeKey == null)
					initialNodeKey = string.Empty;
            
				dlg.InitialNodeKey = initialNodeKey;
            
				// Use the IUIService so the vs.net settings for the dialog are used.
				IUIService uiSvc = this.GetService( typeof(IUIService) ) as IUIService;
            
				// Falls back to a plain modal dialog when the host offers no IUIService.
				if ( uiSvc != null )
				{
					uiSvc.ShowDialog( dlg );
				}
				else
				{    
					dlg.ShowDialog();
				}
			}
			finally
			{
				if (dlg != null)
					dlg.Dispose();

				dlg = null;
			}

			this.UpdateDesignTimeHtml();
		}
		#endregion Event handlers

		#region Internal methods
		/// <summary>
		/// Null when the component is not a WebCombo.
		/// </summary>
		private WebCombo Combo { get { return this.Component as WebCombo; } }
		#endregion Internal methods

		#region Overrides
		/// <summary>
		/// After base initialization, registers the tag prefix for the grid type; a
		/// NotSupportedException from the reference manager is swallowed so initialization still
		/// completes.
		/// </summary>
		public override void Initialize(System.ComponentModel.IComponent component)
		{
			base.Initialize(component);

			try
			{
				RootDesigner.ReferenceManager.RegisterTagPrefix(typeof(Infragistics.WebUI.UltraWebGrid.UltraWebGrid));
			}
			catch (System.NotSupportedException)
			{
			}

		}

		public override void OnComponentChanged(object sender, ComponentChangedEventArgs e)
		{
			base.OnComponentChanged(sender, e);

			if (this.Combo != null && e.Member != null)
			{
				string prop = e.Member.Name;

				// Only a DataSourceID change is handled here; the old and new values are compared
				// as object references.
				if(e.OldValue != e.NewValue && prop.Equals("DataSourceID"))
				{
					// If no control on the page has the new ID, DataSourceID is reset to empty, so
					// binding is skipped and only the HTML is refreshed.
					if (this.Combo.Page.FindControl(this.DataSourceID) == null)
						this.DataSourceID = string.Empty;
					if (this.DataSourceID.Length > 0)
					{
						this.DataBind(this.Combo);
					}
					this.UpdateDesignTimeHtml();
				}
			}
			
		}

		/// <summary>
		/// Applies design defaults, binds or prepares placeholder columns, renders the combo into a
		/// string and returns it; any exception along the way becomes the designer's error HTML
		/// instead.
		/// </summary>
		public override string GetDesignTimeHtml()
		{
			string renderHtml = String.Empty;
			bool dataSourceIdSet = false;

			// A null Version is treated as a first render: the version and every appearance
			// default are written, and binding is forced through dataSourceIdSet. Otherwise only
			// empty or unset values are filled, so an empty Width becomes 200 pixels while an
			// explicit width is kept.
			if (this.Combo.Version == null)
			{
				this.Combo.Version = "3.00";
				this.Combo.Width = new Unit("200px");
				this.Combo.Height = new Unit("22px");
				this.Combo.BorderStyle = System.Web.UI.WebControls.BorderStyle.Solid;
				this.Combo.BorderColor = Color.LightGray;
				this.Combo.BorderWidth = new Unit(1);
				this.Combo.BackColor = Color.White;
				this.Combo.ForeColor = Color.Black;
				dataSourceIdSet = true;
			}
			else
			{				
				if (this.Combo.Width.IsEmpty)
					this.Combo.Width = Unit.Pixel(200);
				if (this.Combo.Height.IsEmpty)
					this.Combo.Height = Unit.Pixel(22);
				if (this.Combo.BorderColor.IsEmpty)
					this.Combo.BorderColor = Color.Silver;
				if (this.Combo.BorderStyle == System.Web.UI.WebControls.BorderStyle.NotSet)
					this.Combo.BorderStyle = System.Web.UI.WebControls.BorderStyle.Solid;
				if (this.Combo.BorderWidth.IsEmpty)
					this.Combo.BorderWidth = Unit.Pixel(1);
				if (this.Combo.BackColor.IsEmpty)
					this.Combo.BackColor = Color.White;
				if (this.Combo.ForeColor.IsEmpty)
					this.Combo.ForeColor = Color.Black;
			}
				


			try
			{
				// Reset before binding; DataBind sets it to whether the bound data was sample
				// data, which decides the cleanup after rendering.
				this.Combo.DummyData = false;

				if (dataSourceIdSet || this.DataSourceID.Length > 0)
				{
					this.DataBind(this.Combo);
				}
				else
				{
					if (this.Combo.DropDownLayout.AutoGenerateColumns)
					{
						for (int i = this.Combo.Columns.Count - 1; i >= 0; i--)
						{
							if (this.Combo.Columns[i].IsBound )
								this.Combo.Columns.RemoveAt(i);
						}
					}

					// Guarantees at least one unbound placeholder column named Column0, which
					// DataBind clears on the next bind when it is the only column and there are no
					// rows.
					if (this.Combo.Columns.Count == 0)
					{
						//add 1 dummy columns
						this.Combo.Columns.Add(new Infragistics.WebUI.UltraWebGrid.UltraGridColumn(string.Empty, "Column0", Infragistics.WebUI.UltraWebGrid.ColumnType.NotSet, null));
						this.Combo.Columns[0].IsBound = false;
					}
				}

				StringWriter stringWriter = new StringWriter();
				HtmlTextWriter htmlWriter = new HtmlTextWriter(stringWriter);
			
				//render the control
				this.Combo.RenderControl(htmlWriter);
				renderHtml = stringWriter.ToString();

				// After rendering, bound rows are dropped so design rows do not stay on the
				// control; when they came from sample data, the generated columns are cleared too
				// and the flag is reset.
				if (this.Combo.DummyData || this.DataSourceID.Length > 0)
				{
					this.Combo.Rows.Clear();
					if (this.Combo.DummyData)
					{
						this.Combo.DummyData = false;
						this.Combo.Columns.Clear();
					}
				}
			}
				
			catch(Exception ex)
			{
				renderHtml = this.GetErrorDesignTimeHtml(ex);
			}
			return renderHtml;
		}

		#endregion Overrides 

		#region DataBind Overrides
		// Test the DataSource
		// Override DataBind and apply the schema directly as the DataSource
		//
		private readonly string noDataSourceID = "(None)";

        /// <summary>
        /// Renders the Combo using the appropriate column info if available
        /// </summary>
        /// <param name="dataBoundControl">The combo to render</param>
		protected override void DataBind(BaseDataBoundControl dataBoundControl)
		{
			// Binds WebCombo instances against design-time data; any other control, or a combo for
			// which no design data is obtained, falls through to the base DataBind.
			WebCombo combo = dataBoundControl as WebCombo;
			if ( combo != null )
			{
				DesignerDataSourceView dataSourceView = this.DesignerView;

				bool isSampleData = false;
				IEnumerable fakeData = null;
				
				// With no designer view, the base designer's generic design-time data is used and
				// marked as sample.
				if ( dataSourceView == null )
				{
					fakeData = this.GetDesignTimeDataSource();
					isSampleData = true;
				}
				else
				{
					try
					{
						// Asks the view for SampleRowCount rows. A DataView counts as sample data
						// only if its table has exactly three columns and the first is named
						// "Databound Col0"; any other shape is treated as real schema. An
						// exception here leaves fakeData null, so the base DataBind runs.
						fakeData = dataSourceView.GetDesignTimeData(SampleRowCount, out isSampleData);
						if ( fakeData is System.Data.DataView )
						{
							System.Data.DataView dv = (System.Data.DataView)fakeData;
							if ( dv.Table.Columns.Count != 3 || dv.Table.Columns[0].ColumnName != "Databound Col0" )
							{
								isSampleData = false;
							}
						}
					}
					catch ( Exception )
					{
					}
				}

				if ( fakeData != null )
				{
					// set the properties necessary
					// for auto generating columns
					combo.DesignDataSourceID = combo.DataSourceID;
					if ( combo.DataSourceID.Length == 0 )
						combo.DesignDataSourceID = noDataSourceID;

					// cache the real setting															   
					object realDataSource = this.Combo.DataSource;

					//fake the grid out about its datasource
					combo.DataSource = fakeData;
					// Cleared because an ASP.NET data-bound control does not accept DataSource and
					// DataSourceID both being set.
					combo.DataSourceID = String.Empty;
					combo.DummyData = isSampleData;

					// The Column0 placeholder from GetDesignTimeHtml is removed first so generated
					// columns replace it. Binding exceptions are swallowed, and the finally block
					// restores DataSource and DataSourceID, mapping the "(None)" marker back to
					// empty.
					try
					{
						// empty out the "Column0" if it's part of the grid...
						if (combo.Columns.Count == 1 && combo.Columns[0].Header.Caption == "Column0" && combo.Rows.Count == 0)
							combo.Columns.Clear();

							combo.DataBind();
					}
					catch (Exception)
					{
						// handle binding exceptions here...
					}
					finally
					{
						//restore settings on the control
						combo.DataSource = realDataSource;
						// Retore DataSourceID if DataSource was set by this designer.
						if (combo.DesignDataSourceID == noDataSourceID)
							combo.DataSourceID = string.Empty;
						else
							combo.DataSourceID = combo.DesignDataSourceID;
						combo.DesignDataSourceID = string.Empty;
					}
					// Returning here skips the base DataBind once design data has been applied.
					return;

				}
			}

			base.DataBind(dataBoundControl);

		}
		#endregion DataBind Overrides

		#region Designer Actions

		/// <summary>
		/// Smart-tag list for the combo: data items first, then the drop-down toggle, then behavior
		/// properties. Property items bind by name to the public properties below, and method items
		/// bind by name to the On... methods.
		/// </summary>
		internal class WebComboDesignerActionLists : DesignerBaseDesignerActionList
		{
			#region Private Members
			private WebComboDesigner _comboDesigner;
			private string dataSourceIDNone = string.Empty;
			private string categoryBehavior = string.Empty;
			
			private string categoryActions = string.Empty;
			private string categoryData = string.Empty;
			#endregion

			#region WebComboDesignerActionLists
			/// <summary>
			/// Category and label strings are loaded from the resources once, when the list is
			/// created.
			/// </summary>
			public WebComboDesignerActionLists( System.ComponentModel.IComponent component, EventHandler onQuickDesignClick, WebComboDesigner designer)
				: base(component, onQuickDesignClick)
			{
				this._comboDesigner = designer;
				dataSourceIDNone = SR.GetString("SmartTag_DataSourceIDNone");
				categoryBehavior = SR.GetString("SmartTag_Behavior");
				categoryActions = SR.GetString("SmartTag_Actions");
				categoryData = SR.GetString("SmartTag_Data");
			}
			#endregion

			#region GetSortedActionItems
			/// <summary>
			/// Data items are inserted at the front of the base list, with i as the running insert
			/// position, while the remaining items are appended after the base items. Configure and
			/// Refresh Schema appear only when a data source is chosen and its designer supports
			/// them.
			/// </summary>
			public override System.ComponentModel.Design.DesignerActionItemCollection GetSortedActionItems()
			{
				System.ComponentModel.Design.DesignerActionItemCollection items = base.GetSortedActionItems();

				int i = 0; //start at 0
				items.Insert(i++,new DesignerActionHeaderItem(this.categoryData));
				items.Insert(i++,new DesignerActionPropertyItem("DataSourceID", SR.GetString("SmartTag_P_DataSourceID"), categoryData));
				
				// The DataSourceID property returns the "none" label when the combo's ID is empty,
				// which is why the comparison is against that label.
				if (this.DataSourceID != this.dataSourceIDNone)
				{
					if (this._comboDesigner.DesignerView != null && this._comboDesigner.DesignerView.DataSourceDesigner != null && this._comboDesigner.DesignerView.DataSourceDesigner.CanConfigure )
					{
						items.Insert(i++, new DesignerActionMethodItem(this, "OnConfigure", SR.GetString("SmartTag_ConfigureDataSource"), categoryData));
					}
					if (this._comboDesigner.DesignerView != null && this._comboDesigner.DesignerView.DataSourceDesigner != null && this._comboDesigner.DesignerView.DataSourceDesigner.CanRefreshSchema )
					{
						items.Insert(i++, new DesignerActionMethodItem(this, "OnRefreshSchema", SR.GetString("SmartTag_RefreshSchema"), categoryData));
					}
				}
				items.Insert(i++, new DesignerActionMethodItem(this, "OnEditDataStructure", SR.GetString("SmartTag_EditDataStructure"), categoryData));
				
				// One method item serves both states; only its caption changes between Show and
				// Hide.
				if (!this._comboDesigner.ShowDropDown)
					items.Add(new DesignerActionMethodItem(this, "OnShowDropDown", SR.GetString("ShowDropDown"), categoryActions));
				else
					items.Add(new DesignerActionMethodItem(this, "OnShowDropDown", SR.GetString("HideDropDown"), categoryActions));

				items.Add(new DesignerActionHeaderItem(categoryBehavior));
				items.Add(new DesignerActionPropertyItem("EnableXmlHTTP", SR.GetString("SmartTag_EnableAJAX"), categoryBehavior));
				items.Add(new DesignerActionPropertyItem("Editable", SR.GetString("SmartTag_Editable"), categoryBehavior));
				items.Add(new DesignerActionPropertyItem("ComboTypeAhead", SR.GetString("SmartTag_ComboTypeAhead"), categoryBehavior));

				return items;
			}
			#endregion

			#region Actions ....

			#region OnShowDropDown
			/// <summary>
			/// Calls the designer's show or hide handler according to the current state, so the
			/// smart tag and the verbs stay in step.
			/// </summary>
			public void OnShowDropDown()
			{
				if (!this._comboDesigner.ShowDropDown)
				{
					this._comboDesigner.OnShowDropDownClick(this,null);
				}
				else
				{
					this._comboDesigner.OnHideDropDownClick(this,null);

				}
			}
			#endregion

			#region OnConfigure
			/// <summary>
			/// Re-checks the data source designer's capability, because it may have changed since
			/// the list was built.
			/// </summary>
			public void OnConfigure()
			{
				if (this._comboDesigner.DesignerView != null && this._comboDesigner.DesignerView.DataSourceDesigner != null && this._comboDesigner.DesignerView.DataSourceDesigner.CanConfigure)
				{
					this._comboDesigner.DesignerView.DataSourceDesigner.Configure();
				}
			}
			#endregion

			#region OnRefreshSchema
			public void OnRefreshSchema()
			{
				if (this._comboDesigner.DesignerView != null && this._comboDesigner.DesignerView.DataSourceDesigner != null &&
					this._comboDesigner.DesignerView.DataSourceDesigner.CanRefreshSchema)
				{
					// Passing false asks for a refresh that is not silent, so the data source
					// designer may prompt the user.
					this._comboDesigner.DesignerView.DataSourceDesigner.RefreshSchema(false);
				}
			}
			#endregion

			#region OnEditDataStructure
			public void OnEditDataStructure()
			{
				// Opens the designer dialog at the node keyed "Edit Data Structure".
				this._comboDesigner.OpenDesigner("Edit Data Structure");
			}
			#endregion

			#region Propeties ....
			
			/// <summary>
			/// The converter offers the data source control IDs found in the container as choices
			/// for this smart-tag property.
			/// </summary>
			[TypeConverter(typeof(DataSourceIDConverter))]
			public string DataSourceID
			{
				get
				{
					// An empty or null combo ID is shown as the localized "none" label.
					if (this._comboDesigner != null)
					{
						string s = this._comboDesigner.Combo.DataSourceID;
						if (s != null && s.Length > 0)
							return s;
					}
					return this.dataSourceIDNone;
				}
				set
				{
					// Writes go through the property descriptor rather than the control, so the
					// designer's change notifications fire and OnComponentChanged sees
					// DataSourceID changes.
					if (this.Component != null)
						TypeDescriptor.GetProperties(this.Component)["DataSourceID"].SetValue(this.Component, value);
				}
			}
			/// <summary>
			/// Reads the combo directly; the setter goes through the descriptor like DataSourceID.
			/// </summary>
			public bool Editable
			{
				get
				{
					return this._comboDesigner.Combo.Editable;
				}
				set
				{
					if (this.Component != null)
						TypeDescriptor.GetProperties(this.Component)["Editable"].SetValue(this.Component, value);
				}
			}
			public TypeAhead ComboTypeAhead
			{
				get
				{
					return this._comboDesigner.Combo.ComboTypeAhead;
				}
				set
				{
					if (this.Component != null)
						TypeDescriptor.GetProperties(this.Component)["ComboTypeAhead"].SetValue(this.Component, value);
				}
			}
			public bool EnableXmlHTTP
			{
				get
				{
					return this._comboDesigner.Combo.EnableXmlHTTP;
				}
				set
				{
					if (this.Component != null)
						TypeDescriptor.GetProperties(this.Component)["EnableXmlHTTP"].SetValue(this.Component, value);
				}
			}
			#endregion Propeties ....
			
			#endregion Actions ....
		}
		#endregion Designer Actions
	}

	
}
