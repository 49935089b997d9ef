/*
 * A design-time Windows Forms panel for editing a WebDayView control's properties, built on
 * SmartFeaturePicker. The constructor hands the control to the base class and builds the widgets,
 * whose layout and text all come from the class's resource file. OnInitializeValues copies the
 * control's current values into the widgets. Each change handler then writes the new value
 * straight into the WebDayView and sets IsDirty, so edits reach the control as they happen; the
 * apply and cancel overrides do nothing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.WebUI.Design;
using Infragistics.WebUI.WebSchedule;




namespace Infragistics.WebUI.WebSchedule.Design
{
	/// <summary>
	/// Summary description for WebDayViewFeaturePicker.
	/// </summary>
	public class WebDayViewFeaturePicker : Infragistics.WebUI.Design.SmartFeaturePicker
    {
        #region Member Variables

        private System.Windows.Forms.Label ActivityWidthMinimumLabel;
        private System.Windows.Forms.TextBox ActivityWidthMinimum;
		private System.Windows.Forms.Label TimeSlotLabelTypeLabel;
        private Infragistics.WebUI.Design.EnumSelector TimeSlotLabelType;
        private System.Windows.Forms.CheckBox CaptionHeaderVisible;
        private System.Windows.Forms.CheckBox EnableAutoActivityDialog;
        private System.Windows.Forms.CheckBox EnableActivityResizing;
        private System.Windows.Forms.CheckBox EnableActivityMoving;
        private System.Windows.Forms.CheckBox TimeSlotLabelAreaVisible;
		private System.Windows.Forms.Label ActivityHeightMinimumLabel;
		private System.Windows.Forms.Label TimeSlotInervalLabel;
        private System.Windows.Forms.TextBox ActivityHeightMinimum;
        private System.Windows.Forms.CheckBox NavigationButtonsVisible;
        private Infragistics.WebUI.Design.EnumSelector TimeSlotInterval;
		/// <summary>
		/// Nothing in this class assigns this container, so it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.Container components;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.PictureBox pictureBox1;
	    #endregion

        /// <summary>
        /// The WebDayView passed here becomes the base class's SmartWebControl, which the
        /// WebDayView property reads back.
        /// </summary>
        public WebDayViewFeaturePicker( Infragistics.WebUI.Design.SmartControlDesignerForm smartControlDesignerForm,  WebDayView webdayview) : base(smartControlDesignerForm,webdayview)
		{
			InitializeComponent();
        }

		/// <summary>
		/// Owned components are released only on an explicit dispose, not from a finalizer; the
		/// base dispose runs in both cases.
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
			base.Dispose( disposing );
		}

        /// <summary>
        /// The 'as' cast yields null if SmartWebControl is not a WebDayView, and every handler and
        /// OnInitializeValues dereference this without a check.
        /// </summary>
        public WebDayView WebDayView
        {
            get { return this.SmartWebControl as WebDayView; }
        }

        #region InitializeComponent

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Infragistics.WebUI.WebSchedule.Design.WebDayViewFeaturePicker));
            this.ActivityWidthMinimumLabel = new System.Windows.Forms.Label();
            this.ActivityWidthMinimum = new System.Windows.Forms.TextBox();
            this.TimeSlotLabelTypeLabel = new System.Windows.Forms.Label();
            this.TimeSlotLabelType = new Infragistics.WebUI.Design.EnumSelector();
            this.CaptionHeaderVisible = new System.Windows.Forms.CheckBox();
            this.EnableAutoActivityDialog = new System.Windows.Forms.CheckBox();
            this.EnableActivityResizing = new System.Windows.Forms.CheckBox();
            this.EnableActivityMoving = new System.Windows.Forms.CheckBox();
            this.TimeSlotLabelAreaVisible = new System.Windows.Forms.CheckBox();
            this.ActivityHeightMinimumLabel = new System.Windows.Forms.Label();
            this.ActivityHeightMinimum = new System.Windows.Forms.TextBox();
            this.NavigationButtonsVisible = new System.Windows.Forms.CheckBox();
            this.TimeSlotInervalLabel = new System.Windows.Forms.Label();
            this.TimeSlotInterval = new Infragistics.WebUI.Design.EnumSelector();
            this.label7 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // ActivityWidthMinimumLabel
            // 
            this.ActivityWidthMinimumLabel.AccessibleDescription = ((string)(resources.GetObject("ActivityWidthMinimumLabel.AccessibleDescription")));
            this.ActivityWidthMinimumLabel.AccessibleName = ((string)(resources.GetObject("ActivityWidthMinimumLabel.AccessibleName")));
            this.ActivityWidthMinimumLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ActivityWidthMinimumLabel.Anchor")));
            this.ActivityWidthMinimumLabel.AutoSize = ((bool)(resources.GetObject("ActivityWidthMinimumLabel.AutoSize")));
            this.ActivityWidthMinimumLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ActivityWidthMinimumLabel.Dock")));
            this.ActivityWidthMinimumLabel.Enabled = ((bool)(resources.GetObject("ActivityWidthMinimumLabel.Enabled")));
            this.ActivityWidthMinimumLabel.Font = ((System.Drawing.Font)(resources.GetObject("ActivityWidthMinimumLabel.Font")));
            this.ActivityWidthMinimumLabel.Image = ((System.Drawing.Image)(resources.GetObject("ActivityWidthMinimumLabel.Image")));
            this.ActivityWidthMinimumLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ActivityWidthMinimumLabel.ImageAlign")));
            this.ActivityWidthMinimumLabel.ImageIndex = ((int)(resources.GetObject("ActivityWidthMinimumLabel.ImageIndex")));
            this.ActivityWidthMinimumLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ActivityWidthMinimumLabel.ImeMode")));
            this.ActivityWidthMinimumLabel.Location = ((System.Drawing.Point)(resources.GetObject("ActivityWidthMinimumLabel.Location")));
            this.ActivityWidthMinimumLabel.Name = "ActivityWidthMinimumLabel";
            this.ActivityWidthMinimumLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ActivityWidthMinimumLabel.RightToLeft")));
            this.ActivityWidthMinimumLabel.Size = ((System.Drawing.Size)(resources.GetObject("ActivityWidthMinimumLabel.Size")));
            this.ActivityWidthMinimumLabel.TabIndex = ((int)(resources.GetObject("ActivityWidthMinimumLabel.TabIndex")));
            this.ActivityWidthMinimumLabel.Text = resources.GetString("ActivityWidthMinimumLabel.Text");
            this.ActivityWidthMinimumLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ActivityWidthMinimumLabel.TextAlign")));
            this.ActivityWidthMinimumLabel.Visible = ((bool)(resources.GetObject("ActivityWidthMinimumLabel.Visible")));
            // 
            // ActivityWidthMinimum
            // 
            this.ActivityWidthMinimum.AccessibleDescription = ((string)(resources.GetObject("ActivityWidthMinimum.AccessibleDescription")));
            this.ActivityWidthMinimum.AccessibleName = ((string)(resources.GetObject("ActivityWidthMinimum.AccessibleName")));
            this.ActivityWidthMinimum.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ActivityWidthMinimum.Anchor")));
            this.ActivityWidthMinimum.AutoSize = ((bool)(resources.GetObject("ActivityWidthMinimum.AutoSize")));
            this.ActivityWidthMinimum.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ActivityWidthMinimum.BackgroundImage")));
            this.ActivityWidthMinimum.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ActivityWidthMinimum.Dock")));
            this.ActivityWidthMinimum.Enabled = ((bool)(resources.GetObject("ActivityWidthMinimum.Enabled")));
            this.ActivityWidthMinimum.Font = ((System.Drawing.Font)(resources.GetObject("ActivityWidthMinimum.Font")));
            this.ActivityWidthMinimum.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ActivityWidthMinimum.ImeMode")));
            this.ActivityWidthMinimum.Location = ((System.Drawing.Point)(resources.GetObject("ActivityWidthMinimum.Location")));
            this.ActivityWidthMinimum.MaxLength = ((int)(resources.GetObject("ActivityWidthMinimum.MaxLength")));
            this.ActivityWidthMinimum.Multiline = ((bool)(resources.GetObject("ActivityWidthMinimum.Multiline")));
            this.ActivityWidthMinimum.Name = "ActivityWidthMinimum";
            this.ActivityWidthMinimum.PasswordChar = ((char)(resources.GetObject("ActivityWidthMinimum.PasswordChar")));
            this.ActivityWidthMinimum.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ActivityWidthMinimum.RightToLeft")));
            this.ActivityWidthMinimum.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("ActivityWidthMinimum.ScrollBars")));
            this.ActivityWidthMinimum.Size = ((System.Drawing.Size)(resources.GetObject("ActivityWidthMinimum.Size")));
            this.ActivityWidthMinimum.TabIndex = ((int)(resources.GetObject("ActivityWidthMinimum.TabIndex")));
            this.ActivityWidthMinimum.Text = resources.GetString("ActivityWidthMinimum.Text");
            this.ActivityWidthMinimum.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("ActivityWidthMinimum.TextAlign")));
            this.ActivityWidthMinimum.Visible = ((bool)(resources.GetObject("ActivityWidthMinimum.Visible")));
            this.ActivityWidthMinimum.WordWrap = ((bool)(resources.GetObject("ActivityWidthMinimum.WordWrap")));
            this.ActivityWidthMinimum.TextChanged += new System.EventHandler(this.ActivityWidthMinimum_TextChanged);
            // 
            // TimeSlotLabelTypeLabel
            // 
            this.TimeSlotLabelTypeLabel.AccessibleDescription = ((string)(resources.GetObject("TimeSlotLabelTypeLabel.AccessibleDescription")));
            this.TimeSlotLabelTypeLabel.AccessibleName = ((string)(resources.GetObject("TimeSlotLabelTypeLabel.AccessibleName")));
            this.TimeSlotLabelTypeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("TimeSlotLabelTypeLabel.Anchor")));
            this.TimeSlotLabelTypeLabel.AutoSize = ((bool)(resources.GetObject("TimeSlotLabelTypeLabel.AutoSize")));
            this.TimeSlotLabelTypeLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("TimeSlotLabelTypeLabel.Dock")));
            this.TimeSlotLabelTypeLabel.Enabled = ((bool)(resources.GetObject("TimeSlotLabelTypeLabel.Enabled")));
            this.TimeSlotLabelTypeLabel.Font = ((System.Drawing.Font)(resources.GetObject("TimeSlotLabelTypeLabel.Font")));
            this.TimeSlotLabelTypeLabel.Image = ((System.Drawing.Image)(resources.GetObject("TimeSlotLabelTypeLabel.Image")));
            this.TimeSlotLabelTypeLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("TimeSlotLabelTypeLabel.ImageAlign")));
            this.TimeSlotLabelTypeLabel.ImageIndex = ((int)(resources.GetObject("TimeSlotLabelTypeLabel.ImageIndex")));
            this.TimeSlotLabelTypeLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("TimeSlotLabelTypeLabel.ImeMode")));
            this.TimeSlotLabelTypeLabel.Location = ((System.Drawing.Point)(resources.GetObject("TimeSlotLabelTypeLabel.Location")));
            this.TimeSlotLabelTypeLabel.Name = "TimeSlotLabelTypeLabel";
            this.TimeSlotLabelTypeLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("TimeSlotLabelTypeLabel.RightToLeft")));
            this.TimeSlotLabelTypeLabel.Size = ((System.Drawing.Size)(resources.GetObject("TimeSlotLabelTypeLabel.Size")));
            this.TimeSlotLabelTypeLabel.TabIndex = ((int)(resources.GetObject("TimeSlotLabelTypeLabel.TabIndex")));
            this.TimeSlotLabelTypeLabel.Text = resources.GetString("TimeSlotLabelTypeLabel.Text");
            this.TimeSlotLabelTypeLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("TimeSlotLabelTypeLabel.TextAlign")));
            this.TimeSlotLabelTypeLabel.Visible = ((bool)(resources.GetObject("TimeSlotLabelTypeLabel.Visible")));
            // 
            // TimeSlotLabelType
            // 
            this.TimeSlotLabelType.AccessibleDescription = ((string)(resources.GetObject("TimeSlotLabelType.AccessibleDescription")));
            this.TimeSlotLabelType.AccessibleName = ((string)(resources.GetObject("TimeSlotLabelType.AccessibleName")));
            this.TimeSlotLabelType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("TimeSlotLabelType.Anchor")));
            this.TimeSlotLabelType.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("TimeSlotLabelType.BackgroundImage")));
            this.TimeSlotLabelType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("TimeSlotLabelType.Dock")));
            this.TimeSlotLabelType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TimeSlotLabelType.Enabled = ((bool)(resources.GetObject("TimeSlotLabelType.Enabled")));
            this.TimeSlotLabelType.Font = ((System.Drawing.Font)(resources.GetObject("TimeSlotLabelType.Font")));
            this.TimeSlotLabelType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("TimeSlotLabelType.ImeMode")));
            this.TimeSlotLabelType.IntegralHeight = ((bool)(resources.GetObject("TimeSlotLabelType.IntegralHeight")));
            this.TimeSlotLabelType.ItemHeight = ((int)(resources.GetObject("TimeSlotLabelType.ItemHeight")));
            this.TimeSlotLabelType.Location = ((System.Drawing.Point)(resources.GetObject("TimeSlotLabelType.Location")));
            this.TimeSlotLabelType.MaxDropDownItems = ((int)(resources.GetObject("TimeSlotLabelType.MaxDropDownItems")));
            this.TimeSlotLabelType.MaxLength = ((int)(resources.GetObject("TimeSlotLabelType.MaxLength")));
            this.TimeSlotLabelType.Name = "TimeSlotLabelType";
            this.TimeSlotLabelType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("TimeSlotLabelType.RightToLeft")));
            this.TimeSlotLabelType.Size = ((System.Drawing.Size)(resources.GetObject("TimeSlotLabelType.Size")));
            this.TimeSlotLabelType.TabIndex = ((int)(resources.GetObject("TimeSlotLabelType.TabIndex")));
            this.TimeSlotLabelType.Text = resources.GetString("TimeSlotLabelType.Text");
            this.TimeSlotLabelType.Visible = ((bool)(resources.GetObject("TimeSlotLabelType.Visible")));
            this.TimeSlotLabelType.SelectedIndexChanged += new System.EventHandler(this.TimeSlotLabelType_SelectedIndexChanged);
            // 
            // CaptionHeaderVisible
            // 
            this.CaptionHeaderVisible.AccessibleDescription = ((string)(resources.GetObject("CaptionHeaderVisible.AccessibleDescription")));
            this.CaptionHeaderVisible.AccessibleName = ((string)(resources.GetObject("CaptionHeaderVisible.AccessibleName")));
            this.CaptionHeaderVisible.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CaptionHeaderVisible.Anchor")));
            this.CaptionHeaderVisible.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("CaptionHeaderVisible.Appearance")));
            this.CaptionHeaderVisible.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CaptionHeaderVisible.BackgroundImage")));
            this.CaptionHeaderVisible.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("CaptionHeaderVisible.CheckAlign")));
            this.CaptionHeaderVisible.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CaptionHeaderVisible.Dock")));
            this.CaptionHeaderVisible.Enabled = ((bool)(resources.GetObject("CaptionHeaderVisible.Enabled")));
            this.CaptionHeaderVisible.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("CaptionHeaderVisible.FlatStyle")));
            this.CaptionHeaderVisible.Font = ((System.Drawing.Font)(resources.GetObject("CaptionHeaderVisible.Font")));
            this.CaptionHeaderVisible.Image = ((System.Drawing.Image)(resources.GetObject("CaptionHeaderVisible.Image")));
            this.CaptionHeaderVisible.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("CaptionHeaderVisible.ImageAlign")));
            this.CaptionHeaderVisible.ImageIndex = ((int)(resources.GetObject("CaptionHeaderVisible.ImageIndex")));
            this.CaptionHeaderVisible.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CaptionHeaderVisible.ImeMode")));
            this.CaptionHeaderVisible.Location = ((System.Drawing.Point)(resources.GetObject("CaptionHeaderVisible.Location")));
            this.CaptionHeaderVisible.Name = "CaptionHeaderVisible";
            this.CaptionHeaderVisible.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CaptionHeaderVisible.RightToLeft")));
            this.CaptionHeaderVisible.Size = ((System.Drawing.Size)(resources.GetObject("CaptionHeaderVisible.Size")));
            this.CaptionHeaderVisible.TabIndex = ((int)(resources.GetObject("CaptionHeaderVisible.TabIndex")));
            this.CaptionHeaderVisible.Text = resources.GetString("CaptionHeaderVisible.Text");
            this.CaptionHeaderVisible.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("CaptionHeaderVisible.TextAlign")));
            this.CaptionHeaderVisible.Visible = ((bool)(resources.GetObject("CaptionHeaderVisible.Visible")));
            this.CaptionHeaderVisible.CheckedChanged += new System.EventHandler(this.CaptionHeaderVisible_CheckedChanged);
            // 
            // EnableAutoActivityDialog
            // 
            this.EnableAutoActivityDialog.AccessibleDescription = ((string)(resources.GetObject("EnableAutoActivityDialog.AccessibleDescription")));
            this.EnableAutoActivityDialog.AccessibleName = ((string)(resources.GetObject("EnableAutoActivityDialog.AccessibleName")));
            this.EnableAutoActivityDialog.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("EnableAutoActivityDialog.Anchor")));
            this.EnableAutoActivityDialog.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("EnableAutoActivityDialog.Appearance")));
            this.EnableAutoActivityDialog.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("EnableAutoActivityDialog.BackgroundImage")));
            this.EnableAutoActivityDialog.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("EnableAutoActivityDialog.CheckAlign")));
            this.EnableAutoActivityDialog.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("EnableAutoActivityDialog.Dock")));
            this.EnableAutoActivityDialog.Enabled = ((bool)(resources.GetObject("EnableAutoActivityDialog.Enabled")));
            this.EnableAutoActivityDialog.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("EnableAutoActivityDialog.FlatStyle")));
            this.EnableAutoActivityDialog.Font = ((System.Drawing.Font)(resources.GetObject("EnableAutoActivityDialog.Font")));
            this.EnableAutoActivityDialog.Image = ((System.Drawing.Image)(resources.GetObject("EnableAutoActivityDialog.Image")));
            this.EnableAutoActivityDialog.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("EnableAutoActivityDialog.ImageAlign")));
            this.EnableAutoActivityDialog.ImageIndex = ((int)(resources.GetObject("EnableAutoActivityDialog.ImageIndex")));
            this.EnableAutoActivityDialog.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("EnableAutoActivityDialog.ImeMode")));
            this.EnableAutoActivityDialog.Location = ((System.Drawing.Point)(resources.GetObject("EnableAutoActivityDialog.Location")));
            this.EnableAutoActivityDialog.Name = "EnableAutoActivityDialog";
            this.EnableAutoActivityDialog.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("EnableAutoActivityDialog.RightToLeft")));
            this.EnableAutoActivityDialog.Size = ((System.Drawing.Size)(resources.GetObject("EnableAutoActivityDialog.Size")));
            this.EnableAutoActivityDialog.TabIndex = ((int)(resources.GetObject("EnableAutoActivityDialog.TabIndex")));
            this.EnableAutoActivityDialog.Text = resources.GetString("EnableAutoActivityDialog.Text");
            this.EnableAutoActivityDialog.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("EnableAutoActivityDialog.TextAlign")));
            this.EnableAutoActivityDialog.Visible = ((bool)(resources.GetObject("EnableAutoActivityDialog.Visible")));
            this.EnableAutoActivityDialog.CheckedChanged += new System.EventHandler(this.EnableAutoActivityDialog_CheckedChanged);
            // 
            // EnableActivityResizing
            // 
            this.EnableActivityResizing.AccessibleDescription = ((string)(resources.GetObject("EnableActivityResizing.AccessibleDescription")));
            this.EnableActivityResizing.AccessibleName = ((string)(resources.GetObject("EnableActivityResizing.AccessibleName")));
            this.EnableActivityResizing.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("EnableActivityResizing.Anchor")));
            this.EnableActivityResizing.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("EnableActivityResizing.Appearance")));
            this.EnableActivityResizing.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("EnableActivityResizing.BackgroundImage")));
            this.EnableActivityResizing.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("EnableActivityResizing.CheckAlign")));
            this.EnableActivityResizing.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("EnableActivityResizing.Dock")));
            this.EnableActivityResizing.Enabled = ((bool)(resources.GetObject("EnableActivityResizing.Enabled")));
            this.EnableActivityResizing.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("EnableActivityResizing.FlatStyle")));
            this.EnableActivityResizing.Font = ((System.Drawing.Font)(resources.GetObject("EnableActivityResizing.Font")));
            this.EnableActivityResizing.Image = ((System.Drawing.Image)(resources.GetObject("EnableActivityResizing.Image")));
            this.EnableActivityResizing.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("EnableActivityResizing.ImageAlign")));
            this.EnableActivityResizing.ImageIndex = ((int)(resources.GetObject("EnableActivityResizing.ImageIndex")));
            this.EnableActivityResizing.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("EnableActivityResizing.ImeMode")));
            this.EnableActivityResizing.Location = ((System.Drawing.Point)(resources.GetObject("EnableActivityResizing.Location")));
            this.EnableActivityResizing.Name = "EnableActivityResizing";
            this.EnableActivityResizing.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("EnableActivityResizing.RightToLeft")));
            this.EnableActivityResizing.Size = ((System.Drawing.Size)(resources.GetObject("EnableActivityResizing.Size")));
            this.EnableActivityResizing.TabIndex = ((int)(resources.GetObject("EnableActivityResizing.TabIndex")));
            this.EnableActivityResizing.Text = resources.GetString("EnableActivityResizing.Text");
            this.EnableActivityResizing.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("EnableActivityResizing.TextAlign")));
            this.EnableActivityResizing.Visible = ((bool)(resources.GetObject("EnableActivityResizing.Visible")));
            this.EnableActivityResizing.CheckedChanged += new System.EventHandler(this.EnableActivityResizing_CheckedChanged);
            // 
            // EnableActivityMoving
            // 
            this.EnableActivityMoving.AccessibleDescription = ((string)(resources.GetObject("EnableActivityMoving.AccessibleDescription")));
            this.EnableActivityMoving.AccessibleName = ((string)(resources.GetObject("EnableActivityMoving.AccessibleName")));
            this.EnableActivityMoving.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("EnableActivityMoving.Anchor")));
            this.EnableActivityMoving.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("EnableActivityMoving.Appearance")));
            this.EnableActivityMoving.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("EnableActivityMoving.BackgroundImage")));
            this.EnableActivityMoving.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("EnableActivityMoving.CheckAlign")));
            this.EnableActivityMoving.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("EnableActivityMoving.Dock")));
            this.EnableActivityMoving.Enabled = ((bool)(resources.GetObject("EnableActivityMoving.Enabled")));
            this.EnableActivityMoving.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("EnableActivityMoving.FlatStyle")));
            this.EnableActivityMoving.Font = ((System.Drawing.Font)(resources.GetObject("EnableActivityMoving.Font")));
            this.EnableActivityMoving.Image = ((System.Drawing.Image)(resources.GetObject("EnableActivityMoving.Image")));
            this.EnableActivityMoving.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("EnableActivityMoving.ImageAlign")));
            this.EnableActivityMoving.ImageIndex = ((int)(resources.GetObject("EnableActivityMoving.ImageIndex")));
            this.EnableActivityMoving.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("EnableActivityMoving.ImeMode")));
            this.EnableActivityMoving.Location = ((System.Drawing.Point)(resources.GetObject("EnableActivityMoving.Location")));
            this.EnableActivityMoving.Name = "EnableActivityMoving";
            this.EnableActivityMoving.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("EnableActivityMoving.RightToLeft")));
            this.EnableActivityMoving.Size = ((System.Drawing.Size)(resources.GetObject("EnableActivityMoving.Size")));
            this.EnableActivityMoving.TabIndex = ((int)(resources.GetObject("EnableActivityMoving.TabIndex")));
            this.EnableActivityMoving.Text = resources.GetString("EnableActivityMoving.Text");
            this.EnableActivityMoving.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("EnableActivityMoving.TextAlign")));
            this.EnableActivityMoving.Visible = ((bool)(resources.GetObject("EnableActivityMoving.Visible")));
            this.EnableActivityMoving.CheckedChanged += new System.EventHandler(this.EnableActivityMoving_CheckedChanged);
            // 
            // TimeSlotLabelAreaVisible
            // 
            this.TimeSlotLabelAreaVisible.AccessibleDescription = ((string)(resources.GetObject("TimeSlotLabelAreaVisible.AccessibleDescription")));
            this.TimeSlotLabelAreaVisible.AccessibleName = ((string)(resources.GetObject("TimeSlotLabelAreaVisible.AccessibleName")));
            this.TimeSlotLabelAreaVisible.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("TimeSlotLabelAreaVisible.Anchor")));
            this.TimeSlotLabelAreaVisible.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("TimeSlotLabelAreaVisible.Appearance")));
            this.TimeSlotLabelAreaVisible.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("TimeSlotLabelAreaVisible.BackgroundImage")));
            this.TimeSlotLabelAreaVisible.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("TimeSlotLabelAreaVisible.CheckAlign")));
            this.TimeSlotLabelAreaVisible.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("TimeSlotLabelAreaVisible.Dock")));
            this.TimeSlotLabelAreaVisible.Enabled = ((bool)(resources.GetObject("TimeSlotLabelAreaVisible.Enabled")));
            this.TimeSlotLabelAreaVisible.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("TimeSlotLabelAreaVisible.FlatStyle")));
            this.TimeSlotLabelAreaVisible.Font = ((System.Drawing.Font)(resources.GetObject("TimeSlotLabelAreaVisible.Font")));
            this.TimeSlotLabelAreaVisible.Image = ((System.Drawing.Image)(resources.GetObject("TimeSlotLabelAreaVisible.Image")));
            this.TimeSlotLabelAreaVisible.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("TimeSlotLabelAreaVisible.ImageAlign")));
            this.TimeSlotLabelAreaVisible.ImageIndex = ((int)(resources.GetObject("TimeSlotLabelAreaVisible.ImageIndex")));
            this.TimeSlotLabelAreaVisible.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("TimeSlotLabelAreaVisible.ImeMode")));
            this.TimeSlotLabelAreaVisible.Location = ((System.Drawing.Point)(resources.GetObject("TimeSlotLabelAreaVisible.Location")));
            this.TimeSlotLabelAreaVisible.Name = "TimeSlotLabelAreaVisible";
            this.TimeSlotLabelAreaVisible.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("TimeSlotLabelAreaVisible.RightToLeft")));
            this.TimeSlotLabelAreaVisible.Size = ((System.Drawing.Size)(resources.GetObject("TimeSlotLabelAreaVisible.Size")));
            this.TimeSlotLabelAreaVisible.TabIndex = ((int)(resources.GetObject("TimeSlotLabelAreaVisible.TabIndex")));
            this.TimeSlotLabelAreaVisible.Text = resources.GetString("TimeSlotLabelAreaVisible.Text");
            this.TimeSlotLabelAreaVisible.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("TimeSlotLabelAreaVisible.TextAlign")));
            this.TimeSlotLabelAreaVisible.Visible = ((bool)(resources.GetObject("TimeSlotLabelAreaVisible.Visible")));
            this.TimeSlotLabelAreaVisible.CheckedChanged += new System.EventHandler(this.TimeSlotLabelAreaVisible_CheckedChanged);
            // 
            // ActivityHeightMinimumLabel
            // 
            this.ActivityHeightMinimumLabel.AccessibleDescription = ((string)(resources.GetObject("ActivityHeightMinimumLabel.AccessibleDescription")));
            this.ActivityHeightMinimumLabel.AccessibleName = ((string)(resources.GetObject("ActivityHeightMinimumLabel.AccessibleName")));
            this.ActivityHeightMinimumLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ActivityHeightMinimumLabel.Anchor")));
            this.ActivityHeightMinimumLabel.AutoSize = ((bool)(resources.GetObject("ActivityHeightMinimumLabel.AutoSize")));
            this.ActivityHeightMinimumLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ActivityHeightMinimumLabel.Dock")));
            this.ActivityHeightMinimumLabel.Enabled = ((bool)(resources.GetObject("ActivityHeightMinimumLabel.Enabled")));
            this.ActivityHeightMinimumLabel.Font = ((System.Drawing.Font)(resources.GetObject("ActivityHeightMinimumLabel.Font")));
            this.ActivityHeightMinimumLabel.Image = ((System.Drawing.Image)(resources.GetObject("ActivityHeightMinimumLabel.Image")));
            this.ActivityHeightMinimumLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ActivityHeightMinimumLabel.ImageAlign")));
            this.ActivityHeightMinimumLabel.ImageIndex = ((int)(resources.GetObject("ActivityHeightMinimumLabel.ImageIndex")));
            this.ActivityHeightMinimumLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ActivityHeightMinimumLabel.ImeMode")));
            this.ActivityHeightMinimumLabel.Location = ((System.Drawing.Point)(resources.GetObject("ActivityHeightMinimumLabel.Location")));
            this.ActivityHeightMinimumLabel.Name = "ActivityHeightMinimumLabel";
            this.ActivityHeightMinimumLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ActivityHeightMinimumLabel.RightToLeft")));
            this.ActivityHeightMinimumLabel.Size = ((System.Drawing.Size)(resources.GetObject("ActivityHeightMinimumLabel.Size")));
            this.ActivityHeightMinimumLabel.TabIndex = ((int)(resources.GetObject("ActivityHeightMinimumLabel.TabIndex")));
            this.ActivityHeightMinimumLabel.Text = resources.GetString("ActivityHeightMinimumLabel.Text");
            this.ActivityHeightMinimumLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ActivityHeightMinimumLabel.TextAlign")));
            this.ActivityHeightMinimumLabel.Visible = ((bool)(resources.GetObject("ActivityHeightMinimumLabel.Visible")));
            // 
            // ActivityHeightMinimum
            // 
            this.ActivityHeightMinimum.AccessibleDescription = ((string)(resources.GetObject("ActivityHeightMinimum.AccessibleDescription")));
            this.ActivityHeightMinimum.AccessibleName = ((string)(resources.GetObject("ActivityHeightMinimum.AccessibleName")));
            this.ActivityHeightMinimum.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ActivityHeightMinimum.Anchor")));
            this.ActivityHeightMinimum.AutoSize = ((bool)(resources.GetObject("ActivityHeightMinimum.AutoSize")));
            this.ActivityHeightMinimum.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ActivityHeightMinimum.BackgroundImage")));
            this.ActivityHeightMinimum.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ActivityHeightMinimum.Dock")));
            this.ActivityHeightMinimum.Enabled = ((bool)(resources.GetObject("ActivityHeightMinimum.Enabled")));
            this.ActivityHeightMinimum.Font = ((System.Drawing.Font)(resources.GetObject("ActivityHeightMinimum.Font")));
            this.ActivityHeightMinimum.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ActivityHeightMinimum.ImeMode")));
            this.ActivityHeightMinimum.Location = ((System.Drawing.Point)(resources.GetObject("ActivityHeightMinimum.Location")));
            this.ActivityHeightMinimum.MaxLength = ((int)(resources.GetObject("ActivityHeightMinimum.MaxLength")));
            this.ActivityHeightMinimum.Multiline = ((bool)(resources.GetObject("ActivityHeightMinimum.Multiline")));
            this.ActivityHeightMinimum.Name = "ActivityHeightMinimum";
            this.ActivityHeightMinimum.PasswordChar = ((char)(resources.GetObject("ActivityHeightMinimum.PasswordChar")));
            this.ActivityHeightMinimum.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ActivityHeightMinimum.RightToLeft")));
            this.ActivityHeightMinimum.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("ActivityHeightMinimum.ScrollBars")));
            this.ActivityHeightMinimum.Size = ((System.Drawing.Size)(resources.GetObject("ActivityHeightMinimum.Size")));
            this.ActivityHeightMinimum.TabIndex = ((int)(resources.GetObject("ActivityHeightMinimum.TabIndex")));
            this.ActivityHeightMinimum.Text = resources.GetString("ActivityHeightMinimum.Text");
            this.ActivityHeightMinimum.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("ActivityHeightMinimum.TextAlign")));
            this.ActivityHeightMinimum.Visible = ((bool)(resources.GetObject("ActivityHeightMinimum.Visible")));
            this.ActivityHeightMinimum.WordWrap = ((bool)(resources.GetObject("ActivityHeightMinimum.WordWrap")));
            this.ActivityHeightMinimum.TextChanged += new System.EventHandler(this.ActivityHeightMinimum_TextChanged);
            // 
            // NavigationButtonsVisible
            // 
            this.NavigationButtonsVisible.AccessibleDescription = ((string)(resources.GetObject("NavigationButtonsVisible.AccessibleDescription")));
            this.NavigationButtonsVisible.AccessibleName = ((string)(resources.GetObject("NavigationButtonsVisible.AccessibleName")));
            this.NavigationButtonsVisible.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("NavigationButtonsVisible.Anchor")));
            this.NavigationButtonsVisible.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("NavigationButtonsVisible.Appearance")));
            this.NavigationButtonsVisible.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("NavigationButtonsVisible.BackgroundImage")));
            this.NavigationButtonsVisible.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("NavigationButtonsVisible.CheckAlign")));
            this.NavigationButtonsVisible.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("NavigationButtonsVisible.Dock")));
            this.NavigationButtonsVisible.Enabled = ((bool)(resources.GetObject("NavigationButtonsVisible.Enabled")));
            this.NavigationButtonsVisible.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("NavigationButtonsVisible.FlatStyle")));
            this.NavigationButtonsVisible.Font = ((System.Drawing.Font)(resources.GetObject("NavigationButtonsVisible.Font")));
            this.NavigationButtonsVisible.Image = ((System.Drawing.Image)(resources.GetObject("NavigationButtonsVisible.Image")));
            this.NavigationButtonsVisible.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("NavigationButtonsVisible.ImageAlign")));
            this.NavigationButtonsVisible.ImageIndex = ((int)(resources.GetObject("NavigationButtonsVisible.ImageIndex")));
            this.NavigationButtonsVisible.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("NavigationButtonsVisible.ImeMode")));
            this.NavigationButtonsVisible.Location = ((System.Drawing.Point)(resources.GetObject("NavigationButtonsVisible.Location")));
            this.NavigationButtonsVisible.Name = "NavigationButtonsVisible";
            this.NavigationButtonsVisible.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("NavigationButtonsVisible.RightToLeft")));
            this.NavigationButtonsVisible.Size = ((System.Drawing.Size)(resources.GetObject("NavigationButtonsVisible.Size")));
            this.NavigationButtonsVisible.TabIndex = ((int)(resources.GetObject("NavigationButtonsVisible.TabIndex")));
            this.NavigationButtonsVisible.Text = resources.GetString("NavigationButtonsVisible.Text");
            this.NavigationButtonsVisible.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("NavigationButtonsVisible.TextAlign")));
            this.NavigationButtonsVisible.Visible = ((bool)(resources.GetObject("NavigationButtonsVisible.Visible")));
            this.NavigationButtonsVisible.CheckedChanged += new System.EventHandler(this.NavButtonsVisible_CheckedChanged);
            // 
            // TimeSlotInervalLabel
            // 
            this.TimeSlotInervalLabel.AccessibleDescription = ((string)(resources.GetObject("TimeSlotInervalLabel.AccessibleDescription")));
            this.TimeSlotInervalLabel.AccessibleName = ((string)(resources.GetObject("TimeSlotInervalLabel.AccessibleName")));
            this.TimeSlotInervalLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("TimeSlotInervalLabel.Anchor")));
            this.TimeSlotInervalLabel.AutoSize = ((bool)(resources.GetObject("TimeSlotInervalLabel.AutoSize")));
            this.TimeSlotInervalLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("TimeSlotInervalLabel.Dock")));
            this.TimeSlotInervalLabel.Enabled = ((bool)(resources.GetObject("TimeSlotInervalLabel.Enabled")));
            this.TimeSlotInervalLabel.Font = ((System.Drawing.Font)(resources.GetObject("TimeSlotInervalLabel.Font")));
            this.TimeSlotInervalLabel.Image = ((System.Drawing.Image)(resources.GetObject("TimeSlotInervalLabel.Image")));
            this.TimeSlotInervalLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("TimeSlotInervalLabel.ImageAlign")));
            this.TimeSlotInervalLabel.ImageIndex = ((int)(resources.GetObject("TimeSlotInervalLabel.ImageIndex")));
            this.TimeSlotInervalLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("TimeSlotInervalLabel.ImeMode")));
            this.TimeSlotInervalLabel.Location = ((System.Drawing.Point)(resources.GetObject("TimeSlotInervalLabel.Location")));
            this.TimeSlotInervalLabel.Name = "TimeSlotInervalLabel";
            this.TimeSlotInervalLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("TimeSlotInervalLabel.RightToLeft")));
            this.TimeSlotInervalLabel.Size = ((System.Drawing.Size)(resources.GetObject("TimeSlotInervalLabel.Size")));
            this.TimeSlotInervalLabel.TabIndex = ((int)(resources.GetObject("TimeSlotInervalLabel.TabIndex")));
            this.TimeSlotInervalLabel.Text = resources.GetString("TimeSlotInervalLabel.Text");
            this.TimeSlotInervalLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("TimeSlotInervalLabel.TextAlign")));
            this.TimeSlotInervalLabel.Visible = ((bool)(resources.GetObject("TimeSlotInervalLabel.Visible")));
            // 
            // TimeSlotInterval
            // 
            this.TimeSlotInterval.AccessibleDescription = ((string)(resources.GetObject("TimeSlotInterval.AccessibleDescription")));
            this.TimeSlotInterval.AccessibleName = ((string)(resources.GetObject("TimeSlotInterval.AccessibleName")));
            this.TimeSlotInterval.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("TimeSlotInterval.Anchor")));
            this.TimeSlotInterval.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("TimeSlotInterval.BackgroundImage")));
            this.TimeSlotInterval.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("TimeSlotInterval.Dock")));
            this.TimeSlotInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TimeSlotInterval.Enabled = ((bool)(resources.GetObject("TimeSlotInterval.Enabled")));
            this.TimeSlotInterval.Font = ((System.Drawing.Font)(resources.GetObject("TimeSlotInterval.Font")));
            this.TimeSlotInterval.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("TimeSlotInterval.ImeMode")));
            this.TimeSlotInterval.IntegralHeight = ((bool)(resources.GetObject("TimeSlotInterval.IntegralHeight")));
            this.TimeSlotInterval.ItemHeight = ((int)(resources.GetObject("TimeSlotInterval.ItemHeight")));
            this.TimeSlotInterval.Location = ((System.Drawing.Point)(resources.GetObject("TimeSlotInterval.Location")));
            this.TimeSlotInterval.MaxDropDownItems = ((int)(resources.GetObject("TimeSlotInterval.MaxDropDownItems")));
            this.TimeSlotInterval.MaxLength = ((int)(resources.GetObject("TimeSlotInterval.MaxLength")));
            this.TimeSlotInterval.Name = "TimeSlotInterval";
            this.TimeSlotInterval.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("TimeSlotInterval.RightToLeft")));
            this.TimeSlotInterval.Size = ((System.Drawing.Size)(resources.GetObject("TimeSlotInterval.Size")));
            this.TimeSlotInterval.TabIndex = ((int)(resources.GetObject("TimeSlotInterval.TabIndex")));
            this.TimeSlotInterval.Text = resources.GetString("TimeSlotInterval.Text");
            this.TimeSlotInterval.Visible = ((bool)(resources.GetObject("TimeSlotInterval.Visible")));
            this.TimeSlotInterval.SelectedIndexChanged += new System.EventHandler(this.TimeSlotInterval_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AccessibleDescription = ((string)(resources.GetObject("label7.AccessibleDescription")));
            this.label7.AccessibleName = ((string)(resources.GetObject("label7.AccessibleName")));
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label7.Anchor")));
            this.label7.AutoSize = ((bool)(resources.GetObject("label7.AutoSize")));
            this.label7.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label7.Dock")));
            this.label7.Enabled = ((bool)(resources.GetObject("label7.Enabled")));
            this.label7.Font = ((System.Drawing.Font)(resources.GetObject("label7.Font")));
            this.label7.Image = ((System.Drawing.Image)(resources.GetObject("label7.Image")));
            this.label7.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label7.ImageAlign")));
            this.label7.ImageIndex = ((int)(resources.GetObject("label7.ImageIndex")));
            this.label7.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label7.ImeMode")));
            this.label7.Location = ((System.Drawing.Point)(resources.GetObject("label7.Location")));
            this.label7.Name = "label7";
            this.label7.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label7.RightToLeft")));
            this.label7.Size = ((System.Drawing.Size)(resources.GetObject("label7.Size")));
            this.label7.TabIndex = ((int)(resources.GetObject("label7.TabIndex")));
            this.label7.Text = resources.GetString("label7.Text");
            this.label7.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label7.TextAlign")));
            this.label7.Visible = ((bool)(resources.GetObject("label7.Visible")));
            // 
            // pictureBox1
            // 
            this.pictureBox1.AccessibleDescription = ((string)(resources.GetObject("pictureBox1.AccessibleDescription")));
            this.pictureBox1.AccessibleName = ((string)(resources.GetObject("pictureBox1.AccessibleName")));
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBox1.Anchor")));
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBox1.Dock")));
            this.pictureBox1.Enabled = ((bool)(resources.GetObject("pictureBox1.Enabled")));
            this.pictureBox1.Font = ((System.Drawing.Font)(resources.GetObject("pictureBox1.Font")));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBox1.ImeMode")));
            this.pictureBox1.Location = ((System.Drawing.Point)(resources.GetObject("pictureBox1.Location")));
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBox1.RightToLeft")));
            this.pictureBox1.Size = ((System.Drawing.Size)(resources.GetObject("pictureBox1.Size")));
            this.pictureBox1.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBox1.SizeMode")));
            this.pictureBox1.TabIndex = ((int)(resources.GetObject("pictureBox1.TabIndex")));
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Text = resources.GetString("pictureBox1.Text");
            this.pictureBox1.Visible = ((bool)(resources.GetObject("pictureBox1.Visible")));
            // 
            // WebDayViewFeaturePicker
            // 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.label7,
            this.pictureBox1,
            this.TimeSlotInervalLabel,
            this.TimeSlotInterval,
            this.NavigationButtonsVisible,
            this.ActivityHeightMinimumLabel,
            this.ActivityHeightMinimum,
            this.ActivityWidthMinimumLabel,
            this.ActivityWidthMinimum,
            this.TimeSlotLabelTypeLabel,
            this.TimeSlotLabelType,
            this.CaptionHeaderVisible,
            this.EnableAutoActivityDialog,
            this.EnableActivityResizing,
            this.EnableActivityMoving,
            this.TimeSlotLabelAreaVisible});
            this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "WebDayViewFeaturePicker";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
            this.Visible = ((bool)(resources.GetObject("$this.Visible")));
            this.ResumeLayout(false);

        }
        #endregion

        #region Initialize values
        /// <summary>
        /// Assigning these widgets can raise their TextChanged or CheckedChanged handlers, which
        /// write the same value back to the control and set IsDirty.
        /// </summary>
        protected override void OnInitializeValues()
        {
            // The integers are shown as text, so a width of 40 becomes "40"; the TextChanged
            // handler parses it back.
            this.ActivityWidthMinimum.Text = this.WebDayView.ActivityWidthMinimum.ToString();
            this.ActivityHeightMinimum.Text = this.WebDayView.ActivityHeightMinimum.ToString();

            // Each selector receives the enum type and the control's current value.
            this.TimeSlotLabelType.InitializeValue(typeof(TimeSlotLabelType), this.WebDayView.TimeSlotLabelType);
            this.TimeSlotInterval.InitializeValue(typeof(TimeSlotInterval), this.WebDayView.TimeSlotInterval);

            // Boxes are only ever set here, never cleared: a false property leaves its box in the
            // checked state loaded from resources.
            if ( this.WebDayView.CaptionHeaderVisible )
            {
                this.CaptionHeaderVisible.Checked = true;
                this.CaptionHeaderVisible.CheckState = CheckState.Checked;
            }
            if ( this.WebDayView.EnableAutoActivityDialog )
            {
                this.EnableAutoActivityDialog.Checked = true;
                this.EnableAutoActivityDialog.CheckState = CheckState.Checked;
            }
            if ( this.WebDayView.EnableActivityResizing )
            {
                this.EnableActivityResizing.Checked = true;
                this.EnableActivityResizing.CheckState = CheckState.Checked;
            }
            if ( this.WebDayView.EnableActivityMoving )
            {
                this.EnableActivityMoving.Checked = true;
                this.EnableActivityMoving.CheckState = CheckState.Checked;
            }
            if ( this.WebDayView.TimeSlotLabelAreaVisible )
            {
                this.TimeSlotLabelAreaVisible.Checked = true;
                this.TimeSlotLabelAreaVisible.CheckState = CheckState.Checked;
            }
            if ( this.WebDayView.NavigationButtonsVisible )
            {
                this.NavigationButtonsVisible.Checked = true;
                this.NavigationButtonsVisible.CheckState = CheckState.Checked;
            }

        }

        #endregion

        /// <summary>
        /// called when changes should be canceled
        /// </summary>
        protected override void OnCancelChanges()
        {

        }
        #region Apply Changes
        /// <summary>
        /// called when changes should be saved.
        /// </summary>
        protected override void OnApplyChanges()
        {

        }



        #endregion

        #region Edit values

        /// <summary>
        /// called by the base class to 'edit the values'.
        /// </summary>
        /// <returns>true if the current control designer (and its form) are still valid.</returns>
        protected override bool OnEditValues()
        {
            return true;
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Each CheckedChanged handler copies Checked into the WebDayView property of the same name
        /// and marks the picker dirty.
        /// </summary>
        private void CaptionHeaderVisible_CheckedChanged(object sender, System.EventArgs e)
        {            
            this.WebDayView.CaptionHeaderVisible = this.CaptionHeaderVisible.Checked;
            this.IsDirty = true;
        }

        private void EnableAutoActivityDialog_CheckedChanged(object sender, System.EventArgs e)
		{
            this.WebDayView.EnableAutoActivityDialog = this.EnableAutoActivityDialog.Checked;
            this.IsDirty = true;
		}

		private void EnableActivityResizing_CheckedChanged(object sender, System.EventArgs e)
		{
			this.WebDayView.EnableActivityResizing = this.EnableActivityResizing.Checked;
			this.IsDirty = true;
		}

		private void EnableActivityMoving_CheckedChanged(object sender, System.EventArgs e)
		{
			this.WebDayView.EnableActivityMoving = this.EnableActivityMoving.Checked;
			this.IsDirty = true;
		}

		private void TimeSlotLabelAreaVisible_CheckedChanged(object sender, System.EventArgs e)
		{
			this.WebDayView.TimeSlotLabelAreaVisible = this.TimeSlotLabelAreaVisible.Checked;
			this.IsDirty = true;
		}

		/// <summary>
		/// Although the handler is named NavButtonsVisible, it is wired to the
		/// NavigationButtonsVisible box and sets the property of that name.
		/// </summary>
		private void NavButtonsVisible_CheckedChanged(object sender, System.EventArgs e)
		{
            this.WebDayView.NavigationButtonsVisible = this.NavigationButtonsVisible.Checked;
			this.IsDirty = true;
		}

		private void ActivityHeightMinimum_TextChanged(object sender, System.EventArgs e)
		{
			int height;
			// Text that is not a whole number, such as "" or "12a", is ignored: the property keeps
			// its last value and IsDirty is not set. "-5" parses and is written unchanged.
			if (!int.TryParse(this.ActivityHeightMinimum.Text, out height))
				return;
			this.WebDayView.ActivityHeightMinimum = height;
			this.IsDirty = true;
		}

		private void ActivityWidthMinimum_TextChanged(object sender, System.EventArgs e)
		{
			int width;
			// This uses the same parsing rule as the height box. Typing "120" one key at a time
			// writes 1, then 12, then 120 to the control.
			if (!int.TryParse(this.ActivityWidthMinimum.Text, out width))
				return;
			this.WebDayView.ActivityWidthMinimum = width;
			this.IsDirty = true;
		}

		private void TimeSlotInterval_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            // If the selector returns no value, the property is left unchanged, but the picker is
            // still marked dirty.
            object value = TimeSlotInterval.GetValue();
            if (value != null)
                this.WebDayView.TimeSlotInterval = (TimeSlotInterval)value;         
			this.IsDirty = true;
		}

		private void TimeSlotLabelType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            // The value is cast to the TimeSlotLabelType enum. The selector is assumed to hold
            // values of the enum type it was given in OnInitializeValues.
            object value = TimeSlotLabelType.GetValue();
            if (value != null)
                this.WebDayView.TimeSlotLabelType = (TimeSlotLabelType)value;
			this.IsDirty = true;
		}


        #endregion

        #region SelectionCommitted
        private void TimeSlotLabelType_SelectionChangeCommitted(object sender, EventArgs e)
        {

        }

        private void TimeSlotInterval_SelectionChangeCommitted(object sender, EventArgs e)
        {

        }

        private void ToolTips_SelectionChangeCommitted(object sender, EventArgs e)
        {

        }
        #endregion
    }
}
