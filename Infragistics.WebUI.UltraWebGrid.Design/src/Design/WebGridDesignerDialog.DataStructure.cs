/*
 * Handles the data-binding page of the grid designer dialog. A surrogate object holds DataSourceID
 * and DataMember apart from the grid and is shown in a property grid that is built on first use.
 * Edits made there are pushed to the grid designer and announced through the component change
 * service. The nested converters wrap the type descriptor context so that their lists of standard
 * values are built against the real grid component and its container, not the surrogate.
 * SetupInitDataStructurePane must run before edits take effect, because the change handler only
 * acts while the property grid shows that same surrogate.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using Infragistics.Shared;
using Infragistics.WebUI.UltraWebGrid.Design;
using Infragistics.WebUI.Design;
using Infragistics.Win.UltraWinTree;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.Design;
using System.Windows.Forms;
using System.Web.UI.Design.WebControls;
using System.Drawing.Design;

namespace Infragistics.WebUI.UltraWebGrid.Design
{
	/// <summary>
	/// Summary description for WebGridDesignerDialog.
	/// </summary>
	public partial class WebGridDesignerDialog : DesignerBaseForm
	{
		// new tab id's (standard tabs already declared in base)
		protected static readonly string TABPAGE_DATA = "INITDATA";
		/// <summary>
		/// Identifiers for the extra tab pages this dialog adds to those already declared in the
		/// base form.
		/// </summary>
		protected static readonly string TABPAGE_BANDSANDCOLUMNS = "BANDS";
		protected static readonly string TABPAGE_ROWS = "ROWS";
		protected static readonly string TABPAGE_EDITDATASTRUCTURE = "EDITDATA";
		protected static readonly string TABPAGE_INITDATASOURCE = "INITDATASOURCE";
		protected static readonly string TABPAGE_APPEARANCEBROWSER = "APPEARANCEBROWSER";
		protected static readonly string TABPAGE_FEATUREPICKER = "FEATUREPICKER";

		/// <summary>
		/// Node kinds for the designer tree that the base NodeType does not describe.
		/// </summary>
		private enum ExtendedNodeType
		{
			DataStructure,
			BandsAndColumns,
			Rows,
			InitDataStructure,
			EditDataStructure,
            AppearanceBrowser,
            FeaturePicker
		}

		/// <summary>
		/// The base is always built with the default NodeType and null data, so these nodes are
		/// told apart only by ExtendedNodeType.
		/// </summary>
		private class ExtendedNodeInfo : NodeInfo
		{
			private ExtendedNodeType extendedNodeType;

			protected internal ExtendedNodeInfo(	ExtendedNodeType nodeType, 
													object nodeData) : base(default(NodeType), null)
			{
				this.extendedNodeType = nodeType;
			}

			protected internal ExtendedNodeType ExtendedNodeType
			{
				get { return this.extendedNodeType; }
			}
		}

		/// <summary>
		/// Holds the binding values being edited without touching the grid; its setters only store
		/// the string. The grid receives the values only through the change handler or the buttons
		/// below.
		/// </summary>
		private class DataPropertiesSurrogate
		{
			private IComponent component;
			
			private string dataSourceID = String.Empty;
			private string dataMember = String.Empty;
		
			/// <summary>
			/// The converter supplies the list of data source IDs to pick from, and
			/// RefreshProperties.All makes the property grid re-read every property after a change,
			/// so the DataMember choices follow the new source.
			/// </summary>
			[TypeConverter(typeof(DataSourceIDConverter))]
			[RefreshProperties(RefreshProperties.All)]
			public string DataSourceID
			{
			    get { return this.dataSourceID; }
				set { this.dataSourceID = value; }
			}
		
			[LocalizedDescription("LD_UltraGridBase_P_DataMember")]
			[TypeConverter(typeof(DataMemberConverter))]
			[RefreshProperties(RefreshProperties.All)]
			public string DataMember
			{
				get { return this.dataMember; }
				set { this.dataMember = value; }	
			}

			private UltraWebGrid Grid
			{
				get { return this.component as UltraWebGrid; }
			}

			internal IComponent Component
			{
				get { return this.component; }
			}
			
			/// <summary>
			/// The component is kept so that CustomTypeDescriptorContext can hand it, and its
			/// site's container, to the base converters.
			/// </summary>
			internal DataPropertiesSurrogate(IComponent component)
			{
				this.component = component;
			}
		}
		/// <summary>
		/// Each converter below passes its context through CustomTypeDescriptorContext, so the base
		/// lookup sees the grid rather than the surrogate.
		/// </summary>
		private class DataSourceIDConverter : System.Web.UI.Design.WebControls.DataSourceIDConverter
		{
			public DataSourceIDConverter() { }

			public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
			{
				return base.GetStandardValues(new CustomTypeDescriptorContext(context));
			}
		}

		private class DataSourceConverter : System.Web.UI.Design.DataSourceConverter
		{
			public DataSourceConverter() { }

			public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
			{
				return base.GetStandardValues(new CustomTypeDescriptorContext(context));
			}
		}

		private class DataMemberConverter : System.Web.UI.Design.DataMemberConverter	
		{
			public DataMemberConverter() {}

			public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
			{
				return base.GetStandardValues(new CustomTypeDescriptorContext(context));
			}

			public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
			{
				return base.GetStandardValuesSupported(new CustomTypeDescriptorContext(context));
			}
		}

		/// <summary>
		/// Wraps a context and swaps the surrogate for the component it was built from. All other
		/// members forward unchanged to the wrapped context.
		/// </summary>
		private class CustomTypeDescriptorContext : ITypeDescriptorContext
		{
			private ITypeDescriptorContext baseContext;

			public CustomTypeDescriptorContext(ITypeDescriptorContext context)
			{
				this.baseContext = context;
			}

			IContainer ITypeDescriptorContext.Container
			{
				get 
				{ 
					// When the instance is the surrogate, the container comes from the grid
					// component's site; otherwise the wrapped context's container is used.
					if (this.baseContext != null &&
						this.baseContext.Instance != null &&
						this.baseContext.Instance is WebGridDesignerDialog.DataPropertiesSurrogate)
						return ((WebGridDesignerDialog.DataPropertiesSurrogate)this.baseContext.Instance).Component.Site.Container;
					else
						return this.baseContext.Container;										
				}
			}

			object ITypeDescriptorContext.Instance
			{
				get 
				{
					// Swapping the instance lets the base DataMember and DataSourceID converters
					// inspect the grid component itself.
					if (this.baseContext != null &&
						this.baseContext.Instance != null &&
						this.baseContext.Instance is WebGridDesignerDialog.DataPropertiesSurrogate)
						return ((WebGridDesignerDialog.DataPropertiesSurrogate)this.baseContext.Instance).Component;
					else
						return this.baseContext.Instance;
				}
			}

			object IServiceProvider.GetService(System.Type serviceType)
			{
				return this.baseContext.GetService(serviceType);
			}

			PropertyDescriptor ITypeDescriptorContext.PropertyDescriptor
			{
				get { return this.baseContext.PropertyDescriptor; }
			}

			bool ITypeDescriptorContext.OnComponentChanging ()
			{
				return this.baseContext.OnComponentChanging();
			}

			void ITypeDescriptorContext.OnComponentChanged ()
			{
				this.baseContext.OnComponentChanged();
			}
		}

		/// <summary>
		/// called when a property in the data property grid changes
		/// we want to update the data source for the grid from it if we were pointing at it
		/// </summary>
		private void pgDataProps_PropertyValueChanged (object s, PropertyValueChangedEventArgs e)
		{
			this.IsDirty = true;
			// Acts only while the property grid still shows this dialog's surrogate, so edits to
			// any other selected object just mark the dialog dirty.
			if (this.dataPropertiesSurrogate != null && this.dataPropertiesSurrogate == this.DataPropsPropertyGrid.SelectedObject)
			{
				this.SetControlsEnabledStatusInInitDataStructurePane();
				
				// With an empty DataSourceID nothing is pushed; clearing the field only marks the
				// dialog dirty and does not unbind the grid.
				if (this.grid != null && this.dataPropertiesSurrogate.DataSourceID.Length > 0)
				{
					if (this.GridDesigner != null)
					{
						// The changed item's label is matched against the property names, so only
						// these two properties are copied to the designer.
						if(e.ChangedItem.Label == "DataSourceID")
						{
							this.GridDesigner.DataSourceID = this.dataPropertiesSurrogate.DataSourceID;
						}
						else if(e.ChangedItem.Label == "DataMember")
						{
							this.GridDesigner.DataMember = this.dataPropertiesSurrogate.DataMember;
						}
					}
					
					// Raising changing and then changed for the grid's DataSourceID property tells
					// change-service listeners that the grid was modified. Null is passed for both
					// the old and the new value.
					IComponentChangeService changeService = this.grid.Site.GetService(typeof(System.ComponentModel.Design.IComponentChangeService)) as IComponentChangeService;
					if (changeService != null)
					{
						changeService.OnComponentChanging(this.grid, TypeDescriptor.GetProperties(this.grid)["DataSourceID"]);
						changeService.OnComponentChanged(this.grid, TypeDescriptor.GetProperties(this.grid)["DataSourceID"], null, null);
					}
				}
			}
		}

		
		/// <summary>
		/// Reuses one surrogate across calls and refreshes it each time. The designer's values are
		/// preferred, and the grid's own properties are read only when there is no designer.
		/// </summary>
		private void SetupInitDataStructurePane()
		{
			if (this.dataPropertiesSurrogate == null)
			{
				this.dataPropertiesSurrogate = new WebGridDesignerDialog.DataPropertiesSurrogate(this.grid);
			}
			
			this.dataPropertiesSurrogate.DataSourceID = this.GridDesigner != null ? this.GridDesigner.DataSourceID : this.grid.DataSourceID;
			this.dataPropertiesSurrogate.DataMember = this.GridDesigner != null ? this.GridDesigner.DataMember : this.grid.DataMember;

			// The change handler checks SelectedObject against this same instance.
			this.DataPropsPropertyGrid.SelectedObject = this.dataPropertiesSurrogate;
			this.SetControlsEnabledStatusInInitDataStructurePane();
		}

		/// <summary>
		/// Builds the property grid on first access, adds it to the data source tab, hooks the
		/// change handler and initializes it with the grid. Later calls return the same control, so
		/// the handler is attached only once.
		/// </summary>
		private Infragistics.Shared.UltraPropPagePropertyGrid DataPropsPropertyGrid
		{
			get
			{
				if(this.pgDataProps == null)
				{
					this.pgDataProps = new Infragistics.Shared.UltraPropPagePropertyGrid();

					this.tabPageInitDataSource.Controls.Add(this.pgDataProps);
					this.pgDataProps.CommandsVisibleIfAvailable = true;
					this.pgDataProps.HelpVisible = false;
					this.pgDataProps.LargeButtons = false;
					this.pgDataProps.LineColor = System.Drawing.SystemColors.ScrollBar;
					this.pgDataProps.Location = new System.Drawing.Point(128, 192);
					this.pgDataProps.Name = "pgDataProps";
					this.pgDataProps.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
					this.pgDataProps.Size = new System.Drawing.Size(272, 48);
					this.pgDataProps.TabIndex = 67;
					this.pgDataProps.Text = "propertyGrid2";
					this.pgDataProps.ToolbarVisible = false;
					this.pgDataProps.ViewBackColor = System.Drawing.SystemColors.Window;
					this.pgDataProps.ViewForeColor = System.Drawing.SystemColors.WindowText;
					
					this.pgDataProps.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgDataProps_PropertyValueChanged);
					this.pgDataProps.Initialize(this.grid);
				}
				return this.pgDataProps;
			}
		}

		private void SetControlsEnabledStatusInInitDataStructurePane()
		{
		}


		private void cmdInitDataStructureFromDataSource_Click(object sender, System.EventArgs e)
		{
			// Does nothing until a DataSourceID has been chosen. It then writes both values
			// straight onto the grid and re-runs the setup, which reloads the surrogate from the
			// designer when one exists.
			if (this.dataPropertiesSurrogate != null && this.dataPropertiesSurrogate.DataSourceID.Length > 0)
			{
				//	copy over dataSourceID, DataMember
				this.grid.DataSourceID = this.dataPropertiesSurrogate.DataSourceID;
				this.grid.DataMember = this.dataPropertiesSurrogate.DataMember;
				
				base.IsDirty = true;

				this.SetupInitDataStructurePane();
			}
		}

		/// <summary>
		/// Clears the designer's DataSourceID, then both binding properties on the grid, and
		/// empties the surrogate so the shown values match.
		/// </summary>
		private void cmdUnbindFromDataSource_Click(object sender, System.EventArgs e)
		{
			if (this.GridDesigner != null)
			{
				this.GridDesigner.DataSourceID = String.Empty;
			}
			this.grid.DataSourceID = String.Empty;
			this.grid.DataMember = String.Empty;

			base.IsDirty = true;

			if (this.dataPropertiesSurrogate != null)
			{
				this.dataPropertiesSurrogate.DataSourceID = String.Empty;
				this.dataPropertiesSurrogate.DataMember = String.Empty;
			}
		}

		/// <summary>
		/// Both buttons move to their page by selecting the matching tree node and scrolling it
		/// into view.
		/// </summary>
		private void cmdInitDataStructure_Click(object sender, System.EventArgs e)
		{
			this.nodeInitDataStructure.Selected = true;
			this.nodeInitDataStructure.BringIntoView();
		}

		private void cmdEditDataStructure_Click(object sender, System.EventArgs e)
		{
			this.nodeEditDataStructure.Selected = true;
			this.nodeEditDataStructure.BringIntoView();
		}
	}
}
