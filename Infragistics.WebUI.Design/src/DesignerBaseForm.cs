/*
 * Holds the state of a Windows Forms dialog for editing a web control at design time: the control,
 * its designer and the many child controls the dialog is built from. The parameterless constructor
 * builds the child controls and then adds a Settings button in code. The four-argument constructor
 * chains to it, checks its arguments, stores the control and designer, and links the form back to
 * the designer. It then starts a designer transaction. Disposal releases the owned components, the
 * folder browser and the preview pane, and tries to delete the file whose path is held in
 * _igBlank.
 */
namespace Infragistics.WebUI.Design
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Drawing.Design;
	using System.Resources;
	using System.ComponentModel.Design;
    using System.Web.UI;
    using Infragistics.WebUI.Shared;
    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinToolbars;
    using Infragistics.Win.UltraWinTree;
    using System.ServiceProcess;
    using System.Xml.Serialization;
    using System.Web;

	/// <summary>
	///    Base dialog form used to design a web control.
	/// </summary>
	[ToolboxItem(false)]
	public partial class DesignerBaseForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageList1;
        private FolderBrowserDialog folderBrowserDialog;

        /// <summary>
        /// Holds a file path, or stays empty; on disposal the file is deleted only when this is
        /// non-empty and the file exists, and an empty value means there is nothing to remove.
        /// </summary>
        private System.String _igBlank = System.String.Empty;
        private string oldLayout = string.Empty;
        private string presetHomeDir = string.Empty;
        private string presetDirectory = string.Empty;
		protected Infragistics.Win.Misc.UltraButton cmdOK;
		protected Infragistics.Win.Misc.UltraButton cmdApply;
		protected Infragistics.Win.Misc.UltraButton cmdCancel;
		private System.Windows.Forms.Panel pnlBottomButtons;
		protected System.Windows.Forms.Panel pnlMain;
		private System.Windows.Forms.Panel pnlNavigation;
		private Infragistics.Win.UltraWinTree.UltraTree treeView1;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel pnlFrames;
		protected Infragistics.Win.UltraWinTabControl.UltraTabControl tabMain;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private System.Windows.Forms.Panel pnlLookLeft;
		private Infragistics.Win.Misc.UltraButton cmdApplyLookPreset;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label label9;
		private Infragistics.Shared.UltraPropPagePropertyGrid propertyGrid1;
		/// <summary>
		/// The designer given to the constructor; the constructor refuses null, so after
		/// construction this is set.
		/// </summary>
		private System.Web.UI.Design.ControlDesigner controlDesigner;
		private System.ComponentModel.Design.DesignerTransaction designerTransaction;
		private System.Windows.Forms.Label label54;
		private System.Windows.Forms.PictureBox pictureBox19;
		private System.Windows.Forms.Panel pnlPropertyGrid;
		private Infragistics.Win.Misc.UltraLabelEx lblLookPresetsTitle;
		private System.Windows.Forms.Splitter splitter2;
		private Infragistics.Win.Misc.UltraLabelEx lblLookPreviewTitle;
		private PresetsManager presetsManager;
        private IGWebBrowser presetPreviewPane;
        /// <summary>
        /// Keeps the name given to the constructor, which is also used for the window caption and
        /// the title label.
        /// </summary>
        private string displayName;
		private bool isBrowserDocumentAvailable;
		private Infragistics.Win.Misc.UltraButton settingsButton;
		private System.Windows.Forms.PropertyGrid controlSettingsPropertyGrid;
		private Infragistics.Win.UltraWinTree.UltraTreeNode nodeControl;
		private Infragistics.Win.UltraWinTree.UltraTreeNode nodeBasicSettings;
		private Infragistics.Win.UltraWinTree.UltraTreeNode nodePresets;
		private Infragistics.Win.UltraWinTree.UltraTreeNode nodeManagePresets;
		private Infragistics.Win.UltraWinTree.UltraTreeNode nodeLoadSaveLayout;
		private bool isInitialSetup;
		private bool isDirty;
		private System.Windows.Forms.ToolTip toolTip1;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor ultraComboEditor1;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtLookDescription;
		private Infragistics.Win.Misc.UltraButton cmdLookPresetsMoreOptions;
		private Infragistics.Win.Misc.UltraLabelEx lblContentTitle;
		private System.Windows.Forms.PictureBox pictureBox7;
		private System.Windows.Forms.PictureBox pictureBox30;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.PictureBox pictureBox5;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabPageBasicSettings;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabPagePropertyGrid;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabPageManagePresets;
		private Infragistics.Win.Misc.UltraLabelEx lblPresetsPreviewTitle;
		private System.Windows.Forms.Panel pnlPresetsLeft;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		protected System.Windows.Forms.Panel pnlBasicSettings;
		private System.Windows.Forms.ImageList imageListPresets;
		private System.Windows.Forms.Splitter splitter3;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabPagePresets;
		private System.Windows.Forms.Panel pnlPresets;
		private System.Windows.Forms.PictureBox pictureBox32;
		private System.Windows.Forms.Label label73;
		private Infragistics.Win.Misc.UltraButton cmdManagePresets;
		private System.Windows.Forms.Label label75;
		private System.Windows.Forms.PictureBox pictureBox34;
		private System.Windows.Forms.Label label51;
		private System.Windows.Forms.Label label66;
		private System.Windows.Forms.Label label67;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl tabPageAllObjects;
		private Infragistics.Win.Misc.UltraLabelEx lblTitle;
		private System.Windows.Forms.PictureBox pictureBox2;
		private Infragistics.Win.Misc.UltraButton cmdApplyPreset;
		private Infragistics.Win.Misc.UltraButton cmdSaveAsPreset;
		private System.Windows.Forms.Label label1;
		private Infragistics.Win.UltraWinTree.UltraTree treePresets;
		private Infragistics.Win.Misc.UltraButton cmdSetPresetsFolder;
		private Infragistics.Win.Misc.UltraLabelEx ultraLabelEx1;
		private Infragistics.Win.Misc.UltraLabelEx lblPresetsHeader;
		private Infragistics.Win.Misc.UltraLabelEx lblPresetsFolder;
		private System.Windows.Forms.Label label3;
		private Infragistics.Win.Misc.UltraLabelEx ultraLabelEx2;
		private System.Windows.Forms.PictureBox pictureBox3;
		private Infragistics.Win.Misc.UltraLabelEx lblDescription;
		private Infragistics.Win.Misc.UltraLabelEx lblDescriptionTitle;
		private Infragistics.Win.Misc.UltraLabelEx ultraLabelEx3;
		private Infragistics.Win.UltraWinTree.UltraTree ultraTree1;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chResetPresetProps;
		private Infragistics.Win.Misc.UltraButton cmdPreferences;

#region "Initialization"
		
		/// <summary>
		/// The control given to the constructor; a null control throws before this is assigned, so
		/// a fully built form always has one.
		/// </summary>
		private System.Web.UI.Control controlBeingDesigned;

		/// <summary>
		/// Assigned the same reference as controlBeingDesigned in the constructor, so at that point
		/// both fields point at one control instance.
		/// </summary>
		private System.Web.UI.Control stagingControl;

		/// <summary>
		/// InitializeComponent must run before the Settings button is made, because the button
		/// takes its Appearance and Size from cmdApplyPreset and is added to pnlPresetsLeft, and
		/// both are created there.
		/// </summary>
		public DesignerBaseForm()
		{			
			//
			// Required for Win Form Designer support
			//
			this.InitializeComponent();
            // The Settings button is built here rather than in InitializeComponent and is placed
            // at (8, 346) inside pnlPresetsLeft. BringToFront puts it on top of the z-order so
            // sibling controls at the same spot do not cover it, and its Click goes to
            // SettingsButton_Click.
            this.settingsButton = new Infragistics.Win.Misc.UltraButton();
            this.settingsButton.Text = "Settings";
            this.settingsButton.Appearance = this.cmdApplyPreset.Appearance;
            this.pnlPresetsLeft.Controls.Add(this.settingsButton);
            this.settingsButton.Location = new System.Drawing.Point(8, 346);
            this.settingsButton.Size = this.cmdApplyPreset.Size;
            this.settingsButton.BringToFront();
            this.settingsButton.Click += new System.EventHandler(this.SettingsButton_Click);
		}

        private Infragistics.Shared.UltraObjectPropertiesPage ultraObjectPropertiesPage;

		/// <summary>
		/// Delegates with showPreferenceButton set to false, so forms made this way show no
		/// Preferences button.
		/// </summary>
		public DesignerBaseForm(System.Web.UI.Control control, System.Web.UI.Design.ControlDesigner designer, string name) : this(control, designer, name, false) {
		} // end constructor
		/// <summary>
		/// Chains to the parameterless constructor, so every child control, including the Settings
		/// button, exists before the caption and title label are set below.
		/// </summary>
		public DesignerBaseForm(System.Web.UI.Control control, System.Web.UI.Design.ControlDesigner designer, string name, bool showPreferenceButton) : this()
		{
			// Both arguments are checked before any field is assigned; a null throws
			// ArgumentNullException after the child controls have already been built by the
			// chained constructor.
			if(control==null)
			{
				throw new System.ArgumentNullException("DesignerDialog constructor - null control parameter!");
			}
			if(designer == null)
			{
				throw new System.ArgumentNullException("DesignerDialog constructor - null designer parameter!");
			}

			// For a name such as "Grid", the caption reads "Grid" and the title label reads
			// "Grid", then a space, then the string SR returns for the "Designer" key.
			this.displayName = name;
			this.Text= name;
			this.lblTitle.Text = name + " "  + SR.GetString("Designer");
			this.controlBeingDesigned = control;

			this.stagingControl = control;
			this.controlDesigner = designer;

            // Only a designer deriving from DesignerBase gets a back-reference to this form
            // through quickForm; other designer types get none. After that, the designer
            // transaction is started, once both the control and designer fields hold their values.
            if (designer is DesignerBase)
                ((DesignerBase)designer).quickForm = this;

			
			//start the designer transaction
			this.CreateDesignerTransaction();

            // enable/disable the preferences button depending on whether we want it to show or not.
            this.cmdPreferences.Enabled = showPreferenceButton;
            // Enabled and Visible both follow the same flag, so the button is either shown and
            // usable or hidden and disabled.
            this.cmdPreferences.Visible = showPreferenceButton;
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		override protected void Dispose( bool disposing )
		{
			// Owned managed objects are released only on an explicit dispose; when disposing is
			// false, only the base class runs.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
				// The folder browser and preview pane, where they were made, are disposed and
				// their fields cleared so the objects are not kept alive by this form.
				if (this.folderBrowserDialog != null)
					this.folderBrowserDialog.Dispose();
				
				this.folderBrowserDialog = null;
				if (this.presetPreviewPane != null)
					this.presetPreviewPane.Dispose();
				this.presetPreviewPane = null;

                // The path must be non-null, non-empty and point at an existing file before
                // deletion is attempted, so a form that never set _igBlank skips this step.
                if (this._igBlank != null && this._igBlank.Length > 0 &&
                    System.IO.File.Exists(this._igBlank))
                {
                    // Any exception from the delete is swallowed so disposal can finish. The path
                    // is cleared only after a successful delete, so after a failure _igBlank still
                    // names the file.
                    try
                    {
                        System.IO.File.Delete(this._igBlank);
                        this._igBlank = System.String.Empty;
                    }
                    catch (System.Exception)
                    {
                        //we ignore any exceptions if we cant delete the file, we simply leave it there
                    }
                }
			}
			// Always runs last, whatever the value of disposing, so the base Form releases its own
			// resources after this form's fields are cleared.
			base.Dispose( disposing );
		}
#endregion //  Initialization

	}
}
