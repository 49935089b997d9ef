/*
 * Saves the settings of a web control as an XML preset file, with a name, a description and a type
 * picked by the user. The constructor rejects a null control, builds the form from resources,
 * clears the two text fields, sets localized option labels and preselects the type option. Each
 * change to the name, description or type option reruns one check that enables or disables the
 * Save button. Clicking Save asks for a path in the presets folder for the control's type name. It
 * then maps the checked option to a PresetType, passes the control to Serializer.SavePreset, shows
 * the outcome and closes the form.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using System.Text;
using Infragistics.WebUI.Util.Serialization;

namespace Infragistics.WebUI.Design
{
    /// <summary>
    /// ToolboxItem(false) keeps this form out of the designer toolbox.
    /// </summary>
    [System.ComponentModel.ToolboxItem( false )]
    public class PresetsOptionsDialog : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The control whose settings are saved. Its runtime type name selects the presets folder,
		/// and it is cast to ISupportPresetSerialization when saving. After the constructor it is
		/// never null.
		/// </summary>
		private System.Web.UI.Control targetControl = null;
		private System.Windows.Forms.PictureBox pictureBox8;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtPresetName;
		private Infragistics.Win.Misc.UltraLabel ultraLabel4;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtPresetDescription;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.UltraWinEditors.UltraOptionSet opPresetType;
		private Infragistics.Win.Misc.UltraButton cmdSavePreset;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private PresetsPlatform presetsPlatform = PresetsPlatform.Web;

		/// <summary>
		/// The null check comes before InitializeComponent, so a null control throws
		/// ArgumentNullException before any child control is created.
		/// </summary>
		public PresetsOptionsDialog( System.Web.UI.Control targetControl, Infragistics.WebUI.PresetType initialPresetType, PresetsPlatform presetsPlatform)
		{
                //
                // Required for Windows Form Designer support
                //
                if (targetControl == null)
                    throw new ArgumentNullException("targetControl in PresetsOptionsDialog Constructor");

                // The option items must exist before their display text and checked index are set
                // below.
                InitializeComponent();

                this.targetControl = targetControl;
                this.presetsPlatform = presetsPlatform;

                // This runs after InitializeComponent, so it replaces any name or description text
                // loaded from resources with empty strings.
                InitializeModifiableFields();

                // Translate Preset Type Options
                opPresetType.Items[0].DisplayText = SR.GetString("PresetOptions_opPrstType_Look");
                opPresetType.Items[1].DisplayText = SR.GetString("PresetOptions_opPrstType_Behavior");
                opPresetType.Items[2].DisplayText = SR.GetString("PresetOptions_opPrstType_Both");

                // This maps the incoming type to an option index, with -1 meaning "Both". Any
                // other value leaves the option set as it is.
                switch (initialPresetType)
                {
                    case Infragistics.WebUI.PresetType.Look:
                        opPresetType.CheckedIndex = 0;
                        break;
                    case Infragistics.WebUI.PresetType.Behavior:
                        opPresetType.CheckedIndex = 1;
                        break;
                    case Infragistics.WebUI.PresetType.Both:
                        opPresetType.CheckedIndex = 2;
                        break;
                }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            // Owned components are disposed only when disposing is true. A finalizer call reaches
            // only the base class.
            if( disposing )
            {
             
                if (components != null)
                {
                    components.Dispose();
                }
            }
			base.Dispose( disposing );

		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PresetsOptionsDialog));
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
			this.pictureBox8 = new System.Windows.Forms.PictureBox();
			this.txtPresetName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.txtPresetDescription = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.opPresetType = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.cmdSavePreset = new Infragistics.Win.Misc.UltraButton();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.txtPresetName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPresetDescription)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.opPresetType)).BeginInit();
			this.SuspendLayout();
			// 
			// pictureBox8
			// 
			this.pictureBox8.AccessibleDescription = ((string)(resources.GetObject("pictureBox8.AccessibleDescription")));
			this.pictureBox8.AccessibleName = ((string)(resources.GetObject("pictureBox8.AccessibleName")));
			this.pictureBox8.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBox8.Anchor")));
			this.pictureBox8.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox8.BackgroundImage")));
			this.pictureBox8.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBox8.Dock")));
			this.pictureBox8.Enabled = ((bool)(resources.GetObject("pictureBox8.Enabled")));
			this.pictureBox8.Font = ((System.Drawing.Font)(resources.GetObject("pictureBox8.Font")));
			this.pictureBox8.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox8.Image")));
			this.pictureBox8.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBox8.ImeMode")));
			this.pictureBox8.Location = ((System.Drawing.Point)(resources.GetObject("pictureBox8.Location")));
			this.pictureBox8.Name = "pictureBox8";
			this.pictureBox8.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBox8.RightToLeft")));
			this.pictureBox8.Size = ((System.Drawing.Size)(resources.GetObject("pictureBox8.Size")));
			this.pictureBox8.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBox8.SizeMode")));
			this.pictureBox8.TabIndex = ((int)(resources.GetObject("pictureBox8.TabIndex")));
			this.pictureBox8.TabStop = false;
			this.pictureBox8.Text = resources.GetString("pictureBox8.Text");
			this.pictureBox8.Visible = ((bool)(resources.GetObject("pictureBox8.Visible")));
			// 
			// txtPresetName
			// 
			this.txtPresetName.AccessibleDescription = ((string)(resources.GetObject("txtPresetName.AccessibleDescription")));
			this.txtPresetName.AccessibleName = ((string)(resources.GetObject("txtPresetName.AccessibleName")));
			this.txtPresetName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtPresetName.Anchor")));
			this.txtPresetName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtPresetName.BackgroundImage")));
			this.txtPresetName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtPresetName.Dock")));
			this.txtPresetName.Enabled = ((bool)(resources.GetObject("txtPresetName.Enabled")));
			this.txtPresetName.Font = ((System.Drawing.Font)(resources.GetObject("txtPresetName.Font")));
			this.txtPresetName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtPresetName.ImeMode")));
			this.txtPresetName.Location = ((System.Drawing.Point)(resources.GetObject("txtPresetName.Location")));
			this.txtPresetName.Name = "txtPresetName";
			this.txtPresetName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtPresetName.RightToLeft")));
			this.txtPresetName.Size = ((System.Drawing.Size)(resources.GetObject("txtPresetName.Size")));
			this.txtPresetName.TabIndex = ((int)(resources.GetObject("txtPresetName.TabIndex")));
			this.txtPresetName.Text = ((string)(resources.GetObject("txtPresetName.Text")));
			this.txtPresetName.Visible = ((bool)(resources.GetObject("txtPresetName.Visible")));
			this.txtPresetName.ValueChanged += new System.EventHandler(this.txtPresetName_ValueChanged);
			// 
			// ultraLabel4
			// 
			this.ultraLabel4.AccessibleDescription = ((string)(resources.GetObject("ultraLabel4.AccessibleDescription")));
			this.ultraLabel4.AccessibleName = ((string)(resources.GetObject("ultraLabel4.AccessibleName")));
			this.ultraLabel4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ultraLabel4.Anchor")));
			this.ultraLabel4.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ultraLabel4.BackgroundImage")));
			this.ultraLabel4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ultraLabel4.Dock")));
			this.ultraLabel4.Enabled = ((bool)(resources.GetObject("ultraLabel4.Enabled")));
			this.ultraLabel4.Font = ((System.Drawing.Font)(resources.GetObject("ultraLabel4.Font")));
			this.ultraLabel4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ultraLabel4.ImeMode")));
			this.ultraLabel4.Location = ((System.Drawing.Point)(resources.GetObject("ultraLabel4.Location")));
			this.ultraLabel4.Name = "ultraLabel4";
			this.ultraLabel4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ultraLabel4.RightToLeft")));
			this.ultraLabel4.Size = ((System.Drawing.Size)(resources.GetObject("ultraLabel4.Size")));
			this.ultraLabel4.TabIndex = ((int)(resources.GetObject("ultraLabel4.TabIndex")));
			this.ultraLabel4.Text = resources.GetString("ultraLabel4.Text");
			this.ultraLabel4.Visible = ((bool)(resources.GetObject("ultraLabel4.Visible")));
			// 
			// ultraLabel2
			// 
			this.ultraLabel2.AccessibleDescription = ((string)(resources.GetObject("ultraLabel2.AccessibleDescription")));
			this.ultraLabel2.AccessibleName = ((string)(resources.GetObject("ultraLabel2.AccessibleName")));
			this.ultraLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ultraLabel2.Anchor")));
			this.ultraLabel2.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ultraLabel2.BackgroundImage")));
			this.ultraLabel2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ultraLabel2.Dock")));
			this.ultraLabel2.Enabled = ((bool)(resources.GetObject("ultraLabel2.Enabled")));
			this.ultraLabel2.Font = ((System.Drawing.Font)(resources.GetObject("ultraLabel2.Font")));
			this.ultraLabel2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ultraLabel2.ImeMode")));
			this.ultraLabel2.Location = ((System.Drawing.Point)(resources.GetObject("ultraLabel2.Location")));
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ultraLabel2.RightToLeft")));
			this.ultraLabel2.Size = ((System.Drawing.Size)(resources.GetObject("ultraLabel2.Size")));
			this.ultraLabel2.TabIndex = ((int)(resources.GetObject("ultraLabel2.TabIndex")));
			this.ultraLabel2.Text = resources.GetString("ultraLabel2.Text");
			this.ultraLabel2.Visible = ((bool)(resources.GetObject("ultraLabel2.Visible")));
			// 
			// txtPresetDescription
			// 
			this.txtPresetDescription.AccessibleDescription = ((string)(resources.GetObject("txtPresetDescription.AccessibleDescription")));
			this.txtPresetDescription.AccessibleName = ((string)(resources.GetObject("txtPresetDescription.AccessibleName")));
			this.txtPresetDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtPresetDescription.Anchor")));
			this.txtPresetDescription.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtPresetDescription.BackgroundImage")));
			this.txtPresetDescription.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtPresetDescription.Dock")));
			this.txtPresetDescription.Enabled = ((bool)(resources.GetObject("txtPresetDescription.Enabled")));
			this.txtPresetDescription.Font = ((System.Drawing.Font)(resources.GetObject("txtPresetDescription.Font")));
			this.txtPresetDescription.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtPresetDescription.ImeMode")));
			this.txtPresetDescription.Location = ((System.Drawing.Point)(resources.GetObject("txtPresetDescription.Location")));
			this.txtPresetDescription.Multiline = true;
			this.txtPresetDescription.Name = "txtPresetDescription";
			this.txtPresetDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtPresetDescription.RightToLeft")));
			this.txtPresetDescription.Size = ((System.Drawing.Size)(resources.GetObject("txtPresetDescription.Size")));
			this.txtPresetDescription.TabIndex = ((int)(resources.GetObject("txtPresetDescription.TabIndex")));
			this.txtPresetDescription.Text = ((string)(resources.GetObject("txtPresetDescription.Text")));
			this.txtPresetDescription.Visible = ((bool)(resources.GetObject("txtPresetDescription.Visible")));
			this.txtPresetDescription.ValueChanged += new System.EventHandler(this.txtPresetDescription_ValueChanged);
			// 
			// ultraLabel3
			// 
			this.ultraLabel3.AccessibleDescription = ((string)(resources.GetObject("ultraLabel3.AccessibleDescription")));
			this.ultraLabel3.AccessibleName = ((string)(resources.GetObject("ultraLabel3.AccessibleName")));
			this.ultraLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ultraLabel3.Anchor")));
			this.ultraLabel3.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ultraLabel3.BackgroundImage")));
			this.ultraLabel3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ultraLabel3.Dock")));
			this.ultraLabel3.Enabled = ((bool)(resources.GetObject("ultraLabel3.Enabled")));
			this.ultraLabel3.Font = ((System.Drawing.Font)(resources.GetObject("ultraLabel3.Font")));
			this.ultraLabel3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ultraLabel3.ImeMode")));
			this.ultraLabel3.Location = ((System.Drawing.Point)(resources.GetObject("ultraLabel3.Location")));
			this.ultraLabel3.Name = "ultraLabel3";
			this.ultraLabel3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ultraLabel3.RightToLeft")));
			this.ultraLabel3.Size = ((System.Drawing.Size)(resources.GetObject("ultraLabel3.Size")));
			this.ultraLabel3.TabIndex = ((int)(resources.GetObject("ultraLabel3.TabIndex")));
			this.ultraLabel3.Text = resources.GetString("ultraLabel3.Text");
			this.ultraLabel3.Visible = ((bool)(resources.GetObject("ultraLabel3.Visible")));
			// 
			// ultraLabel1
			// 
			this.ultraLabel1.AccessibleDescription = ((string)(resources.GetObject("ultraLabel1.AccessibleDescription")));
			this.ultraLabel1.AccessibleName = ((string)(resources.GetObject("ultraLabel1.AccessibleName")));
			this.ultraLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ultraLabel1.Anchor")));
			this.ultraLabel1.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ultraLabel1.BackgroundImage")));
			this.ultraLabel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ultraLabel1.Dock")));
			this.ultraLabel1.Enabled = ((bool)(resources.GetObject("ultraLabel1.Enabled")));
			this.ultraLabel1.Font = ((System.Drawing.Font)(resources.GetObject("ultraLabel1.Font")));
			this.ultraLabel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ultraLabel1.ImeMode")));
			this.ultraLabel1.Location = ((System.Drawing.Point)(resources.GetObject("ultraLabel1.Location")));
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ultraLabel1.RightToLeft")));
			this.ultraLabel1.Size = ((System.Drawing.Size)(resources.GetObject("ultraLabel1.Size")));
			this.ultraLabel1.TabIndex = ((int)(resources.GetObject("ultraLabel1.TabIndex")));
			this.ultraLabel1.Text = resources.GetString("ultraLabel1.Text");
			this.ultraLabel1.Visible = ((bool)(resources.GetObject("ultraLabel1.Visible")));
			// 
			// opPresetType
			// 
			this.opPresetType.AccessibleDescription = ((string)(resources.GetObject("opPresetType.AccessibleDescription")));
			this.opPresetType.AccessibleName = ((string)(resources.GetObject("opPresetType.AccessibleName")));
			this.opPresetType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("opPresetType.Anchor")));
			this.opPresetType.BackColor = System.Drawing.Color.Transparent;
			this.opPresetType.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("opPresetType.BackgroundImage")));
			this.opPresetType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("opPresetType.Dock")));
			this.opPresetType.Enabled = ((bool)(resources.GetObject("opPresetType.Enabled")));
			this.opPresetType.Font = ((System.Drawing.Font)(resources.GetObject("opPresetType.Font")));
			this.opPresetType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("opPresetType.ImeMode")));
			this.opPresetType.ItemAppearance = appearance1;
			valueListItem1.DisplayText = "Look";
			valueListItem2.DisplayText = "Behavior";
			valueListItem3.DisplayText = "Both";
			this.opPresetType.Items.Add(valueListItem1);
			this.opPresetType.Items.Add(valueListItem2);
			this.opPresetType.Items.Add(valueListItem3);
			this.opPresetType.ItemSpacingVertical = 12;
			this.opPresetType.Location = ((System.Drawing.Point)(resources.GetObject("opPresetType.Location")));
			this.opPresetType.Name = "opPresetType";
			this.opPresetType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("opPresetType.RightToLeft")));
			this.opPresetType.Size = ((System.Drawing.Size)(resources.GetObject("opPresetType.Size")));
			this.opPresetType.TabIndex = ((int)(resources.GetObject("opPresetType.TabIndex")));
			this.opPresetType.Text = resources.GetString("opPresetType.Text");
			this.opPresetType.Visible = ((bool)(resources.GetObject("opPresetType.Visible")));
			this.opPresetType.ValueChanged += new System.EventHandler(this.opPresetType_ValueChanged);
			// 
			// cmdSavePreset
			// 
			this.cmdSavePreset.AccessibleDescription = ((string)(resources.GetObject("cmdSavePreset.AccessibleDescription")));
			this.cmdSavePreset.AccessibleName = ((string)(resources.GetObject("cmdSavePreset.AccessibleName")));
			this.cmdSavePreset.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cmdSavePreset.Anchor")));
			this.cmdSavePreset.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cmdSavePreset.BackgroundImage")));
			this.cmdSavePreset.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cmdSavePreset.Dock")));
			this.cmdSavePreset.Enabled = ((bool)(resources.GetObject("cmdSavePreset.Enabled")));
			this.cmdSavePreset.Font = ((System.Drawing.Font)(resources.GetObject("cmdSavePreset.Font")));
			this.cmdSavePreset.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cmdSavePreset.ImeMode")));
			this.cmdSavePreset.Location = ((System.Drawing.Point)(resources.GetObject("cmdSavePreset.Location")));
			this.cmdSavePreset.Name = "cmdSavePreset";
			this.cmdSavePreset.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cmdSavePreset.RightToLeft")));
			this.cmdSavePreset.Size = ((System.Drawing.Size)(resources.GetObject("cmdSavePreset.Size")));
			this.cmdSavePreset.TabIndex = ((int)(resources.GetObject("cmdSavePreset.TabIndex")));
			this.cmdSavePreset.Text = resources.GetString("cmdSavePreset.Text");
			this.cmdSavePreset.Visible = ((bool)(resources.GetObject("cmdSavePreset.Visible")));
			this.cmdSavePreset.Click += new System.EventHandler(this.cmdSavePreset_Click);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.FileName = "doc1";
			this.saveFileDialog1.Filter = resources.GetString("saveFileDialog1.Filter");
			this.saveFileDialog1.Title = resources.GetString("saveFileDialog1.Title");
			// 
			// PresetsOptionsDialog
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
																		  this.pictureBox8,
																		  this.txtPresetName,
																		  this.ultraLabel4,
																		  this.ultraLabel2,
																		  this.txtPresetDescription,
																		  this.ultraLabel3,
																		  this.ultraLabel1,
																		  this.opPresetType,
																		  this.cmdSavePreset});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "PresetsOptionsDialog";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			((System.ComponentModel.ISupportInitialize)(this.txtPresetName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtPresetDescription)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.opPresetType)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Both fields start empty, so the Save check fails until the user types a name and a
		/// description.
		/// </summary>
		private void InitializeModifiableFields()
		{
			// Clear Values
			txtPresetName.Text = String.Empty;
			txtPresetDescription.Text = String.Empty;
		}

		#region Auxiliary Methods
		
		/// <summary>
		/// Each ValueChanged handler below calls this. Example: with Look checked, a name of "Grid"
		/// and an empty description, the description test fails and Save stays disabled. Typing
		/// "Blue grid" into the description enables Save.
		/// </summary>
		private void SetButtonsEnabledStatus()
		{
			// Save needs a checked type and a name and description that are not empty or
			// whitespace only. For example, a name of "   " keeps the button disabled.
			cmdSavePreset.Enabled = opPresetType.CheckedIndex > -1 && 
				txtPresetName.Text != null &&
				txtPresetName.Text.Trim().Length > 0 &&
				txtPresetDescription.Text != null && 
                txtPresetDescription.Text.Trim().Length > 0;
		}

		#endregion
		#region Events Handlers
		#region Buttons

		/// <summary>
		/// The flow is: resolve the presets folder, show the save dialog, and write the preset only
		/// if the user confirms.
		/// </summary>
		private void cmdSavePreset_Click(object sender, System.EventArgs e)
		{
			//First, Browse for the filename
            PresetsManager presetManager = new PresetsManager();

            //This will create the folder if it does not exist.
            DirectoryInfo presetsFolderForType = presetManager.GetPresetsFolderForType(targetControl.GetType().Name, PresetsPlatform.Web, true);

            // The preset name is suggested as the file name. AddExtension and DefaultExt then
            // append ".xml" when the user types none.
            saveFileDialog1.FileName = txtPresetName.Text;
            // Starting the file dialog in the presets folder suggests a path such as that folder
            // plus the preset name.
            saveFileDialog1.InitialDirectory = presetsFolderForType != null ? presetsFolderForType.FullName : String.Empty;
            string fileName = presetsFolderForType.FullName + "\\" + txtPresetName.Text;

            saveFileDialog1.AddExtension = true;
            saveFileDialog1.DefaultExt = "xml";
            // This replaces the filter loaded from resources in InitializeComponent.
            saveFileDialog1.Filter = "Xml Preset files (*.xml)|*.xml";
            // The file dialog is modal and owned by this form, so execution waits here until the
            // user confirms or cancels.
            DialogResult saveFileResult = saveFileDialog1.ShowDialog(this);

            //Then, Save it
            if (saveFileResult == DialogResult.OK)
            {
                // Any failure while saving is shown to the user with its message instead of being
                // thrown back to the caller.
                try
                {
                    // The path the user confirmed replaces the one built earlier. For example, a
                    // name of "Blue" accepted as is becomes "Blue.xml" in the presets folder
                    // because of AddExtension.
                    fileName = saveFileDialog1.FileName;
                    // The value -1 stands for "Both" here and in the constructor. It is also the
                    // fallback if the checked index matches no case, although the save button
                    // stays disabled while nothing is checked.
                    PresetType presetType = PresetType.Both;


                    // Indexes 0, 1 and 2 follow the order the items are added in
                    // InitializeComponent and the mapping in the constructor. All three must
                    // change together.
                    switch (opPresetType.CheckedIndex)
                    {
                        case 0: // Look
                            presetType = PresetType.Look;
                            break;

                        case 1: // Behavior
                            presetType = PresetType.Behavior;
                            break;

                        case 2: // Both
                            presetType = PresetType.Both;
                            break;
                    }
                    // The name and description typed here are stored in the preset, separately
                    // from the chosen file name.
                    Serializer.SavePreset(targetControl as ISupportPresetSerialization, fileName, txtPresetName.Text, txtPresetDescription.Text, presetType);

                    //Show Success Message
                    string message = SR.GetString("PresetsOptionsDialog_PresetSaved", txtPresetName.Text);
                    string caption = SR.GetString("PresetOptionsDialog_PresetSaved_Title");
                    MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    // The exception's own message is placed into the localized error text, so the
                    // user sees the underlying cause.
                    string message = SR.GetString("LE_PresetOptionsDialog_SaveError", ex.Message);
                    string caption = SR.GetString("LE_PresetOptionsDialog_SaveError_Title");
                    MessageBox.Show( this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    // The dialog closes after the success or error message is shown. It stays open
                    // only when the file dialog is cancelled.
                    Close();
                }
            }
		}

		#endregion // Buttons
		#region Option sets
		private void opPresetType_ValueChanged(object sender, System.EventArgs e)
		{
			SetButtonsEnabledStatus();
		}
		#endregion // Option sets
		
		#region Edit Fields		
		/// <summary>
		/// The name, description and type handlers all delegate to one check, so the Save rule
		/// stays in one place.
		/// </summary>
		private void txtPresetName_ValueChanged(object sender, System.EventArgs e)
		{
			SetButtonsEnabledStatus();
		}

		private void txtPresetDescription_ValueChanged(object sender, System.EventArgs e)
		{
			SetButtonsEnabledStatus();
		}

		#endregion // Edit Fields		
   
        private void cmdOK_Click(object sender, System.EventArgs e)
        {
            Close();
        }

		#endregion // Events Handlers

	}
}
