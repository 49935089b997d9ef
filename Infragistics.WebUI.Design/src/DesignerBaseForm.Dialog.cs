using System;
using System.Text;
using System.IO;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ServiceProcess;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.Design;

using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

using Infragistics.Shared;
using Infragistics.WebUI.Shared;

using Infragistics.WebUI.Util.Serialization;

namespace Infragistics.WebUI.Design
{
	#region Documentation for DesignerBaseForm

	/// <summary>
	/// <p class="body">
	/// <b>Base class</b> for creating design-time dialogs.<br/>
	/// </p>
	///	<p class="body">    
	/// This class contains both the main UI and a number of variables that are 
	/// needed in designer process.<br/>
	/// </p>
	/// <p class="note">
	/// This class is <b>abstract</b>, therefore it cannot be instantiated. 
	/// You should only use it as a base class to derive from.<br/>
	/// To use this class, create a UserControl or Form that 
	/// inherits from this 
	/// class and provide your client-specific 
	/// logic.<br/>
	/// </p>	
	/// <p class="body">    
	/// Important points to keep in mind in describing this control are:<br/>
	///	1.	This class defines	getter and setter for some of the variables that dehet used in the designer process.<br/>
	///	2.	The TreeView is used to present the major tabs on the left of the designer form<br/>
	///	3.	The designerTabSettings is the tab control where various properties of the design time dialog are shown   ( such as basic settings, appearance and behavior settings etc.) <br/>
	///	4.	The designer properties form should contain a UI which shows all the class wide settings and specific properties related to the client class<br/>
	///	</p>	
	/// <p class="body">    
	///	So to begin with:<br/>
	///</p>
	///<p class="body">    
	///	1.	Create a class (say DBFDesignerForm) that derives from DesignerBaseForm<br/>
	///	2.	Override the SetTabPageFromTreeCollection to add tab pages to the basic settings tabs<br/>
	///	3.	Also in the SetTabPageFromTreeCollection, add a section to include the class, Control Properties node, so that when selected from tree view,<br/>
	/// 	it loads a tab page consisting of a property page (available as an already created control).<br/>
	///	</p>
	///	<p class="body">    
	///	<b>Listing1: Sample Designer form for UltraWebGrid</b><br/>
	///	<samp>
	///	using System;<br/>
	///	using System.Text;<br/>
	///	using System.Collections.Generic;<br/>
	///	using System.Drawing;<br/>
	///	using System.Web;<br/>
	///	using System.Windows.Forms;<br/>
	///	using System.Web.UI;<br/>
	///	using System.Web.UI.Design;<br/>
	///	using System.Web.UI.WebControls;<br/>
	///	using System.ComponentModel;<br/>
	///	using Infragistics.WebUI.WebDataInput;<br/>
	///	using Infragistics.WebUI.UltraWebGrid;<br/>
	///	using Infragistics.WebUI.Util.Serialization;<br/>
	///	using Infragistics.Win.UltraWinTree;<br/>
	///	using Infragistics.Win.UltraWinTabControl;<br/>
	///	using Infragistics.WebUI.Shared;<br/>
	///	namespace Infragistics.WebUI.Design<br/>
	///	{<br/>
	///	public partial class DBDesignerForm : DesignerBaseForm<br/>
	///	{<br/>
	///	/// <summary><br/>
	///	/// Variables declared for this class<br/>
	///		/// </summary><br/>
	///	UltraWebGrid.UltraWebGrid dbHash_;<br/>
	///	public DBDesignerForm()<br/>
	///	{<br/>
	///	InitializeComponent();<br/>
	///	// Default title caption<br/>
	///	TitleCaption = &quot;Style Designer&quot;;<br/>
	///	}<br/>
	///	/// <summary><br/>
	///	///<br/>
	///	/// Override method to provide the class that is being designer and the designer<br/>
	///	/// </summary><br/>
	///	///<param name="controlBeingDesigned"></param><br/>
	///	///<param name="controlDesigner"></param><br/>
	///	protected override void SetTabPageFromTreeNode(UltraTreeNode node)<br/>
	///	{<br/>
	///	base.SetTabPageFromTreeNode(node);<br/>
	///	}<br/>
	///	}<br/>
	///	}<br/>
	///	</samp>	
	///	</p>	
	///	<p class="body">    
	/// <b>The class declaration for this form</b> will be somewhat like this<br/>
	/// <samp>
	///	public class CustomDesignerForm : DesignerBaseForm<br/>{<br/>
	/// }<br/>
	/// </samp>
	///	</p>
	///	<p class="body">    
	/// <b>Constructors</b> for this class:<br/>
	/// Following are the list of constructors provided for this class:<br/>
	/// <ul class="terse">
	/// <li>
	/// A Constructor taking a Control object<br/>
	/// <samp>
	/// public CustomDesignerForm( Control controlBeingDesigned) : base (controlBeingDesigned)<br/>
	/// {<br/>
	/// }<br/>
	/// </samp>
	///</li>
	///</ul>
	///	<p class="body">    
	/// </p>
	///	</p>
	///</p>
	/// </summary>
	#endregion Documentation for DesignerBaseForm
	public partial class DesignerBaseForm : System.Windows.Forms.Form
	{
		#region Methods

			
		private void DesignerBaseForm_Load(object sender, System.EventArgs e)
		{
			// The virtual property is cached once so that derived overrides are read a single
			// time, before the tree exists.
			this.isInitialSetup = this.IsInitialSetup;
			// set the path for the presets folder, since it is a read-only property
			this.lblPresetsFolder.Text = this.openFileDialog1.FileName = this.PresetDirectory;

			// PopulateTree must run first; the node fields it creates are null until then, hence
			// the null checks below.
			this.PopulateTree();

			if ( this.isInitialSetup && this.nodeBasicSettings != null )
			{
				this.nodeBasicSettings.Selected = true;
				this.nodeBasicSettings.Expanded = true;
			}
			else if ( this.nodeControl != null )
			{
				this.nodeControl.Selected = true;
			}

			// disable the help textbox in the objects tab page
			//
			this.propertyGrid1.CommandsVisibleIfAvailable = false;
			this.propertyGrid1.HelpVisible = true;

			// expand all the top level nodes of the tree
			foreach(UltraTreeNode node in treeView1.Nodes)
			{
				node.Expanded = true;
			}

			// Done last, because selecting a node above can open pages whose handlers may mark the
			// dialog dirty.
			this.cmdApply.Enabled = false;



		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			this.Close();
		} // cmdOK_Click


		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			// Cancel reverts only when dirty. The revert happens here, so the later Closing
			// handler finds IsDirty false only if the revert succeeded.
			if ( this.IsDirty )
			{
				// if the dialog is dirty, revert all changes made in the design time dialog window
				//
				this.CancelDesignerTransaction( false );

				// notify the designer host that the properties of the control have changed
				//
				IComponentChangeService changeService = this.ServiceProvider.GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;
				if ( changeService != null )
				{
					// OnComponentChanging and OnComponentChanged are raised as a pair with null
					// member and values. This signals that the whole component changed, so the
					// host refreshes it.
					changeService.OnComponentChanging( this.controlBeingDesigned, null );
					changeService.OnComponentChanged( this.controlBeingDesigned, null, null, null );
				}
			}

			this.Close();
		} // cmdCancel_Click


		private void DesignerBaseForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// A clean dialog closes with no prompt and no transaction work.
			if( !this.IsDirty )
				return;

			// Use the localized resource strings.
			// 
			DialogResult saveAnswer = MessageBox.Show( this, 
				String.Format(SR.GetString("DesignerDialog_SavePromptQuestion"), this.displayName ), 
				SR.GetString("DesignerDialog_SavePromptTitle"), 
				MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question );
			if ( DialogResult.Yes == saveAnswer )
			{
				this.CommitDesignerTransaction( false );
			}
			// Allow the user to cancel the dialog close when the user answers with
			// cancel to the save prompt.
			// 
			else if ( DialogResult.Cancel == saveAnswer )
			{
				// Cancelling the close keeps the pending changes and leaves the dialog open.
				e.Cancel = true;
			}
			else
			{
				// No discards the changes by reloading the saved layout.
				this.CancelDesignerTransaction( false );
			}
		} // DesignerBaseForm_Closing



		private void treeView1_BeforeSelect(object sender, Infragistics.Win.UltraWinTree.BeforeSelectEventArgs e)
		{
	
			// Both sides may be null: at first selection there is no old node, and a clear has no
			// new one.
			UltraTreeNode oldSelected = this.treeView1.SelectedNodes.Count > 0 ? this.treeView1.SelectedNodes[0] : null;
			UltraTreeNode newOneSelected = e.NewSelections.Count > 0 ? e.NewSelections[0] : null;
			TreeNodeSelectionChanging( oldSelected, newOneSelected );
		
		} // treeView1_BeforeSelect

		
		private void treeView1_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
		{
			UltraTreeNode node = null; 
			if( e.NewSelections.Count > 0 )
				node = e.NewSelections[0];

			// An empty new selection leaves the current page and title unchanged.
			if( null == node )
				return;

			this.SetTabPageFromTreeNode( node );
			this.lblContentTitle.Text = node.Text;
		} // treeView1_AfterSelect
		

		private void treeView1_AfterExpand(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
		{
		}

		private void opUseRowLayout_CheckedChanged(object sender, EventArgs e)
		{
		}

		#endregion // Methods

		private void HelpButton_Clicked(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("ms-help://Infragistics.Win.UltraWinGrid.v22/Infragistics.Win.UltraWinGrid.v22/titlepage.htm");
		}

		#region Members
		/// <summary>
		/// The control-designer pair for the control being designed
		/// </summary>
		/// <remarks>
		/// There are some scenarios in which the designer for the control is simply not passed in, 
		/// as in, the designer parameter for the control is passed as null. Hence this member 
		/// will be null. 
		/// </remarks>
		protected ControlDesigner ControlDesigner
		{
			get
			{
				return this.controlDesigner;
			}
		} // ControlDesigner

		/// <summary>
		/// A preview pane that lets the user see the feature to which a preset corresponds 
		/// </summary>
		private IGWebBrowser PresetPreviewPane
		{
			get
			{
				this.EnsurePresetPreviewPaneVisible();

				return this.presetPreviewPane;
			}
		} 

		/// <summary>
		/// The main tree view of the design time dialog
		/// </summary>
		protected UltraTree TreeView
		{
			get
			{
				return this.treeView1;
			}
		} // TreeView

		#endregion // Members

		#region Properties

		#region IsInitialSetup

		/// <summary>
		/// Determines whether the dialog opens on the basic settings node instead of the control settings node.
		/// </summary>
		protected virtual bool IsInitialSetup
		{
			get
			{
				return false;
			}
		} // IsInitialSetup

		#endregion // IsInitialSetup

		#region TitleCaption
		/// <summary>
		/// Gets or set the caption in the area at the top of the dialog
		/// </summary>
		/// 
		protected string TitleCaption
		{
			get
			{
				return this.lblTitle.Text;
			}
			set
			{
				this.lblTitle.Text = value;
			}
		}
		
		/// <summary>
		/// Gets or sets a reference to the UltraTabControl that will be used
		/// to display the contents associated with the currently selected node
		/// in the TreeView.
		/// </summary>
		protected UltraTabControl Content
		{
			get
			{
				return this.tabMain;
			}
		}

		/// <summary>
		/// Gets or sets the title displayed at the upper right corner of the content area
		/// </summary>
		protected string ContentTitle
		{
			get
			{
				return this.lblContentTitle.Text;
			}
			set
			{
				this.lblContentTitle.Text = value;
			}
		}
		#endregion // TiteCaption
		
		#region IsBrowserDocumentAvailble

		/// <summary>
		/// Property that shows whether a valid web browser document is available or not.
		/// </summary>
		/// <remarks>
		/// <p class="body">A valid web browser document is required in order to provide a 
		/// preview of the presets.</p>
		/// </remarks>
		private bool IsBrowserDocumentAvailable
		{
			get
			{
				return this.isBrowserDocumentAvailable;
			}

			set
			{
				this.isBrowserDocumentAvailable = value;
			}

		} // IsBrowserDocumentAvailable

		#endregion // IsBrowserDocumentAvailable

		#region IsDesignerTransanctionActive

		/// <summary>
		/// Property that determines if a designer transaction is active
		/// </summary>
		private bool IsDesignerTransactionActive
		{
			get
			{
				// Nothing shown assigns designerTransaction; undo state is kept in oldLayout.
				return null != this.designerTransaction;
			}

		} // IsDesignerTransactionActive

		#endregion // IsDesignerTransanctionActive

		#region IsDirty

		/// <summary>
		/// Property that determines if designer this dialog is going to apply any changes to 
		/// the layout of the control
		/// </summary>
		/// <remarks>
		/// <p class="body">This flag is designed especially to detect an accidental close 
		/// operation on the designer dialog. If this flag is true when the dialog is attempting 
		/// to close, the user is prompted to confirm if the pending changes are going to be 
		/// written out to the control being designed.</p>
		/// </remarks>
		protected bool IsDirty
		{
			get
			{
				return this.isDirty;
			}
			set
			{
				// enable/disable the cmdApply button 
				//
				this.cmdApply.Enabled = this.isDirty = value;
			}

		} // IsDirty

		internal void MakeDirty()
		{
			this.IsDirty = true;
		}
		#endregion // IsDirty

		#region ServiceProvider
		/// <summary>
		/// Gets a reference to the service provider of the control being designer
		/// </summary>
		private System.IServiceProvider ServiceProvider
		{
			get
			{
				// Returns null when the control is unsited. Callers that call GetService directly
				// on the result then throw.
				if( null != this.controlBeingDesigned &&
					null != this.controlBeingDesigned.Site )
					return this.controlBeingDesigned.Site;

				return null;
			}

		} // ServiceProvider

		#endregion // ServiceProvider

		#endregion // Properties

		#region DesignerTransaction

		#region CreateDesignerTransaction

		/// <summary>
		/// Method used to capture and save the state of the system before any changes 
		/// are made using this wizard.
		/// </summary>
		/// <remarks>
		/// <p class="body">This logic will enable undo operations on the changes made using 
		/// this feature.</p>
		/// </remarks>
		protected virtual void CreateDesignerTransaction()
		{
			StringBuilder sb = new StringBuilder();
			// The whole control is saved as XML. CancelDesignerTransaction restores from this
			// text, so it must run before any edit that should be undoable.
			Serializer.SaveAsXml( this.controlBeingDesigned, new StringWriter( sb ) );
			this.oldLayout = sb.ToString();
		} // CreateDesignerTransaction


		#endregion // CreateDesignerTransaction

		#region CommitDesignerTransaction

		/// <summary>
		/// Method used to make the changes being made to the control from the wizard settings permanent
		/// </summary>
		/// <param name="createNewTransaction"></param>
		protected virtual void CommitDesignerTransaction( bool createNewTransaction )
		{
			// notify the designer host that the properties of the control have changed
			//
			IComponentChangeService changeService = this.ServiceProvider.GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;
			if ( changeService != null )
			{
				changeService.OnComponentChanging( this.controlBeingDesigned, null );
				changeService.OnComponentChanged( this.controlBeingDesigned, null, null, null );
			}

			// After a commit there is no layout to revert to until a new transaction is created.
			this.oldLayout = string.Empty;

			this.IsDirty = false;

			if ( createNewTransaction )
				this.CreateDesignerTransaction();

		} // CommitDesignerTransaction

		#endregion // CommitDesignerTransaction

		#region CancelDesignerTransaction

		/// <summary>
		/// Method used to abort the current transaction and undo changes made to the 
		/// control before the wizard was closed.
		/// </summary>
		/// <param name="createNewTransaction"></param>
		protected virtual void CancelDesignerTransaction( bool createNewTransaction )
		{
			if ( null == this.controlBeingDesigned )
				return;

			if ( !this.IsDirty )
				return;

			// With no saved layout a cancel reverts nothing, and IsDirty stays true.
			if ( null != this.oldLayout && 0 < this.oldLayout.Length )
			{
				// Reloading the layout replaces the control's serialized state with the one taken
				// at CreateDesignerTransaction.
				Serializer.LoadFromXml( this.controlBeingDesigned, this.oldLayout, true );

				// unmark the dirty flag
				//
				this.IsDirty = false;
			}

			if ( createNewTransaction )
				this.CreateDesignerTransaction();

		} // CancelDesignerTransaction

		#endregion // CancelDesignerTransaction

		#endregion // DesignerTransaction

		#region Tree View

		#region PopulateTree

		protected virtual void PopulateTree()
		{
			this.treeView1.Override.SelectedNodeAppearance.BackColor = Infragistics.Win.Office2003Colors.OutlookNavPaneCurrentGroupHeaderGradientLight;
			this.treeView1.Override.SelectedNodeAppearance.BackColor2 = Infragistics.Win.Office2003Colors.OutlookNavPaneCurrentGroupHeaderGradientDark;
			this.treeView1.Override.SelectedNodeAppearance.ForeColor = Infragistics.Win.Office2003Colors.OutlookNavPaneCurrentGroupHeaderForecolor;
			this.treeView1.Override.SelectedNodeAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.treeView1.Override.SelectedNodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;

			//BasicSettings
            this.nodeBasicSettings = new UltraTreeNode("Basic Settings", SR.GetString("BasicSettings"));
			this.nodeBasicSettings.Override.NodeAppearance.Image = 3;
			this.nodeBasicSettings.Override.SelectedNodeAppearance.Image = 3;
			this.nodeBasicSettings.Override.NodeSpacingBefore = 8;
			this.nodeBasicSettings.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
			this.nodeBasicSettings.Tag = new NodeInfo(NodeType.BasicSettings, null);
			this.treeView1.Nodes.Add( this.nodeBasicSettings );

			//Presets
            this.nodePresets = new UltraTreeNode("Presets", SR.GetString("Presets"));
			this.nodePresets.Override.NodeAppearance.Image = 3;
			this.nodePresets.Override.SelectedNodeAppearance.Image = 3;
			this.nodePresets.Override.NodeSpacingBefore = 8;
			this.nodePresets.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
			this.nodePresets.Tag = new NodeInfo(NodeType.Presets, null);
			this.nodeBasicSettings.Nodes.Add( this.nodePresets );

			this.nodeManagePresets = new UltraTreeNode("Manage Presets", SR.GetString("ManagePresets"));
			this.nodeManagePresets.Override.NodeAppearance.Image = 3;
			this.nodeManagePresets.Override.SelectedNodeAppearance.Image = 3;
			this.nodeManagePresets.Tag = new NodeInfo(NodeType.ManagePresets, null);
			this.nodePresets.Nodes.Add( this.nodeManagePresets );

			//Set the tabpages from the class
			this.nodeControl = new UltraTreeNode("Control Settings", SR.GetString("ControlSettings"));
			this.nodeControl.Override.NodeAppearance.Image = 0;
			this.nodeControl.Override.SelectedNodeAppearance.Image = 0;
			this.nodeControl.Override.NodeSpacingBefore = 3;
			// The second assignment replaces the first, so the spacing is 8.
			this.nodeControl.Override.NodeSpacingBefore = 8;
			this.nodeControl.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
			// Only this node carries the designed control; the other nodes pass null.
			this.nodeControl.Tag = new NodeInfo(NodeType.AllObjects, controlBeingDesigned);
			treeView1.Nodes.Add( this.nodeControl );

		} // PopulateTree

		#endregion // PopulateTree

		#region SetTabPageFromTreeNode
		
		protected virtual void SetTabPageFromTreeNode( UltraTreeNode node )
		{
			if ( null != node )
			{
				NodeInfo nodeInfo = node.Tag as NodeInfo;
				if ( nodeInfo != null )
				{
					switch ( nodeInfo.NodeType )
					{
						case NodeType.BasicSettings:
							this.tabMain.Tabs[TABPAGE_BASICSETTINGS].Selected = true;
							break;
						case NodeType.ManagePresets:
							this.tabMain.Tabs[TABPAGE_MANAGEPRESETS].Selected = true;
							// The pane is created before navigation so that the DocumentComplete
							// handler is attached before the page loads.
							EnsurePresetPreviewPaneVisible();
							ShowPresetPreview();															
							// The -1 argument is passed as-is; its meaning is defined by
							// LoadPresetsCombo.
							LoadPresetsCombo(-1);
							break;
						case NodeType.Presets:
							this.tabMain.Tabs[TABPAGE_PRESETS].Selected = true;
							break;
						case NodeType.AllObjects:
							// The properties page is built lazily the first time and reused
							// afterwards. The event hookups therefore happen exactly once.
							if ( null == this.ultraObjectPropertiesPage )
							{
								this.ultraObjectPropertiesPage = new UltraObjectPropertiesPage( this.controlBeingDesigned );

								//Hook the PropertyGrid on the AllObjects TabPage so that newly selected styles get a site
								foreach (System.Windows.Forms.Control c in this.ultraObjectPropertiesPage.Controls)
								{
									UltraPropPagePropertyGrid grid = c as UltraPropPagePropertyGrid;
									if (grid != null)
									{
										controlSettingsPropertyGrid = grid;
										controlSettingsPropertyGrid.SelectedObjectsChanged += new EventHandler(controlSettingsPropertyGrid_SelectedObjectsChanged);
									}
								}
								this.ultraObjectPropertiesPage.PropertyGridHelpVisible = true;
								this.ultraObjectPropertiesPage.StateDirtied += new System.EventHandler( this.OnObjectGridPropertyChanged );
								this.tabMain.Tabs[TABPAGE_ALLOBJECTS].TabPage.Controls.Add( this.ultraObjectPropertiesPage );
								this.ultraObjectPropertiesPage.Dock = DockStyle.Fill;
							}
							this.tabMain.Tabs[TABPAGE_ALLOBJECTS].Selected = true;
							break;

						default:
							break;
					}
					
				}
			}
		} // SetTabPageFromTreeNode


		private void controlSettingsPropertyGrid_SelectedObjectsChanged(object sender, EventArgs e)
		{
			//If the selected object implements ISite, give it a SiteSurrogate
			Infragistics.WebUI.Shared.Style style = controlSettingsPropertyGrid.SelectedObject as Infragistics.WebUI.Shared.Style;
			// Only unsited Style objects get the shared surrogate. Objects that already have a
			// site keep it.
			if(style != null && style.Site == null)
			{
				style.Site = SiteSurrogate.Instance;
			}
		}

		#endregion // SetTabPageFromTreeNode

		#region OnObjectGridPropertyChanged

		/// <summary>
		/// Property changed event on the Preset grid that we need to monitor because the control 
		/// being designed may have changed. This lets us track whether the site operations are 
		/// needed or not. 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <returns></returns>
		private void OnObjectGridPropertyChanged(object sender, System.EventArgs e)
		{
			this.IsDirty = true;
		} // OnObjectGridPropertyChanged

		#endregion // OnObjectGridPropertyChanged

		#region TreeNodeSelectionChanging

		private void TreeNodeSelectionChanging(UltraTreeNode oldNode, UltraTreeNode newNode)
		{
		} // TreeNodeSelectionChanging

		#endregion // TreeNodeSelectionChanging

		#endregion // Tree View

		#region Child Forms

		#region ManagePresets

		#region SetUpPreviewPane

		private void pnlPropertyGrid_Paint(object sender, PaintEventArgs e)
		{
		}

		private void tabMain_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
		{
		}

		#endregion // SetUpPreviewPane

		#region OnPreviewPaneNavigateError

		/// <summary>
		/// Fires when there is a web browser navigation error.
		/// </summary>
		/// <param name="sender">associated with the event</param>
		/// <param name="e">event data described with NavigateErrorEventArgs</param>
		/// <remarks>
		/// <p class="body">In this event you should try to determins whether you were 
		/// trying to browse to a location on the web using http or to a file 
		/// location on your hard disk.</p>
		/// </remarks>
		private void OnPreviewPaneNavigateError( object sender, NavigateErrorEventArgs e )
		{
			//	something failed while trying to navigate to DocumentUrl location. This might be 
			//	because the file does not exist, or because there is no internet connection.
			//
			//	no preview will be available for this Preset
		} // OnPreviewPaneNavigateError

		#endregion // OnPreviewPaneNavigateError

		#region OnPreviewPaneDocumentComplete

		/// <summary>
		/// Fires when web browser has completed loading the document.
		/// </summary>
		/// <param name="sender">associated with the event</param>
		/// <param name="e">described with System.EventArgs</param>
		/// <remarks>
		/// <p class="body">In this event the settings from the preset are applied to the 
		/// control and are shown in the preview.</p>
		/// </remarks>
		private void OnPreviewPaneDocumentComplete( object sender, System.EventArgs e )
		{
			//When the document is finished loading, actually insert our html into the BODY
			//so that it overwrites any code written by IGBrowser. IGBrowser inserts a style
			//sheet in the HEAD for all browsers except IE5.
			SetPreviewPaneInnerHTML();
		} // OnPreviewPaneDocumentComplete

		#endregion // OnPreviewPaneDocumentComplete

		#region EnsurePresetPreviewPaneVisible

		private void EnsurePresetPreviewPaneVisible()
		{
			if (presetPreviewPane != null)
				return;

			presetPreviewPane = new IGWebBrowser();

			// The pane is added to the tab page before its properties are set. Dock Fill overrides
			// the Location and Size set below.
			this.tabPageManagePresets.Controls.Add(this.presetPreviewPane);
			
			
			// ContainingControl is set after the pane is parented, while the form is still alive.
			presetPreviewPane.ContainingControl = this;
			presetPreviewPane.Dock = DockStyle.Fill;
			presetPreviewPane.BringToFront();
			presetPreviewPane.Enabled = true;
			presetPreviewPane.Location = new System.Drawing.Point(248, 24);
			
			presetPreviewPane.Size = new System.Drawing.Size(314, 382);
			presetPreviewPane.TabIndex = 50;
			// These handlers are attached once, because the early return above prevents a second
			// pane.
			presetPreviewPane.DocumentCompleteEvent += new DocumentCompleteEventHandler( this.OnPreviewPaneDocumentComplete );
			presetPreviewPane.NavigateErrorEvent += new NavigateErrorEventHandler(this.OnPreviewPaneNavigateError);
			presetPreviewPane.Visible = true;
		}
		#endregion // EnsurePresetPreviewPaneVisible


		#region SetPreviewPaneInnerHTML

		/// <summary>
		/// Sets the inner html of the preview pane.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is called after the web browser document has been constructed.
		/// It inserts html inside of the document's body to replace the default text. It also needs to
		/// import the CSS file into the head of the IE document and reference the transmitted Control alter.</p>
		/// </remarks>
		private void SetPreviewPaneInnerHTML()
		{
			//We need to know what the current chosen preset is and apply it to the editor if not
			//too strange of a situation. Otherwise, who cares, we don't need to update.
			StringBuilder sb = new StringBuilder();
		
			//Instance a clone of the control being designed;
			System.Web.UI.Control testControl = CreateClone() as System.Web.UI.Control;
			// Without a host or a creatable type there is no clone, and the preview is left
			// untouched.
			if(testControl == null)
				return;
			
			//Get the preset and apply it, so we can tell what our preview should look like.
			PresetInfo preset = this.GetPreset();
			if(preset != null && preset.FileInfo != null)
			{
				//update the preset title, applied preset title, description label & server control

				this.lblDescription.Text = preset.Description;
					
				Stream stream = null;
				try
				{
					// Only file-system documents rewrite CSS to the local install folder. An empty
					// install directory falls back to the raw preset file.
					if(IsFileSystem(this.Control))
					{
						string IGInstallationFolder = GetInstallDirectoryFromRegistry();
						if(IGInstallationFolder.Length > 0)
						{
							IGInstallationFolder += "Asp.Net\\Styles\\";

							if(preset.CssImageDirectory.Length > 0)
							{
								/* get css image directory */
								string otherVersionCss = preset.CssLink;
								// Splits the preset CSS link into file name and parent folder
								// name. For "a/b/v1/x.css" this gives cssFileName "x.css" and
								// version "v1". A link with no slash yields index 0 and the whole
								// string as the file name.
								int indexFileName = otherVersionCss.LastIndexOf("/") + 1;
								string cssFileName = otherVersionCss.Substring( indexFileName,otherVersionCss.Length- indexFileName);
								
								/*check for dirs to find version */
								string fileName = otherVersionCss.Replace("/"+cssFileName,"");
								int otherVersionIndex= fileName.LastIndexOf("/") +1;

								/* other version name */
								string version = fileName.Substring(otherVersionIndex,fileName.Length-otherVersionIndex);
								/*Get the preset Image directory location */
								string cssDirName = preset.CssImageDirectory;

								/*Strip off the images directory to get the relative path */
								string imgPath = cssDirName.Replace(otherVersionCss.Replace(cssFileName,""),"");

								string versionCSSImageDir = IGInstallationFolder + version+"\\"+imgPath;
								using(System.IO.FileStream fs = preset.FileInfo.OpenRead())
								{
									using(System.IO.StreamReader sr = new System.IO.StreamReader(fs))
									{
									
										//Read version-specific CSS file
										string cssFile= sr.ReadToEnd(); 
					
										//Replace images path with version-specific path
										cssFile = cssFile.Replace(cssDirName, versionCSSImageDir); 
					
										//Create new css stream to save css temporarily
										MemoryStream ms= new MemoryStream(); 

										//Write CSS temporarily to the memory stream
											
										StreamWriter sw = new StreamWriter(ms); 
										sw.Write(cssFile); 
										sw.Flush(); 

										//Reset stream's pointer
										ms.Position =0; 
										// The memory stream outlives both using blocks and is
										// closed in the finally below, together with the other
										// stream kinds.
										stream= ms; 
									}
								}
							
							}
							else
							{
								stream =preset.FileInfo.OpenRead();
							}
						}
						else
						{
							stream =preset.FileInfo.OpenRead();
						}
					}
					else
					{
						stream = preset.FileInfo.OpenRead();
					}
					if (stream != null)
					{
						// The preset is applied to the clone, never to the control being designed.
						// Any failure here is swallowed, so a bad preset only leaves the preview
						// unstyled.
						Serializer.LoadPreset(testControl as ISupportPresetSerialization, stream, this.chResetPresetProps.Checked );
					}
				}
				catch(System.Exception)
				{
					//background info that's not important... in our action type scenario this is okay to not impact user since it's 
					//only being loaded to show a preview of the existing state of the control.
				}				
				finally
				{
					if (stream != null)
					{
						stream.Close();
					}
				}
			}

			//Get the rendered output from the control
			
			sb = new StringBuilder();
			HtmlTextWriter htmlWriter =new HtmlTextWriter( new StringWriter(sb) );
			
			System.Web.UI.Page tempPage = new Page();
			
			// The temporary page is added to the designer container before the clone is placed
			// under its form. It is removed again after rendering, so every exit path between here
			// and the removals leaves the page in the container.
			controlBeingDesigned.Site.Container.Add( tempPage );

			tempPage.Controls.Add(new System.Web.UI.HtmlControls.HtmlForm());
			tempPage.Controls[0].Controls.Add(testControl);
			
			string renderedHtml = string.Empty;
			// Only do this if the designer for the control implements the IProvideDesignTimeHtml
			// interface
			// 
			if ( testControl is IProvideDesignTimeHtml )
			{
				renderedHtml = ( (IProvideDesignTimeHtml) testControl).GetDesignTimeHtml();
			}
			else
			{
				ControlDesigner designer = TypeDescriptor.CreateDesigner( 
					testControl, typeof( IDesigner ) ) as ControlDesigner;

				//If we were lucky enough to get our hands on a IDESIGNER, use it to render it
				if(designer!=null)
				{
					designer.Initialize( testControl );					
					renderedHtml = designer.GetDesignTimeHtml();
				}
				else
				{
					//Punt! If we don't have a designer to render this control, try the standard render stuff.
					//If that doesn't work, you're really hosed since you have no guarantee that the parent control is valid for world renders.
					try		
					{
                        // This fallback only runs when neither the control nor a created designer
                        // can supply design-time HTML. An HttpException leaves renderedHtml empty,
                        // so the preview body is cleared instead of showing partial output.
                        testControl.RenderControl(htmlWriter);
						renderedHtml = sb.ToString();
					}
					catch(System.Web.HttpException)
					{
					}
				}
			}
				

			//	Remove IG Control
			//
			controlBeingDesigned.Site.Container.Remove(tempPage);
			// The clone is removed only after its designer has produced HTML. An ArgumentException
			// from a container that does not hold the clone is ignored, so the preview still gets
			// its document update.
			try  //moved the remove code till after the designer was used on the control and also surrounded code in a try/catch
			{
				controlBeingDesigned.Site.Container.Remove(testControl);

			}
			catch(ArgumentException)
			{

			}
			//We should only set legal things, that means we need to make sure that the document object still
			//exists and that a style and body element does too.
			object browserDocument = this.PresetPreviewPane.GetDocument();
			
			//Stop the IE complaints by setting the body in one step and the head in another
			System.Reflection.Assembly mshtml = System.Reflection.Assembly.LoadWithPartialName( "Microsoft.mshtml" );
			Type htmlDoc = mshtml.GetType( "mshtml.IHTMLDocument2" );
			// The MSHTML interop is reached by reflection, so no compile-time reference is needed.
			// If the type or the document is missing, the preview is skipped.
			if ( htmlDoc != null && browserDocument != null )
			{
				//Bind up our parameters
				System.Reflection.BindingFlags flags =	System.Reflection.BindingFlags.Instance |
					System.Reflection.BindingFlags.Public |
					System.Reflection.BindingFlags.InvokeMethod;
				
				//IE5 does not support the window.onerror event. if any syntax error occurs in the java script then it results in
				//the java script runtime dialog box appearing. the user can then suppress the further java script error messages.
				//The ignoreErrors function is attached to window.onerror so that script errors in the preview are not reported
				string script = string.Empty;
				// The onerror handler returns true, so script errors in the rendered preview are
				// suppressed instead of shown.
				script =@"function ignoreErrors(){return true;}window.onerror=ignoreErrors;";

				Type scriptElement = mshtml.GetType( "mshtml.DispHTMLScriptElement" );
				Type headElement = mshtml.GetType( "mshtml.DispHTMLHeadElement" );
				Type collectionElement = mshtml.GetType( "mshtml.IHTMLElementCollection" );

				//Create a new script element, and insert it into head
				object oScript = htmlDoc.InvokeMember( "createElement", flags, null, browserDocument, new object[] {"SCRIPT"} );
				// The script is built and typed before the head is looked up. If the document has
				// no HEAD, the method returns below and the script element is simply discarded.
				scriptElement.GetProperty( "type" ).SetValue( oScript, "text/javascript", System.Reflection.BindingFlags.SetProperty, null, new object[] {}, System.Globalization.CultureInfo.InvariantCulture );
				scriptElement.GetProperty( "text" ).SetValue( oScript, script, System.Reflection.BindingFlags.SetProperty, null, new object[] {}, System.Globalization.CultureInfo.InvariantCulture );
				
				//Find the head
				object oHeadList = htmlDoc.InvokeMember( "getElementsByTagName", flags, null, browserDocument, new object[] {"HEAD"});

				//Without a head there is nothing more to do
				if ( oHeadList == null )
					return;

				// The head collection is indexed with two arguments because the MSHTML item method
				// takes a name and an index; both are 0 here, so the first HEAD element is used.
				object oHead = collectionElement.InvokeMember("item", flags, null, oHeadList,new object[] { 0,0} );
				headElement.InvokeMember( "appendChild", flags, null, oHead, new object[] {oScript} );

				if ( preset != null
					&& preset.CssLink.Length > 0)
				{						
					//Create a new CSS link and insert it with the others CSS
					object oLink = htmlDoc.InvokeMember("createElement", flags, null, browserDocument, new object[] {"LINK"});
					Type linkElement = mshtml.GetType( "mshtml.DispHTMLLinkElement" );
					linkElement.GetProperty( "type" ).SetValue( oLink, "text/css", System.Reflection.BindingFlags.SetProperty, null, new object[] {}, System.Globalization.CultureInfo.InvariantCulture );
					linkElement.GetProperty( "rel" ).SetValue( oLink, "Stylesheet", System.Reflection.BindingFlags.SetProperty, null,new object[] {}, System.Globalization.CultureInfo.InvariantCulture);

					//VersionedCssLink
					if( IsFileSystem(this.Control)) 
					{
						string IGInstallationFolder = GetInstallDirectoryFromRegistry();
						// Unlike the earlier branch, there is no empty check here. An empty
						// install directory yields a relative "Asp.Net\Styles\" path.
						IGInstallationFolder+= "Asp.Net\\Styles\\";
						
						/* get css image directory */
						string otherVersionCss = preset.CssLink;									
						int indexFileName = otherVersionCss.LastIndexOf("/") + 1;
						string cssFileName = otherVersionCss.Substring( indexFileName,otherVersionCss.Length- indexFileName);
							
						/*check for dirs to find version */
						string fileName =otherVersionCss.Replace("/"+cssFileName,"");
						int otherVersionIndex= fileName.LastIndexOf("/") +1;  

						/* other version name */
						string version = fileName.Substring(otherVersionIndex,fileName.Length-otherVersionIndex);

						string versionedCssLink = IGInstallationFolder+version+"\\"+cssFileName;				
						linkElement.GetProperty( "href" ).SetValue( oLink, versionedCssLink, System.Reflection.BindingFlags.SetProperty, null,new object[] {}, System.Globalization.CultureInfo.InvariantCulture);

					}
					else
					{
						linkElement.GetProperty( "href" ).SetValue( oLink, preset.CssLink, System.Reflection.BindingFlags.SetProperty, null,new object[] {}, System.Globalization.CultureInfo.InvariantCulture);
					}
					headElement.InvokeMember( "appendChild", flags, null, oHead, new object[] {oLink} );
				}

				//Just do a body after that and we should be set
				//
				System.Reflection.PropertyInfo bodyInfo = htmlDoc.GetProperty( "body" );
				if ( bodyInfo != null )
				{
					object body = bodyInfo.GetValue( browserDocument, new object[] {} );
					if ( body != null )
					{
						//Set the innerHTML to the rendered contents of the control
						Type bodyElement = mshtml.GetType( "mshtml.IHTMLElement" );
						
						// innerHTML is set only after the script and link are appended. The
						// control markup replaces the body, while head additions remain.
						bodyInfo = bodyElement.GetProperty( "innerHTML" );
						if ( bodyInfo != null )
						{
							bodyInfo.SetValue( body, renderedHtml, System.Reflection.BindingFlags.SetProperty, null, new object[] {}, System.Globalization.CultureInfo.InvariantCulture );
						}

					}
				}
			}
		} // SetPreviewPaneInnerHTML

		#endregion // SetPreviewPaneInnerHTML

		#region Control

		/// <summary>
		/// Read-only property that returns a reference to the control that is being 
		/// designed at design-time.
		/// </summary>
		/// <value>
		/// A reference to the control whose state this design-time wizard has 
		/// intervened for.
		/// </value>
		/// <remarks>
		/// <p class="body">Since the control being designed would be passed to this class in 
		/// form of a reference to <b>ControlDesigner</b> class instead of 
		/// <b>UltraGridDesigner</b> class directly, the need for this field arises.
		///</p>
		/// </remarks>
		/// 
		protected System.Web.UI.Control Control
		{
			get
			{
				return this.controlBeingDesigned;
			} 
		} // Control

		#endregion // Control

		#region CloneControl

		/// <summary>
		/// Method used to created a clone of the control being designed
		/// </summary>
		/// <returns></returns>
		protected virtual object CreateClone()
		{
			object control = null;

			StringBuilder sb = new StringBuilder();
			StringWriter writer = new StringWriter( sb );
			// The clone is filled from a snapshot of the live control, so changes to the preview
			// never touch the original.
			Serializer.SaveAsXml( this.controlBeingDesigned, writer );
			
			//Use the designer host to create a brand new grid to hold this test data; we
			//don't want to hose the state of the existing control
			IDesignerHost host = this.ServiceProvider.GetService(typeof(IDesignerHost)) as IDesignerHost;
			if( host != null )
			{
				Type t = this.controlBeingDesigned.GetType();
				if( t != null)
					control = host.CreateComponent(t);
			}

			//Set up the control to enable us to restore the previous state
			if( control != null )
			{
				try
				{
					// A failed load is ignored, and the clone is returned with its default state.
					Serializer.LoadFromXml( control, sb.ToString(), true );
				}
				catch(System.Exception)
				{

					// background info (not important)..
					//
				}
			}

			//Returning the control we created
			return control;
		} // CreateClone	

		#endregion // CloneControl

		#region GetDocumentPath

		/// <summary>
		/// This method returns a stripped document path. If the document in the designer host window
		/// is on the file system, the directory to the document folder is returned. If the document
		/// window is on a server, an http: based URL is returned. If there is no valid document, that
		/// means the url returned by the DocumentUrl property will be empty.
		/// </summary>
		/// <returns>A file-based document path.</returns>
		/// <remarks>
		/// <p class="body">The returned url will also contain the file name, so if the document
		/// is on the web, the url will contain http://domainname/foldername/filename.aspx.</p>
		/// </remarks>
		private string GetDocumentUrl()
		{
			string documentRequestUrl = String.Empty;

			// This throws if the control is not sited; there is no null check on Site here.
			IWebFormsDocumentService docService = controlBeingDesigned.Site.GetService( typeof( IWebFormsDocumentService ) ) as IWebFormsDocumentService;
			if ( null != docService )
			{
				documentRequestUrl = docService.DocumentUrl;
			}

			return documentRequestUrl;
		} // GetDocumentUrl

		#endregion // GetDocumentUrl

		#region ShowPresetPreview

		/// <summary>
		/// Sets the url of the document loaded into IE.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method computes the folder of the current project document and points
		/// IE to it. If the control lives on the web, it points IE to the URL of the document.</p>
		/// </remarks>
		/// 
		private void ShowPresetPreview()
		{
			string docFolder = string.Empty;
			string documentPath = DesignerHelper.GetActiveDocumentPath(this.ServiceProvider);
			string documentRequestUrl = this.GetDocumentUrl();

			bool blankPageAvailable = false;

			this.IsBrowserDocumentAvailable = false;

			// We need to make sure that the project of the designer is saved to the
			// disk before we can use it to navigate in IE. So we check if documentPath
			// is not null and that directory exists on the disk
			// We check if the Url of the document is not empty as well
			if ( null != documentPath &&
				0 < documentPath.Length &&
				Directory.Exists( documentPath ) &&
				null != documentRequestUrl &&
				0 < documentRequestUrl.Length )
			{
				//	from all the potential urls, we need only those that navigate to the folder
				//	where the document is stored. this is the only way we can set the image folder
				//	we want in the CSS. We need the DocFolder in all cases, so make sure that 
				//	the last slash is removed from the string in the case the document is being 
				//	accessed using the http protocol.
				//
				int slashPosition = Math.Max( documentRequestUrl.LastIndexOf( "/" ), documentRequestUrl.LastIndexOf( "\\" ) );
				docFolder = documentRequestUrl.Substring( 0, slashPosition );

				string blankFileSource = this.PresetsManager.WebPresetsFolder.FullName + "\\igblank.htm";

				// documentPath is joined directly with the file name, so it is expected to end
				// with a directory separator. When the blank page already exists it is reused
				// without copying.
				if ( !File.Exists( documentPath + "igblank.htm" ) )
				{
					if ( File.Exists( blankFileSource ) )
					{
						//	copy the file locally, otherwise IE will refuse to navigate to it ;-(
						//	don't worry that we're replacing the file, it's flushed at the end.
						//

						// Saving in member field which is used in the ResetPreview event of the designerbaseform.
						_igBlank = documentPath + "igblank.htm";

						// Overwrite is false, but the existence check above makes a collision
						// unlikely. If the copy throws, it escapes this method.
						File.Copy( blankFileSource,
							documentPath + "igblank.htm",
							false );


						// Navigation is asynchronous; the preview HTML is filled in by the
						// DocumentComplete handler, not here.
						this.PresetPreviewPane.Navigate( docFolder + "\\igblank.htm" );

						blankPageAvailable = true;
					}
				}
				else
				{
					_igBlank = documentPath + "igblank.htm";
					this.PresetPreviewPane.Navigate( docFolder + "\\igblank.htm" );
					blankPageAvailable = true;
				}
			}

			// With no saved document or no URL, or when the blank source file is missing, the pane
			// still gets a document through about:blank. DocumentComplete then still runs.
			if ( !blankPageAvailable )
			{
				// Everything so far has failed - IE is not going to get an url, 
				// so navigate to a blank page.
				//

				this.PresetPreviewPane.Navigate("about:blank");
			}
		} // ShowPresetPreview
		#endregion // ShowPresetPreview

		#region applyPreset_Click
		/// <summary>
		/// Event handler for the Apply Preset button which applies the current settings in the 
		/// current preset to the control being designed.
		/// </summary>
		private void cmdApplyPreset_Click( object sender, System.EventArgs e )
		{
			PresetInfo preset = this.GetPreset();

			if ( null == preset )
			{
				MessageBox.Show( this, "Unable to Apply Preset - no preset is currently selected!", "Apply Preset Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                return; // selection is bad, do not apply to control
			}
			else
			{	
				string controlResetString = string.Empty;

				switch(preset.PresetType)
				{
					case PresetType.Both:
						controlResetString = SR.GetString("LoadPreset_ResetAll");
						break;
					case PresetType.Layout:
						break;
					case PresetType.Look:
						controlResetString = SR.GetString("LoadPreset_ResetLook");
						break;
					case PresetType.Behavior :
						controlResetString = SR.GetString("LoadPreset_ResetBehavior");
						break;
					default:
						break;
				}

				Stream cssLinkStream = null;
				
				// Yes applies the preset with a reset first, No applies it without a reset, and
				// Cancel aborts. For Layout presets the prompt text stays empty.
				System.Windows.Forms.DialogResult resetAnswer = MessageBox.Show(this, controlResetString, SR.GetString("PresetApply_Msg_Title"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (resetAnswer == DialogResult.Cancel)
					return;
				// A stream from CheckForCSSLink takes precedence over the preset file below.
				cssLinkStream = CheckForCSSLink(preset, this.ServiceProvider.GetService( typeof( IDesignerHost ) ) as IDesignerHost, this.Control, this.ControlDesigner);

				Stream stream = null;
				try
				{
					if ( preset.FileInfo != null && cssLinkStream == null ) 
						stream = preset.FileInfo.OpenRead();
					else
						stream = cssLinkStream;
				}
				catch(Exception ex)
				{						
					MessageBox.Show(this, string.Format(SR.GetString("LEX_PresetApply"), ex.Message), SR.GetString("PresetApply_MsgError_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}				
				finally
				{
					if ( stream != null )
					{
						// Loading happens in the finally block, so it also runs when opening the
						// file failed but cssLinkStream was already set. The loader's own exceptions
						// propagate after this point.
						Serializer.LoadPreset( this.controlBeingDesigned as ISupportPresetSerialization, stream, resetAnswer == DialogResult.Yes );

						// Setting IsDirty also enables the Apply button, through the property
						// setter.
						this.IsDirty = true;								// mark the designer as dirty so
																			// that it easily detects if there 
																			// is a need to revert any changes
																			// when the designer window is closing
						
						cmdApplyPreset.Enabled = false;						// this is an implicit lock on the 
																			// apply button to not allow reapplying the preset,
																			// since there is no need for that; the control really
																			// is not changing anything

						stream.Close();										// always close the stream only after it has been used in the control

						stream = null;
					}

					//	notify changes in the component
					IComponentChangeService componentChangeService = this.ServiceProvider.GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;
					// The change notification is raised even when nothing was loaded, so the host
					// always sees a change after a non-cancelled apply.
					if ( componentChangeService != null )
					{
						componentChangeService.OnComponentChanging( this.controlBeingDesigned, null );          
						// notify the listeners the changes have been made
						componentChangeService.OnComponentChanged( this.controlBeingDesigned, null, null, null );
					}
				}
			}

		} // cmdApplyPreset_Click

		#endregion // cmdApplyPreset_Click

		#endregion // ManagePresets

		#region Start Css-Preset Designer

		protected void SettingsButton_Click(object sender, System.EventArgs e)
		{
			bool showCssDialog, addLink, copyLocally;
			ReadCssSettingsFile(out showCssDialog, out addLink, out copyLocally);

			CssPresetSettingsDialog settingsDialog = new CssPresetSettingsDialog(showCssDialog, copyLocally);
			settingsDialog.StartPosition = FormStartPosition.CenterParent;
			settingsDialog.ShowDialog();

			// The third argument comes from the dialog, while addLink passes the value read
			// from the file unchanged. This order must match the WriteToCssSettingsFile
			// parameters.
			WriteToCssSettingsFile(settingsDialog.ShowCssDialog, addLink, settingsDialog.CopyLocally);
		}

		#endregion // End Css-Preset Designer
		#endregion // Child Forms

	} // DesignerBaseForm
}
