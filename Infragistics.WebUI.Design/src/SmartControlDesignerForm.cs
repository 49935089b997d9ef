using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
#if !POCKETPC
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml.Xsl;
using System.Xml.XPath;
#endif
using System.Windows.Forms.Design;
using Infragistics.WebUI.WebControls;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// A Winforms form for editing smart web controls
	/// </summary>
	public class SmartControlDesignerForm : Infragistics.WebUI.Design.DesignerBaseForm
	{
		#region Class Fields

		/// <summary>
		/// List of the tabs on this designer.
		/// </summary>
		private Hashtable pageList;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Panel pnlBandColumnSettingsOK;
		private Infragistics.WebUI.WebControls.SmartWebControl smartWebControl;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;

		#endregion

		#region Class Properties

		protected Hashtable PageList
		{
			get
			{
				if(this.pageList == null)
					this.pageList = new Hashtable();
				return this.pageList;
			}
		}
		#endregion	// class properties

		#region Add a tab
		/// <summary>
		/// Adds a designer page as a new tab.
		/// </summary>
		/// <param name="name">Internal Name of the control</param>
		/// <param name="text">Visible Tab Text</param> 
		/// <param name="page">the page to add</param> 
		protected void AddDesignerPage(string name, string text,System.Windows.Forms.UserControl page)
		{
			// we need to be able to run through the pages
			// and link them to the content of the main page
			// For example, have all the links work from any tab
			// here, we save a reference to this table for that
			// purpose.
			this.PageList.Add( name, page );

			// create a new tab
			Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			tabPage.Controls.Add(page);

			Infragistics.Win.UltraWinTabControl.UltraTab tab = this.tabMain.Tabs.Add( name, text );
			tab.TabPage = tabPage;
			this.tabMain.Controls.Add(tabPage);
            
			if (page is SmartFeaturePicker)
			{
				this.cmdApply.Click += new System.EventHandler(((SmartFeaturePicker)page).Apply_Click);
			}
		}
		#endregion // Add a tab

		#region Tab specific code - Basic Settings
		protected void SetBasicSettingsPage(System.Windows.Forms.UserControl pageControl)
		{
			this.pnlBasicSettings.Controls.Add(pageControl);
		}
		#endregion Tab specific code - Basic Settings
		/// <summary>
		/// This Default constructor is only used at designtime
		/// </summary>
		public SmartControlDesignerForm() 
		{}
		/// <summary>
		/// Creates a new instance of the SmartControlDesignerForm
		/// </summary>
		/// <param name="smartWebControl"></param>
		/// <param name="smartControlDesigner"></param>
		/// <param name="caption"></param>
		public SmartControlDesignerForm(SmartWebControl smartWebControl, SmartControlDesigner smartControlDesigner,string caption)
			:base(smartWebControl, smartControlDesigner, caption)
		{
			this.smartWebControl = smartWebControl;
			InitializeComponent();
		}
		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		#endregion Dispose

		#region Designer generated code

		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SmartControlDesignerForm));
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.pnlBandColumnSettingsOK = new System.Windows.Forms.Panel();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabMain)).BeginInit();
            this.tabMain.SuspendLayout();
            this.pnlBasicSettings.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Font = ((System.Drawing.Font)(resources.GetObject("pnlMain.Font")));
            this.pnlMain.Size = ((System.Drawing.Size)(resources.GetObject("pnlMain.Size")));
            this.pnlMain.Visible = ((bool)(resources.GetObject("pnlMain.Visible")));
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.ultraTabPageControl2);
            this.tabMain.Controls.Add(this.ultraTabPageControl3);
            this.tabMain.Font = ((System.Drawing.Font)(resources.GetObject("tabMain.Font")));
            this.tabMain.Size = ((System.Drawing.Size)(resources.GetObject("tabMain.Size")));
            ultraTab3.Key = "EDITDATA";
            ultraTab3.TabPage = this.ultraTabPageControl2;
            ultraTab3.Text = resources.GetString("ultraTab1.Text");
            ultraTab3.ToolTipText = resources.GetString("ultraTab1.ToolTipText");
            ultraTab4.Key = "EditStyles";
            ultraTab4.TabPage = this.ultraTabPageControl3;
            ultraTab4.Text = resources.GetString("ultraTab2.Text");
            ultraTab4.ToolTipText = resources.GetString("ultraTab2.ToolTipText");
            this.tabMain.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab3,
            ultraTab4});
            this.tabMain.Visible = ((bool)(resources.GetObject("tabMain.Visible")));
            this.tabMain.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.tabMain_SelectedTabChanged);
            // 
            // pnlBasicSettings
            // 
            this.pnlBasicSettings.Size = ((System.Drawing.Size)(resources.GetObject("pnlBasicSettings.Size")));
            this.pnlBasicSettings.Visible = ((bool)(resources.GetObject("pnlBasicSettings.Visible")));
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.AccessibleDescription = ((string)(resources.GetObject("ultraTabPageControl2.AccessibleDescription")));
            this.ultraTabPageControl2.AccessibleName = ((string)(resources.GetObject("ultraTabPageControl2.AccessibleName")));
            this.ultraTabPageControl2.AutoScroll = ((bool)(resources.GetObject("ultraTabPageControl2.AutoScroll")));
            this.ultraTabPageControl2.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("ultraTabPageControl2.AutoScrollMargin")));
            this.ultraTabPageControl2.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("ultraTabPageControl2.AutoScrollMinSize")));
            this.ultraTabPageControl2.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.pnlBandColumnSettingsOK});
            this.ultraTabPageControl2.Enabled = ((bool)(resources.GetObject("ultraTabPageControl2.Enabled")));
            this.ultraTabPageControl2.Font = ((System.Drawing.Font)(resources.GetObject("ultraTabPageControl2.Font")));
            this.ultraTabPageControl2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ultraTabPageControl2.ImeMode")));
            this.ultraTabPageControl2.Location = ((System.Drawing.Point)(resources.GetObject("ultraTabPageControl2.Location")));
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ultraTabPageControl2.RightToLeft")));
            this.ultraTabPageControl2.Size = ((System.Drawing.Size)(resources.GetObject("ultraTabPageControl2.Size")));
            // 
            // pnlBandColumnSettingsOK
            // 
            this.pnlBandColumnSettingsOK.AccessibleDescription = ((string)(resources.GetObject("pnlBandColumnSettingsOK.AccessibleDescription")));
            this.pnlBandColumnSettingsOK.AccessibleName = ((string)(resources.GetObject("pnlBandColumnSettingsOK.AccessibleName")));
            this.pnlBandColumnSettingsOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlBandColumnSettingsOK.Anchor")));
            this.pnlBandColumnSettingsOK.AutoScroll = ((bool)(resources.GetObject("pnlBandColumnSettingsOK.AutoScroll")));
            this.pnlBandColumnSettingsOK.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlBandColumnSettingsOK.AutoScrollMargin")));
            this.pnlBandColumnSettingsOK.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlBandColumnSettingsOK.AutoScrollMinSize")));
            this.pnlBandColumnSettingsOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlBandColumnSettingsOK.BackgroundImage")));
            this.pnlBandColumnSettingsOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlBandColumnSettingsOK.Dock")));
            this.pnlBandColumnSettingsOK.Enabled = ((bool)(resources.GetObject("pnlBandColumnSettingsOK.Enabled")));
            this.pnlBandColumnSettingsOK.Font = ((System.Drawing.Font)(resources.GetObject("pnlBandColumnSettingsOK.Font")));
            this.pnlBandColumnSettingsOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlBandColumnSettingsOK.ImeMode")));
            this.pnlBandColumnSettingsOK.Location = ((System.Drawing.Point)(resources.GetObject("pnlBandColumnSettingsOK.Location")));
            this.pnlBandColumnSettingsOK.Name = "pnlBandColumnSettingsOK";
            this.pnlBandColumnSettingsOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlBandColumnSettingsOK.RightToLeft")));
            this.pnlBandColumnSettingsOK.Size = ((System.Drawing.Size)(resources.GetObject("pnlBandColumnSettingsOK.Size")));
            this.pnlBandColumnSettingsOK.TabIndex = ((int)(resources.GetObject("pnlBandColumnSettingsOK.TabIndex")));
            this.pnlBandColumnSettingsOK.Text = resources.GetString("pnlBandColumnSettingsOK.Text");
            this.pnlBandColumnSettingsOK.Visible = ((bool)(resources.GetObject("pnlBandColumnSettingsOK.Visible")));
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.AccessibleDescription = ((string)(resources.GetObject("ultraTabPageControl3.AccessibleDescription")));
            this.ultraTabPageControl3.AccessibleName = ((string)(resources.GetObject("ultraTabPageControl3.AccessibleName")));
            this.ultraTabPageControl3.AutoScroll = ((bool)(resources.GetObject("ultraTabPageControl3.AutoScroll")));
            this.ultraTabPageControl3.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("ultraTabPageControl3.AutoScrollMargin")));
            this.ultraTabPageControl3.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("ultraTabPageControl3.AutoScrollMinSize")));
            this.ultraTabPageControl3.Enabled = ((bool)(resources.GetObject("ultraTabPageControl3.Enabled")));
            this.ultraTabPageControl3.Font = ((System.Drawing.Font)(resources.GetObject("ultraTabPageControl3.Font")));
            this.ultraTabPageControl3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ultraTabPageControl3.ImeMode")));
            this.ultraTabPageControl3.Location = ((System.Drawing.Point)(resources.GetObject("ultraTabPageControl3.Location")));
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ultraTabPageControl3.RightToLeft")));
            this.ultraTabPageControl3.Size = ((System.Drawing.Size)(resources.GetObject("ultraTabPageControl3.Size")));
            // 
            // SmartControlDesignerForm
            // 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.pnlMain});
            this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "SmartControlDesignerForm";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Visible = ((bool)(resources.GetObject("$this.Visible")));
            this.Load += new System.EventHandler(this.WebTreeDesignerDialog_Load);
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabMain)).EndInit();
            this.tabMain.ResumeLayout(false);
            this.pnlBasicSettings.ResumeLayout(false);
            this.ultraTabPageControl2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		#endregion Designer generated code 

		#region Virtual Functions

		/// <summary> 
		/// *** VIRTUAL *** : need to override in derived class
		/// Populates all tree nodes other than the Basic Settings nodes.
		/// </summary>
		protected virtual void PopulateTreeWithExtendedNodes() 
		{
		}

		#endregion // Virtual Functions

		internal bool InternalIsDirty
		{
			get { return this.IsDirty; }
			set { this.IsDirty = value; }
		}

		#region Presets Node Handling

		/// <summary>
		/// Presets Node was clicked on the tree, displays the presets page
		/// </summary>
		protected void cmdPresets_Click(object sender, System.EventArgs e)
		{
			Infragistics.Win.UltraWinTree.UltraTreeNode n = this.TreeView.GetNodeByKey( "Presets" );
			n.Selected = true;
			n.BringIntoView();
		}

		#endregion // Presets Node Handling

		#region FeaturePicker Node Handling

		/// <summary>
		/// FeaturePicker Node was clicked on the tree, displays the featurepicker page
		/// </summary>
		protected void cmdFeaturePicker_Click(object sender, System.EventArgs e)
		{
			Infragistics.Win.UltraWinTree.UltraTreeNode n = this.TreeView.GetNodeByKey( "FeaturePicker" );
			n.Selected = true;
			n.BringIntoView();
		}

		#endregion // FeaturePicker Node Handling

		#region Full Setup Settings nodes

		/// <summary>
		/// A test to see if we need to show the ApplyPresetTemplate nodes.
		/// </summary>
		protected override bool IsInitialSetup 
		{
			get
			{ 
				return false; // No Basic Setings in this type of designer.
			}
		}

		#endregion // Full Setup Settings nodes

		#region Form Load Handling

		private void WebTreeDesignerDialog_Load(object sender, System.EventArgs e)
		{
			this.PopulateTreeWithExtendedNodes();
		}

		#endregion // Form Load Handling

		#region CommitDesignerTransaction

		/// <summary>
		/// CommitDesignerTransaction
		/// </summary>
		/// <param name="createNewTransaction"></param>
		protected override void CommitDesignerTransaction(bool createNewTransaction)
		{
			// Just call the base
			base.CommitDesignerTransaction( createNewTransaction );
		}

		#endregion // CommitDesignerTransaction

		#region ControlDesigner
		/// <summary>
		/// The control designer as a SmartControlDesigner
		/// </summary>
		private SmartControlDesigner ControlDesigner
		{
			get 
			{
				return base.ControlDesigner as SmartControlDesigner;
			}
			
		}
        #endregion // ControlDesigner

        #region pgDataProps_PropertyValueChanged

        private void pgDataProps_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
		{
			this.IsDirty = true;
		}

		#endregion // pgDataProps_PropertyValueChanged

		#region tabMain_SelectedTabChanged

		private void tabMain_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
		{
		}

		#endregion tabMain_SelectedTabChanged 

		#region EditNodes_Click

		private void EditNodes_Click(object sender, System.EventArgs e)
		{
			Infragistics.Win.UltraWinTree.UltraTreeNode n = this.TreeView.GetNodeByKey( "Node Structure" );
			n.Selected = true;
			n.BringIntoView();
		}

		#endregion EditNodes_Click
	}
}
