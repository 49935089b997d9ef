/*
 * Provides the design-time dialog for editing an UltraWebListbar, built on a shared designer base
 * form. On Load it adds a "Groups And Items" node under the inherited tree's "Basic Settings" node
 * and tags it with an ExtendedNodeInfo. SetTabPageFromTreeNode reads that tag to decide what
 * happens when a node is chosen. Extended nodes go to the groups editor tab. Basic Settings points
 * the ViewType property grid at a surrogate and then defers to the base. Editing in that grid
 * marks the dialog dirty, and cancelling while dirty clears the groups, lets the base cancel, then
 * raises change notifications on the listbar.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.Design.WebControls;
using System.ComponentModel.Design;

namespace Infragistics.WebUI.UltraWebListbar.Design
{
	/// <summary>
	/// The controls pnlMain, tabMain, pnlBasicSettings and TreeView are inherited from the base
	/// form; InitializeComponent and the tree methods here only add to them.
	/// </summary>
	[ToolboxItem( false )]
	public class WebListbarDesignerDialog : Infragistics.WebUI.Design.DesignerBaseForm
	{
		/// <summary>
		/// Must match the Key given to ultraTab1 in InitializeComponent, or selecting the Groups
		/// And Items node finds no tab.
		/// </summary>
		private static readonly string TABPAGE_GROUPSANDITEMS = "GROUPSEDITOR";

		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabPageGroupsAndItems;
		private WebListbarCollectionEditor webListbarCollectionEditor1;
		private System.ComponentModel.IContainer components;

		private UltraWebListbar listbar;

		private Infragistics.Win.UltraWinTree.UltraTreeNode nodeGroupsAndItems;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.PictureBox pictureBox11;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private Infragistics.Win.Misc.UltraButton cmdSetDataStructure;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label7;
        private Infragistics.Win.Misc.UltraButton cmdPresets;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.PictureBox pictureBox12;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Infragistics.Shared.UltraPropPagePropertyGrid pgViewType;
		/// <summary>
		/// Stays null until Basic Settings is first selected in the tree.
		/// </summary>
		private ViewTypePropertySurrogate viewTypePropSurrogate;
		
		public WebListbarDesignerDialog() : 
			this( null, null, "WebListbar" )
		{
		}

		/// <summary>
		/// The parameterless constructor passes a null listbar. Only IsInitialSetup checks for
		/// that; other members dereference listbar directly.
		/// </summary>
		public WebListbarDesignerDialog( UltraWebListbar listbar, UltraWebListbarDesigner designer, string displayName ) :
			base( listbar, designer, displayName ) 
		{
			InitializeComponent();

			// The base also receives the listbar. This typed field is what the dialog uses for
			// Groups, ViewType and Site.
			this.listbar = listbar;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Gives other classes in the assembly a way to set the dirty flag together with a change
		/// notification. The grid handler below sets IsDirty without one.
		/// </summary>
		internal bool InternalIsDirty
		{
			get
			{
				return this.IsDirty;
			}
			// Raises changing and changed with no member, so the host treats the whole listbar as
			// modified. This requires a sited listbar. Notifications are raised even when the
			// value is false.
			set
			{
				IComponentChangeService componentChangeService;

				// The flag is stored before notifying, so a host reacting to the change already
				// sees the new value.
				this.IsDirty = value;
				componentChangeService = this.listbar.Site.GetService( typeof(IComponentChangeService) ) as IComponentChangeService;
				if( componentChangeService != null)
				{
					componentChangeService.OnComponentChanging( this.listbar, null );
					componentChangeService.OnComponentChanged( this.listbar, null, null, null );
				}
				
			}
		}
		
		private UltraWebListbar WebListbar
		{
			get
			{
				return this.listbar;
			}
		}

		
		/// <summary>
		/// Requires a node keyed "Basic Settings" in the tree. Without it, Nodes.Add is called on
		/// null.
		/// </summary>
		private void PopulateTreeWithExtendedNodes()
		{
			Infragistics.Win.UltraWinTree.UltraTreeNode basicSettingsNode;
			
			basicSettingsNode = this.TreeView.Nodes["Basic Settings"];
			nodeGroupsAndItems = new Infragistics.Win.UltraWinTree.UltraTreeNode( "Groups And Items", SR.GetString("NodeGroupsAndItemsText") );
			// Image 3 is an index into the tree's image list. It is set for both normal and
			// selected appearance, so the icon stays the same when the node is selected.
			nodeGroupsAndItems.Override.NodeAppearance.Image = 3;
			nodeGroupsAndItems.Override.SelectedNodeAppearance.Image = 3;
			nodeGroupsAndItems.Override.NodeSpacingBefore = 8;
			nodeGroupsAndItems.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;

			// SetTabPageFromTreeNode recognises this node by the type of its Tag, not by its key
			// or text.
			nodeGroupsAndItems.Tag = new WebListbarDesignerDialog.ExtendedNodeInfo( ExtendedNodeType.GroupsAndItems, null);
			basicSettingsNode.Nodes.Add(nodeGroupsAndItems);
		}

		/// <summary>
		/// Extended nodes return before the base call, so the base class never handles them.
		/// </summary>
		protected override void SetTabPageFromTreeNode(Infragistics.Win.UltraWinTree.UltraTreeNode node)
		{
			
			NodeInfo ninfo = node.Tag as NodeInfo;
			if ( ninfo != null && ninfo is ExtendedNodeInfo )
			{
				ExtendedNodeType innerType = ((ExtendedNodeInfo)ninfo).ExtendedNodeType;
				switch ( innerType )
				{
					case ExtendedNodeType.GroupsAndItems:
						if ( this.webListbarCollectionEditor1 != null )
						{
							//Refresh if already shown;
							this.webListbarCollectionEditor1.Groups = this.WebListbar.Groups;
						}
						// Because Groups is reassigned just before this, the editor shows the
						// listbar's current collection every time the node is chosen.
						this.tabMain.Tabs[TABPAGE_GROUPSANDITEMS].Selected = true;
						break;
				}
				// An extended node of type PropertyGrid matches no case, so it returns here
				// without selecting any tab.
				return;
			}else if ( node != null && (object)node == this.TreeView.Nodes["Basic Settings"])
			{
				// The surrogate is created once and reused on later visits to Basic Settings.
				if ( this.viewTypePropSurrogate == null)
				{
					this.viewTypePropSurrogate = new ViewTypePropertySurrogate( this.listbar );
				}
				// SelectedObject is set again on every visit, including when the surrogate already
				// existed.
				this.pgViewType.SelectedObject = this.viewTypePropSurrogate;
			}

			// Basic Settings reaches this call after the grid is set, so the base still chooses
			// the tab for it and for every other non-extended node.
			base.SetTabPageFromTreeNode( node );
			
		}

		#region Windows Forms Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WebListbarDesignerDialog));
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			this.tabPageGroupsAndItems = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.webListbarCollectionEditor1 = new Infragistics.WebUI.UltraWebListbar.Design.WebListbarCollectionEditor();
			this.label40 = new System.Windows.Forms.Label();
			this.label36 = new System.Windows.Forms.Label();
			this.pictureBox11 = new System.Windows.Forms.PictureBox();
			this.label49 = new System.Windows.Forms.Label();
			this.pictureBox6 = new System.Windows.Forms.PictureBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.cmdSetDataStructure = new Infragistics.Win.Misc.UltraButton();
			this.label16 = new System.Windows.Forms.Label();
			this.label37 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.cmdPresets = new Infragistics.Win.Misc.UltraButton();
			this.label50 = new System.Windows.Forms.Label();
			this.pictureBox12 = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pgViewType = new Infragistics.Shared.UltraPropPagePropertyGrid();
			this.pnlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabMain)).BeginInit();
			this.tabMain.SuspendLayout();
			this.pnlBasicSettings.SuspendLayout();
			this.tabPageGroupsAndItems.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			resources.ApplyResources(this.pnlMain, "pnlMain");
			// 
			// tabMain
			// 
			this.tabMain.Controls.Add(this.tabPageGroupsAndItems);
			resources.ApplyResources(this.tabMain, "tabMain");
			ultraTab1.Key = "GROUPSEDITOR";
			ultraTab1.TabPage = this.tabPageGroupsAndItems;
			ultraTab1.Text = resources.GetString("ultraTab1.Text");
			ultraTab1.ToolTipText = resources.GetString("ultraTab1.ToolTipText");
			this.tabMain.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
																							  ultraTab1});
			// 
			// pnlBasicSettings
			// 
			this.pnlBasicSettings.Controls.Add(this.pgViewType);
			this.pnlBasicSettings.Controls.Add(this.label40);
			this.pnlBasicSettings.Controls.Add(this.label36);
			this.pnlBasicSettings.Controls.Add(this.pictureBox11);
			this.pnlBasicSettings.Controls.Add(this.label49);
			this.pnlBasicSettings.Controls.Add(this.pictureBox6);
			this.pnlBasicSettings.Controls.Add(this.label5);
			this.pnlBasicSettings.Controls.Add(this.label6);
			this.pnlBasicSettings.Controls.Add(this.cmdSetDataStructure);
			this.pnlBasicSettings.Controls.Add(this.label16);
			this.pnlBasicSettings.Controls.Add(this.label37);
			this.pnlBasicSettings.Controls.Add(this.label7);
			this.pnlBasicSettings.Controls.Add(this.cmdPresets);
			this.pnlBasicSettings.Controls.Add(this.label50);
			this.pnlBasicSettings.Controls.Add(this.pictureBox12);
			this.pnlBasicSettings.Controls.Add(this.pictureBox1);
			resources.ApplyResources(this.pnlBasicSettings, "pnlBasicSettings");
			// 
			// tabPageGroupsAndItems
			// 
			resources.ApplyResources(this.tabPageGroupsAndItems, "tabPageGroupsAndItems");
			this.tabPageGroupsAndItems.Controls.Add(this.webListbarCollectionEditor1);
			this.tabPageGroupsAndItems.Name = "tabPageGroupsAndItems";
			// 
			// webListbarCollectionEditor1
			// 
			resources.ApplyResources(this.webListbarCollectionEditor1, "webListbarCollectionEditor1");
			this.webListbarCollectionEditor1.Name = "webListbarCollectionEditor1";
			// 
			// label40
			// 
			resources.ApplyResources(this.label40, "label40");
			this.label40.Name = "label40";
			// 
			// label36
			// 
			resources.ApplyResources(this.label36, "label36");
			this.label36.Name = "label36";
			// 
			// pictureBox11
			// 
			resources.ApplyResources(this.pictureBox11, "pictureBox11");
			this.pictureBox11.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox11.Image")));
			this.pictureBox11.Name = "pictureBox11";
			this.pictureBox11.TabStop = false;
			// 
			// label49
			// 
			resources.ApplyResources(this.label49, "label49");
			this.label49.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label49.Name = "label49";
			// 
			// pictureBox6
			// 
			resources.ApplyResources(this.pictureBox6, "pictureBox6");
			this.pictureBox6.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox6.Image")));
			this.pictureBox6.Name = "pictureBox6";
			this.pictureBox6.TabStop = false;
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// cmdSetDataStructure
			// 
			resources.ApplyResources(this.cmdSetDataStructure, "cmdSetDataStructure");
			this.cmdSetDataStructure.Name = "cmdSetDataStructure";
			this.cmdSetDataStructure.Click += new System.EventHandler(this.cmdSetDataStructure_Click);
			// 
			// label16
			// 
			resources.ApplyResources(this.label16, "label16");
			this.label16.Name = "label16";
			// 
			// label37
			// 
			resources.ApplyResources(this.label37, "label37");
			this.label37.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label37.Name = "label37";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// cmdPresets
			// 
			resources.ApplyResources(this.cmdPresets, "cmdPresets");
			this.cmdPresets.Name = "cmdPresets";
			this.cmdPresets.Click += new System.EventHandler(this.cmdPresets_Click);
			// 
			// label50
			// 
			resources.ApplyResources(this.label50, "label50");
			this.label50.Name = "label50";
			// 
			// pictureBox12
			// 
			resources.ApplyResources(this.pictureBox12, "pictureBox12");
			this.pictureBox12.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox12.Image")));
			this.pictureBox12.Name = "pictureBox12";
			this.pictureBox12.TabStop = false;
			// 
			// pictureBox1
			// 
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// pgViewType
			// 
			resources.ApplyResources(this.pgViewType, "pgViewType");
			this.pgViewType.CommandsBackColor = System.Drawing.SystemColors.Window;
			this.pgViewType.CommandsVisibleIfAvailable = true;
			this.pgViewType.LargeButtons = false;
			this.pgViewType.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.pgViewType.Name = "pgViewType";
			this.pgViewType.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
			this.pgViewType.ToolbarVisible = false;
			this.pgViewType.ViewBackColor = System.Drawing.SystemColors.Window;
			this.pgViewType.ViewForeColor = System.Drawing.SystemColors.WindowText;
			this.pgViewType.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgViewType_PropertyValueChanged);
			// 
			// WebListbarDesignerDialog
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		   this.pnlMain});
			this.Name = "WebListbarDesignerDialog";
			this.Load += new System.EventHandler(this.WebListbarDesignerDialog_Load);
			this.pnlMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tabMain)).EndInit();
			this.tabMain.ResumeLayout(false);
			this.pnlBasicSettings.ResumeLayout(false);
			this.tabPageGroupsAndItems.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// True when there is no listbar, its Groups is null, or it has no groups.
		/// </summary>
		protected override bool IsInitialSetup
		{
			get
			{
				// For example, a listbar with two groups gives false, and one whose Groups
				// collection is empty gives true.
				return(this.listbar == null
				   || this.listbar.Groups == null 
				   || this.listbar.Groups.Count <= 0);
			}
		}


		private void WebListbarDesignerDialog_Load(object sender, System.EventArgs e)
		{
			// Runs after the constructor has built the controls, so the inherited tree and its
			// "Basic Settings" node are available here.
			this.PopulateTreeWithExtendedNodes();
		}

		/// <summary>
		/// Unsaved group edits are dropped by clearing the control's Groups. When nothing is dirty,
		/// the groups are left untouched and no change notification is raised.
		/// </summary>
		protected override void CancelDesignerTransaction(bool createNewTransaction)
		{		
			IComponentChangeService componentChangeService;

			// Returning early also skips the base cancel, so a clean dialog does nothing at all on
			// cancel.
			if ( false == this.IsDirty )
				return;

			// Groups are cleared before the base cancel runs, so that the base acts on an empty
			// collection rather than on the edited one.
			this.listbar.Groups.Clear();

			base.CancelDesignerTransaction( createNewTransaction );

			// Announcing the change after the cancel makes the design surface re-read the
			// control's restored state.
			componentChangeService = this.listbar.Site.GetService( typeof(IComponentChangeService) ) as IComponentChangeService;
			if( componentChangeService != null)
			{
				componentChangeService.OnComponentChanging( this.listbar, null );
				componentChangeService.OnComponentChanged( this.listbar, null, null, null );
			}
		}

		#region Designer Nodes

		/// <summary>
		/// Exposes only ViewType, so the grid shows that single property. Writes go straight to the
		/// listbar.
		/// </summary>
		private class ViewTypePropertySurrogate 
		{
            private UltraWebListbar lbar;

			public ViewTypePropertySurrogate( UltraWebListbar listbar )
			{
				this.lbar = listbar;
			}

			public virtual void Dispose()
			{
				this.lbar = null;
			}

			/// <summary>
			/// The grid lists only public properties of this class, so ViewType is the one row it
			/// shows. Its editor is chosen from the ViewType type.
			/// </summary>
			public ViewType ViewType
			{
				get
				{
					return this.lbar.ViewType;
				}
				set
				{
					this.lbar.ViewType = value;
				}
			}
		}

		#endregion

		private enum ExtendedNodeType
		{
			PropertyGrid = 0,
			GroupsAndItems = 1
		}

		/// <summary>
		/// The base is always built as a Root node with no data. nodeData is not stored.
		/// </summary>
		private class  ExtendedNodeInfo:	NodeInfo
		{
			private ExtendedNodeType	extendedNodeType;

			#region Constructor
		
			/// <summary>
			/// Always calls the base with NodeType.Root, so base code that checks the node type
			/// sees these nodes as Root.
			/// </summary>
			protected internal ExtendedNodeInfo(ExtendedNodeType nodeType, object nodeData) : base( NodeType.Root, null)
			{
				extendedNodeType = nodeType;
			}

			#endregion

			#region Public Properties
		
			protected internal ExtendedNodeType ExtendedNodeType
			{
				get
				{
					return this.extendedNodeType;
				}
			}
			#endregion
		}

        private void pgViewType_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Only sets the flag. The change notifications that InternalIsDirty raises are not
            // sent from here.
            this.IsDirty = true;
        }

        /// <summary>
        /// nodeGroupsAndItems is only assigned on Load, so this handler needs the form to have
        /// loaded.
        /// </summary>
        private void cmdSetDataStructure_Click(object sender, System.EventArgs e)
        {
            this.nodeGroupsAndItems.Selected = true;
            // Scrolls the tree so the newly selected node is visible.
            this.nodeGroupsAndItems.BringIntoView();
        }

        private void cmdPresets_Click(object sender, System.EventArgs e)
        {
            // Only selects the node when the tree has a "Presets" key; otherwise the click does
            // nothing.
            Infragistics.Win.UltraWinTree.UltraTreeNode presetsNode = this.TreeView.GetNodeByKey("Presets");
            if (presetsNode != null)
            {
                presetsNode.Selected = true;
                presetsNode.BringIntoView();
            }
        }
    }
}
