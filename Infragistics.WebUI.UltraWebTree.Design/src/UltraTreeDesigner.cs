#region Using directives

using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Infragistics.WebUI.UltraWebNavigator;

#endregion

namespace Infragistics.WebUI.UltraWebTree.Design
{
	/// <summary>
	/// Summary description for UltraTreeDesigner.
	/// </summary>
	public class UltraTreeDesigner : Infragistics.WebUI.Design.HierarchicalDataBoundControlDesignerBase
	{
		/// <summary>
		/// Static preview markup. {0} and {1} take the width and height and {2} takes the caption
		/// text.
		/// </summary>
		private const string initDesignTimeTreeHTML = @"<div Style=""padding-left:5px; 
		overflow:auto; font-family:Tahoma;font-size:8pt;color:buttontext;
		background-color:buttonface;border: solid 1px;
		border-top-color:buttonhighlight;border-left-color:buttonhighlight;
		border-bottom-color:buttonshadow;border-right-color:buttonshadow; 
		width:{0}; height:{1}; cursor:auto;""><nobr>
		<div style=""font-weight:bold; text-align:center;"">{2}</div>
		<br>
		<div>Root Node1</div>
		<div>
		<div style=""margin-left:20;"">Child Node1</span></div>
		<div style=""margin-left:20;"">Child Node2</span></div>
		<div style=""margin-left:20;"">Child Node3</span></div>
		</div>
		<div>Root Node2</div>
		<div>
		<div style=""margin-left:20;"">Child Node1</span></div>
		<div style=""margin-left:20;"">Child Node2</span></div>
		<div style=""margin-left:20;"">Child Node3</span></div>
		</div>
		<div>Root Node3</div>
		<div>
		<div style=""margin-left:20;"">Child Node1</span></div>
		<div style=""margin-left:20;"">Child Node2</span></div>
		<div style=""margin-left:20;"">Child Node3</span></div>
		</div>
		</nobr>
		</div>";
		
		private Infragistics.WebUI.UltraWebNavigator.UltraWebTree tree;
		private System.ComponentModel.Design.DesignerActionListCollection _ActionLists;
		private bool verbsAdded;
		
		/// <summary>Default Constructor</summary>
		public UltraTreeDesigner()
		{
		}

		/// <summary>Overrides Resizable property from base class</summary>
		/// <value>Always returns true</value>
		public override bool AllowResize
		{
			get
			{
				return true;
			}
		}

		/// <summary>Overrided verb collection</summary>
		/// <value>return verb collection</value>
		public override System.ComponentModel.Design.DesignerVerbCollection Verbs
		{
			get 
			{
				// The base caches its collection, so both commands are added on the first read only.
				System.ComponentModel.Design.DesignerVerbCollection verbs = base.Verbs;
				if (this.verbsAdded)
					return verbs;
				this.verbsAdded = true;
				
				verbs.Add(new System.ComponentModel.Design.DesignerVerb(SR.GetString("EditNodeStructure"), new EventHandler(OnEditNodeStructure)));
				
				verbs.Add(new System.ComponentModel.Design.DesignerVerb(SR.GetString("EditNodeBindings"), new EventHandler(OnEditNodeBindings)));
				
				return verbs;
			}
		}

		/// <summary>Creates and displays the tree designer dialog</summary>
		/// <remarks>This method creates the tree designer dialog and displays it.</remarks>
		protected void ShowQuickDesigner(string initialNodeKey)
		{
			// The dialog is created inside the try so the finally block can dispose it even when
			// construction or showing throws.
			WebTreeDesignerDialog dialog = null;
			try
			{
				dialog = new WebTreeDesignerDialog((Infragistics.WebUI.UltraWebNavigator.UltraWebTree)Component, this);
				// "Node Structure" and "Node Bindings" select the page the dialog opens on; null
				// leaves the dialog at its default.
				dialog.InitialNodeKey = initialNodeKey;
			
				// The host's IUIService parents the dialog to the editor window; without it the
				// dialog is shown modally on its own.
				System.Windows.Forms.Design.IUIService srv = this.GetService(typeof(System.Windows.Forms.Design.IUIService)) as System.Windows.Forms.Design.IUIService;
				if(srv != null)
				{
					srv.ShowDialog(dialog);

				}
				else
				{
					dialog.ShowDialog();
				}
			}
			finally
			{
				if(dialog != null)
					dialog.Dispose();
			
				dialog= null;
			}
		}


		#region IDesignerActionList support
		/// <summary>
		/// Returns the ActionLists collection for the WebTree
		/// </summary>
		public override System.ComponentModel.Design.DesignerActionListCollection ActionLists
		{
			get
			{
				// The collection is built once and cached, so the base lists and the tree list are
				// not appended again on each request.
				if (_ActionLists == null)
				{
					_ActionLists = new System.ComponentModel.Design.DesignerActionListCollection();

					// Base action lists go first so their items come before the tree's own
					// commands.
					_ActionLists.AddRange(base.ActionLists);

					_ActionLists.Add(new WebTreeDesignerActionList(
						this.Component,
						new System.EventHandler(this.OnEditNodeStructure),
						new System.EventHandler(this.OnEditNodeBindings)
						));
				}

				return _ActionLists;
			}
		}

		#endregion

		/// <summary>Handles the QuickDesign button click and shows the tree designer dialog</summary>
		/// <param name="o">Sender object.</param> 
		/// <param name="e">Event arguments.</param> 
		protected override void OnQuickDesignClick(object o, EventArgs e)
		{
			ShowQuickDesigner(null);
		}

		/// <summary>Handles the QuickDesigner link click and shows the node bindings designer dialog</summary>
		/// <param name="o">Sender object.</param> 
		/// <param name="e">Event arguments.</param> 
		protected void OnEditNodeBindings(object o, EventArgs e)
		{
			ShowQuickDesigner("Node Bindings");
		}

		/// <summary>Handles the QuickDesigner link click and shows the node structure designer dialog</summary>
		/// <param name="o">Sender object.</param> 
		/// <param name="e">Event arguments.</param> 
		protected void OnEditNodeStructure(object o, EventArgs e)
		{
			ShowQuickDesigner("Node Structure");
		}

		/// <summary>Overrides base class implementation</summary>
		/// <remarks>calls base class method</remarks>
		/// <param name="sender">event sender.</param> 
		/// <param name="e">argument.</param> 
		public override void OnComponentChanged(object sender, System.ComponentModel.Design.ComponentChangedEventArgs e)
		{
			base.OnComponentChanged(sender, e);
		}

		/// <summary>Refreshes the design time HTML</summary>
		private void LoadStyleTemplate(string stylesFilename, bool bOverride)
		{

			this.UpdateDesignTimeHtml();

		}

		/// <summary>Returns the installation directory of UltraWebGrid</summary>
		/// <returns>installation directory string</returns>
		public string GetInstallRoot()
		{
			// Reads the default value of this key under HKEY_CLASSES_ROOT. When the key is missing
			// it is created and opened again, and null is returned if it still cannot be opened.
			Microsoft.Win32.RegistryKey regInstalls = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"Infragistics.Web.UltraWebGrid\Version1\InstallDir");
			if (regInstalls == null)
			{
				Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(@"Infragistics.Web.UltraWebGrid\Version1\InstallDir");

				regInstalls = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"Infragistics.Web.UltraWebGrid\Version1\InstallDir");

				if (regInstalls == null)
				{
					return null;
				}
			}

			// Returns null when the key has no default value; the cast throws if that value is not
			// a string.
			return (string)regInstalls.GetValue(null);
		}

		/// <summary>Overrides GetDesignTimeHTML and returns the base class HTML</summary>
		/// <returns>design time HTML string</returns>
		public override string GetDesignTimeHtml()
		{
			return base.GetDesignTimeHtml();
		}

		/// <summary>
		/// Binds the preview tree. Real data or the sample source from the base replaces the nodes;
		/// nodes authored in markup are kept when neither a DataSourceID nor a DataSource is set.
		/// </summary>
		protected override void DataBind(System.Web.UI.WebControls.BaseDataBoundControl dataBoundControl)
		{
			Infragistics.WebUI.UltraWebNavigator.UltraWebTree tree = (Infragistics.WebUI.UltraWebNavigator.UltraWebTree)dataBoundControl;
			// Reset before binding because GetSampleDataSource sets it to true during
			// base.DataBind, which is how this method learns the preview is showing sample data.
			this.usingSampleData = false;

			// Rebinding happens when a data source is named or assigned, or when the tree is
			// empty, so an empty tree still shows something.
			if ( (dataBoundControl.DataSourceID != null && dataBoundControl.DataSourceID.Length != 0) ||
				dataBoundControl.DataSource != null ||
				tree.Nodes.Count == 0 )
			{
				// Nodes are cleared first so the base binding does not add to nodes left from a
				// previous preview.
				tree.Nodes.Clear();
	 			base.DataBind(dataBoundControl);
			}

			// Sample data is always fully expanded and skips the empty-binding check below, since
			// the sample source comes from the base.
			if (this.usingSampleData)
			{
				tree.ExpandAll();
				return;
			}
			
			// With an InitialExpandDepth of zero the preview would show only roots, so every level
			// is expanded instead.
			if ( tree.InitialExpandDepth == 0 )
				tree.ExpandAll();

            // A bind that leaves no nodes is flagged so the empty state can be told apart from a
            // tree that was never bound.
            if( tree.Nodes.Count == 0 )
				this.emptyDataBinding = true;
		}


		/// <summary>
		/// Sets the flag read by DataBind; this override runs only while base.DataBind falls back
		/// to sample data.
		/// </summary>
		protected override System.Web.UI.IHierarchicalEnumerable GetSampleDataSource()
		{
			this.usingSampleData = true;
			return base.GetSampleDataSource ();
		}

		private bool usingSampleData;

		private bool emptyDataBinding;

		internal string oldDataSource;
		internal string oldDataMember;

		protected override bool UsePreviewControl
		{
			get { return true;}
		}
	}

	/// <summary>
	/// Smart-tag list that forwards its two commands to handlers supplied by the designer, so the
	/// dialogs open the same way as from the verbs.
	/// </summary>
	public class WebTreeDesignerActionList : System.ComponentModel.Design.DesignerActionList
	{
		public WebTreeDesignerActionList(
			System.ComponentModel.IComponent component,
			System.EventHandler onEditNodeStructure,
			System.EventHandler onEditNodeBindings
			) : base(component)
		{
			this.OnEditNodeStructure				= onEditNodeStructure;
			this.OnEditNodeBindings					= onEditNodeBindings;

		}

		private System.EventHandler _OnEditNodeStructure;
		private System.EventHandler OnEditNodeStructure
		{
			get { return this._OnEditNodeStructure; }
			set { this._OnEditNodeStructure = value; }
		}

		private System.EventHandler _OnEditNodeBindings;
		private System.EventHandler OnEditNodeBindings
		{
			get { return this._OnEditNodeBindings; }
			set { this._OnEditNodeBindings = value; }
		}


		#region Methods - EditNodeStructure, EditNodeBindings

		/// <summary>
		/// Method that fires when the user clicks on the EditNodeStructure link in the PropertyGrid panel
		/// </summary>
		public void EditNodeStructure()
		{
			// A null handler makes the command do nothing.
			if (this.OnEditNodeStructure != null)
				this.OnEditNodeStructure(this, EventArgs.Empty);
		}
	
		/// <summary>
		/// Method that fires when the user clicks on the EditNodeBindings link in the PropertyGrid panel
		/// </summary>
		public void EditNodeBindings()
		{
			if (this.OnEditNodeBindings != null)
				this.OnEditNodeBindings(this, EventArgs.Empty);
		}

		#endregion

		#region DesignerActionList Members


		/// <summary>
		/// The method names given here must match the public EditNodeStructure and EditNodeBindings
		/// methods, because the items are invoked by name.
		/// </summary>
		public override System.ComponentModel.Design.DesignerActionItemCollection GetSortedActionItems()
		{
			System.ComponentModel.Design.DesignerActionItemCollection actionItemCollection = new System.ComponentModel.Design.DesignerActionItemCollection();

			string CategoryName = SR.GetString("WebTreeActionListBase_Actions_CategoryName");
			actionItemCollection.Add(new System.ComponentModel.Design.DesignerActionHeaderItem(CategoryName));

	
			actionItemCollection.Add(new System.ComponentModel.Design.DesignerActionMethodItem(
				this,
				"EditNodeStructure",
				SR.GetString("EditNodeStructure"),
				CategoryName,
				SR.GetString("EditNodeStructure_Description"),
				false)
				);


			actionItemCollection.Add(new System.ComponentModel.Design.DesignerActionMethodItem(
				this,
				"EditNodeBindings",
				SR.GetString("EditNodeBindings"),
				CategoryName,
				SR.GetString("EditNodeBindings_Description"),
				false)
				);

			return actionItemCollection;

		}

		#endregion

	}
}
