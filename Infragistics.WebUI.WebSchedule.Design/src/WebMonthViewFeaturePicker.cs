/*
 * A Windows Forms panel used at design time to edit a WebMonthView's display options: four
 * checkboxes and two enum drop-downs. The constructor hands the designer form and control to the
 * base class and then builds the child controls from the type's resources. OnInitializeValues
 * copies the control's current settings into the editors. Each change handler writes its value
 * straight to the control and sets IsDirty. OnApplyChanges writes all seven values again in one
 * pass.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.WebSchedule;

namespace Infragistics.WebUI.WebSchedule.Design
{
	public class WebMonthViewFeaturePicker  : Infragistics.WebUI.Design.SmartFeaturePicker
	{
		private System.Windows.Forms.Label DayOfWeekHeaderFormatLabel;
		private EnumSelector DayOfWeekHeaderFormat;
		private System.Windows.Forms.CheckBox DayOfWeekHeadersVisible;
		private System.Windows.Forms.Label WeekendDisplayFormatLabel;
		private EnumSelector WeekendDisplayFormat;
		private System.Windows.Forms.CheckBox WeekNumbersVisible;
		private System.Windows.Forms.CheckBox CaptionHeaderVisible;
		private System.Windows.Forms.CheckBox EnableAutoActivityDialog;
		private System.Windows.Forms.CheckBox NavigationButtonsVisible;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.PictureBox pictureBox1;
		
		private System.ComponentModel.Container components = null;

		public WebMonthViewFeaturePicker( Infragistics.WebUI.Design.SmartControlDesignerForm smartControlDesignerForm, WebMonthView webmonthview )
			: base(smartControlDesignerForm, webmonthview)
		{
			InitializeComponent();
		}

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

		#region Properties

        /// <summary>
        /// Returns null when the base's SmartWebControl is not a WebMonthView, and every method
        /// below reads through it without a check.
        /// </summary>
        public WebMonthView WebMonthView { get { return this.SmartWebControl as WebMonthView; } }

		#endregion Properties

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WebMonthViewFeaturePicker));
			this.DayOfWeekHeaderFormatLabel = new System.Windows.Forms.Label();
			this.DayOfWeekHeaderFormat = new Infragistics.WebUI.Design.EnumSelector();
			this.DayOfWeekHeadersVisible = new System.Windows.Forms.CheckBox();
			this.WeekendDisplayFormatLabel = new System.Windows.Forms.Label();
			this.WeekendDisplayFormat = new Infragistics.WebUI.Design.EnumSelector();
			this.WeekNumbersVisible = new System.Windows.Forms.CheckBox();
			this.CaptionHeaderVisible = new System.Windows.Forms.CheckBox();
			this.EnableAutoActivityDialog = new System.Windows.Forms.CheckBox();
			this.NavigationButtonsVisible = new System.Windows.Forms.CheckBox();
			this.label7 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// DayOfWeekHeaderFormatLabel
			// 
			this.DayOfWeekHeaderFormatLabel.AccessibleDescription = ((string)(resources.GetObject("DayOfWeekHeaderFormatLabel.AccessibleDescription")));
			this.DayOfWeekHeaderFormatLabel.AccessibleName = ((string)(resources.GetObject("DayOfWeekHeaderFormatLabel.AccessibleName")));
			this.DayOfWeekHeaderFormatLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("DayOfWeekHeaderFormatLabel.Anchor")));
			this.DayOfWeekHeaderFormatLabel.AutoSize = ((bool)(resources.GetObject("DayOfWeekHeaderFormatLabel.AutoSize")));
			this.DayOfWeekHeaderFormatLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("DayOfWeekHeaderFormatLabel.Dock")));
			this.DayOfWeekHeaderFormatLabel.Enabled = ((bool)(resources.GetObject("DayOfWeekHeaderFormatLabel.Enabled")));
			this.DayOfWeekHeaderFormatLabel.Font = ((System.Drawing.Font)(resources.GetObject("DayOfWeekHeaderFormatLabel.Font")));
			this.DayOfWeekHeaderFormatLabel.Image = ((System.Drawing.Image)(resources.GetObject("DayOfWeekHeaderFormatLabel.Image")));
			this.DayOfWeekHeaderFormatLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("DayOfWeekHeaderFormatLabel.ImageAlign")));
			this.DayOfWeekHeaderFormatLabel.ImageIndex = ((int)(resources.GetObject("DayOfWeekHeaderFormatLabel.ImageIndex")));
			this.DayOfWeekHeaderFormatLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("DayOfWeekHeaderFormatLabel.ImeMode")));
			this.DayOfWeekHeaderFormatLabel.Location = ((System.Drawing.Point)(resources.GetObject("DayOfWeekHeaderFormatLabel.Location")));
			this.DayOfWeekHeaderFormatLabel.Name = "DayOfWeekHeaderFormatLabel";
			this.DayOfWeekHeaderFormatLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("DayOfWeekHeaderFormatLabel.RightToLeft")));
			this.DayOfWeekHeaderFormatLabel.Size = ((System.Drawing.Size)(resources.GetObject("DayOfWeekHeaderFormatLabel.Size")));
			this.DayOfWeekHeaderFormatLabel.TabIndex = ((int)(resources.GetObject("DayOfWeekHeaderFormatLabel.TabIndex")));
			this.DayOfWeekHeaderFormatLabel.Text = resources.GetString("DayOfWeekHeaderFormatLabel.Text");
			this.DayOfWeekHeaderFormatLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("DayOfWeekHeaderFormatLabel.TextAlign")));
			this.DayOfWeekHeaderFormatLabel.Visible = ((bool)(resources.GetObject("DayOfWeekHeaderFormatLabel.Visible")));
			// 
			// DayOfWeekHeaderFormat
			// 
			this.DayOfWeekHeaderFormat.AccessibleDescription = ((string)(resources.GetObject("DayOfWeekHeaderFormat.AccessibleDescription")));
			this.DayOfWeekHeaderFormat.AccessibleName = ((string)(resources.GetObject("DayOfWeekHeaderFormat.AccessibleName")));
			this.DayOfWeekHeaderFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("DayOfWeekHeaderFormat.Anchor")));
			this.DayOfWeekHeaderFormat.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("DayOfWeekHeaderFormat.BackgroundImage")));
			this.DayOfWeekHeaderFormat.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("DayOfWeekHeaderFormat.Dock")));
			this.DayOfWeekHeaderFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.DayOfWeekHeaderFormat.Enabled = ((bool)(resources.GetObject("DayOfWeekHeaderFormat.Enabled")));
			this.DayOfWeekHeaderFormat.Font = ((System.Drawing.Font)(resources.GetObject("DayOfWeekHeaderFormat.Font")));
			this.DayOfWeekHeaderFormat.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("DayOfWeekHeaderFormat.ImeMode")));
			this.DayOfWeekHeaderFormat.IntegralHeight = ((bool)(resources.GetObject("DayOfWeekHeaderFormat.IntegralHeight")));
			this.DayOfWeekHeaderFormat.ItemHeight = ((int)(resources.GetObject("DayOfWeekHeaderFormat.ItemHeight")));
			this.DayOfWeekHeaderFormat.Location = ((System.Drawing.Point)(resources.GetObject("DayOfWeekHeaderFormat.Location")));
			this.DayOfWeekHeaderFormat.MaxDropDownItems = ((int)(resources.GetObject("DayOfWeekHeaderFormat.MaxDropDownItems")));
			this.DayOfWeekHeaderFormat.MaxLength = ((int)(resources.GetObject("DayOfWeekHeaderFormat.MaxLength")));
			this.DayOfWeekHeaderFormat.Name = "DayOfWeekHeaderFormat";
			this.DayOfWeekHeaderFormat.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("DayOfWeekHeaderFormat.RightToLeft")));
			this.DayOfWeekHeaderFormat.Size = ((System.Drawing.Size)(resources.GetObject("DayOfWeekHeaderFormat.Size")));
			this.DayOfWeekHeaderFormat.TabIndex = ((int)(resources.GetObject("DayOfWeekHeaderFormat.TabIndex")));
			this.DayOfWeekHeaderFormat.Text = resources.GetString("DayOfWeekHeaderFormat.Text");
			this.DayOfWeekHeaderFormat.Visible = ((bool)(resources.GetObject("DayOfWeekHeaderFormat.Visible")));
			this.DayOfWeekHeaderFormat.SelectedIndexChanged += new System.EventHandler(this.DayOfWeekHeaderFormat_SelectedIndexChanged);
			// 
			// DayOfWeekHeadersVisible
			// 
			this.DayOfWeekHeadersVisible.AccessibleDescription = ((string)(resources.GetObject("DayOfWeekHeadersVisible.AccessibleDescription")));
			this.DayOfWeekHeadersVisible.AccessibleName = ((string)(resources.GetObject("DayOfWeekHeadersVisible.AccessibleName")));
			this.DayOfWeekHeadersVisible.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("DayOfWeekHeadersVisible.Anchor")));
			this.DayOfWeekHeadersVisible.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("DayOfWeekHeadersVisible.Appearance")));
			this.DayOfWeekHeadersVisible.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("DayOfWeekHeadersVisible.BackgroundImage")));
			this.DayOfWeekHeadersVisible.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("DayOfWeekHeadersVisible.CheckAlign")));
			this.DayOfWeekHeadersVisible.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("DayOfWeekHeadersVisible.Dock")));
			this.DayOfWeekHeadersVisible.Enabled = ((bool)(resources.GetObject("DayOfWeekHeadersVisible.Enabled")));
			this.DayOfWeekHeadersVisible.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("DayOfWeekHeadersVisible.FlatStyle")));
			this.DayOfWeekHeadersVisible.Font = ((System.Drawing.Font)(resources.GetObject("DayOfWeekHeadersVisible.Font")));
			this.DayOfWeekHeadersVisible.Image = ((System.Drawing.Image)(resources.GetObject("DayOfWeekHeadersVisible.Image")));
			this.DayOfWeekHeadersVisible.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("DayOfWeekHeadersVisible.ImageAlign")));
			this.DayOfWeekHeadersVisible.ImageIndex = ((int)(resources.GetObject("DayOfWeekHeadersVisible.ImageIndex")));
			this.DayOfWeekHeadersVisible.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("DayOfWeekHeadersVisible.ImeMode")));
			this.DayOfWeekHeadersVisible.Location = ((System.Drawing.Point)(resources.GetObject("DayOfWeekHeadersVisible.Location")));
			this.DayOfWeekHeadersVisible.Name = "DayOfWeekHeadersVisible";
			this.DayOfWeekHeadersVisible.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("DayOfWeekHeadersVisible.RightToLeft")));
			this.DayOfWeekHeadersVisible.Size = ((System.Drawing.Size)(resources.GetObject("DayOfWeekHeadersVisible.Size")));
			this.DayOfWeekHeadersVisible.TabIndex = ((int)(resources.GetObject("DayOfWeekHeadersVisible.TabIndex")));
			this.DayOfWeekHeadersVisible.Text = resources.GetString("DayOfWeekHeadersVisible.Text");
			this.DayOfWeekHeadersVisible.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("DayOfWeekHeadersVisible.TextAlign")));
			this.DayOfWeekHeadersVisible.Visible = ((bool)(resources.GetObject("DayOfWeekHeadersVisible.Visible")));
			this.DayOfWeekHeadersVisible.CheckedChanged += new System.EventHandler(this.DayOfWeekHeadersVisible_CheckedChanged);
			// 
			// WeekendDisplayFormatLabel
			// 
			this.WeekendDisplayFormatLabel.AccessibleDescription = ((string)(resources.GetObject("WeekendDisplayFormatLabel.AccessibleDescription")));
			this.WeekendDisplayFormatLabel.AccessibleName = ((string)(resources.GetObject("WeekendDisplayFormatLabel.AccessibleName")));
			this.WeekendDisplayFormatLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("WeekendDisplayFormatLabel.Anchor")));
			this.WeekendDisplayFormatLabel.AutoSize = ((bool)(resources.GetObject("WeekendDisplayFormatLabel.AutoSize")));
			this.WeekendDisplayFormatLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("WeekendDisplayFormatLabel.Dock")));
			this.WeekendDisplayFormatLabel.Enabled = ((bool)(resources.GetObject("WeekendDisplayFormatLabel.Enabled")));
			this.WeekendDisplayFormatLabel.Font = ((System.Drawing.Font)(resources.GetObject("WeekendDisplayFormatLabel.Font")));
			this.WeekendDisplayFormatLabel.Image = ((System.Drawing.Image)(resources.GetObject("WeekendDisplayFormatLabel.Image")));
			this.WeekendDisplayFormatLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("WeekendDisplayFormatLabel.ImageAlign")));
			this.WeekendDisplayFormatLabel.ImageIndex = ((int)(resources.GetObject("WeekendDisplayFormatLabel.ImageIndex")));
			this.WeekendDisplayFormatLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("WeekendDisplayFormatLabel.ImeMode")));
			this.WeekendDisplayFormatLabel.Location = ((System.Drawing.Point)(resources.GetObject("WeekendDisplayFormatLabel.Location")));
			this.WeekendDisplayFormatLabel.Name = "WeekendDisplayFormatLabel";
			this.WeekendDisplayFormatLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("WeekendDisplayFormatLabel.RightToLeft")));
			this.WeekendDisplayFormatLabel.Size = ((System.Drawing.Size)(resources.GetObject("WeekendDisplayFormatLabel.Size")));
			this.WeekendDisplayFormatLabel.TabIndex = ((int)(resources.GetObject("WeekendDisplayFormatLabel.TabIndex")));
			this.WeekendDisplayFormatLabel.Text = resources.GetString("WeekendDisplayFormatLabel.Text");
			this.WeekendDisplayFormatLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("WeekendDisplayFormatLabel.TextAlign")));
			this.WeekendDisplayFormatLabel.Visible = ((bool)(resources.GetObject("WeekendDisplayFormatLabel.Visible")));
			// 
			// WeekendDisplayFormat
			// 
			this.WeekendDisplayFormat.AccessibleDescription = ((string)(resources.GetObject("WeekendDisplayFormat.AccessibleDescription")));
			this.WeekendDisplayFormat.AccessibleName = ((string)(resources.GetObject("WeekendDisplayFormat.AccessibleName")));
			this.WeekendDisplayFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("WeekendDisplayFormat.Anchor")));
			this.WeekendDisplayFormat.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("WeekendDisplayFormat.BackgroundImage")));
			this.WeekendDisplayFormat.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("WeekendDisplayFormat.Dock")));
			this.WeekendDisplayFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.WeekendDisplayFormat.Enabled = ((bool)(resources.GetObject("WeekendDisplayFormat.Enabled")));
			this.WeekendDisplayFormat.Font = ((System.Drawing.Font)(resources.GetObject("WeekendDisplayFormat.Font")));
			this.WeekendDisplayFormat.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("WeekendDisplayFormat.ImeMode")));
			this.WeekendDisplayFormat.IntegralHeight = ((bool)(resources.GetObject("WeekendDisplayFormat.IntegralHeight")));
			this.WeekendDisplayFormat.ItemHeight = ((int)(resources.GetObject("WeekendDisplayFormat.ItemHeight")));
			this.WeekendDisplayFormat.Location = ((System.Drawing.Point)(resources.GetObject("WeekendDisplayFormat.Location")));
			this.WeekendDisplayFormat.MaxDropDownItems = ((int)(resources.GetObject("WeekendDisplayFormat.MaxDropDownItems")));
			this.WeekendDisplayFormat.MaxLength = ((int)(resources.GetObject("WeekendDisplayFormat.MaxLength")));
			this.WeekendDisplayFormat.Name = "WeekendDisplayFormat";
			this.WeekendDisplayFormat.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("WeekendDisplayFormat.RightToLeft")));
			this.WeekendDisplayFormat.Size = ((System.Drawing.Size)(resources.GetObject("WeekendDisplayFormat.Size")));
			this.WeekendDisplayFormat.TabIndex = ((int)(resources.GetObject("WeekendDisplayFormat.TabIndex")));
			this.WeekendDisplayFormat.Text = resources.GetString("WeekendDisplayFormat.Text");
			this.WeekendDisplayFormat.Visible = ((bool)(resources.GetObject("WeekendDisplayFormat.Visible")));
			this.WeekendDisplayFormat.SelectedIndexChanged += new System.EventHandler(this.WeekendDisplayFormat_SelectedIndexChanged);
			// 
			// WeekNumbersVisible
			// 
			this.WeekNumbersVisible.AccessibleDescription = ((string)(resources.GetObject("WeekNumbersVisible.AccessibleDescription")));
			this.WeekNumbersVisible.AccessibleName = ((string)(resources.GetObject("WeekNumbersVisible.AccessibleName")));
			this.WeekNumbersVisible.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("WeekNumbersVisible.Anchor")));
			this.WeekNumbersVisible.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("WeekNumbersVisible.Appearance")));
			this.WeekNumbersVisible.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("WeekNumbersVisible.BackgroundImage")));
			this.WeekNumbersVisible.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("WeekNumbersVisible.CheckAlign")));
			this.WeekNumbersVisible.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("WeekNumbersVisible.Dock")));
			this.WeekNumbersVisible.Enabled = ((bool)(resources.GetObject("WeekNumbersVisible.Enabled")));
			this.WeekNumbersVisible.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("WeekNumbersVisible.FlatStyle")));
			this.WeekNumbersVisible.Font = ((System.Drawing.Font)(resources.GetObject("WeekNumbersVisible.Font")));
			this.WeekNumbersVisible.Image = ((System.Drawing.Image)(resources.GetObject("WeekNumbersVisible.Image")));
			this.WeekNumbersVisible.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("WeekNumbersVisible.ImageAlign")));
			this.WeekNumbersVisible.ImageIndex = ((int)(resources.GetObject("WeekNumbersVisible.ImageIndex")));
			this.WeekNumbersVisible.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("WeekNumbersVisible.ImeMode")));
			this.WeekNumbersVisible.Location = ((System.Drawing.Point)(resources.GetObject("WeekNumbersVisible.Location")));
			this.WeekNumbersVisible.Name = "WeekNumbersVisible";
			this.WeekNumbersVisible.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("WeekNumbersVisible.RightToLeft")));
			this.WeekNumbersVisible.Size = ((System.Drawing.Size)(resources.GetObject("WeekNumbersVisible.Size")));
			this.WeekNumbersVisible.TabIndex = ((int)(resources.GetObject("WeekNumbersVisible.TabIndex")));
			this.WeekNumbersVisible.Text = resources.GetString("WeekNumbersVisible.Text");
			this.WeekNumbersVisible.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("WeekNumbersVisible.TextAlign")));
			this.WeekNumbersVisible.Visible = ((bool)(resources.GetObject("WeekNumbersVisible.Visible")));
			this.WeekNumbersVisible.CheckedChanged += new System.EventHandler(this.WeekNumbersVisible_CheckedChanged);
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
			this.NavigationButtonsVisible.CheckedChanged += new System.EventHandler(this.NavigationButtonsVisible_CheckedChanged);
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
			this.pictureBox1.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox1.Image")));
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
			// WebMonthViewFeaturePicker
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
																			  this.NavigationButtonsVisible,
																			  this.EnableAutoActivityDialog,
																			  this.CaptionHeaderVisible,
																			  this.DayOfWeekHeaderFormatLabel,
																			  this.DayOfWeekHeaderFormat,
																			  this.DayOfWeekHeadersVisible,
																			  this.WeekendDisplayFormatLabel,
																			  this.WeekendDisplayFormat,
																			  this.WeekNumbersVisible});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "WebMonthViewFeaturePicker";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.ResumeLayout(false);

		}
		#endregion

		#region Base Class Overrides

		/// <summary>
		/// Only true values are copied into the checkboxes, so a false property leaves the box in
		/// the state its resources gave it. Setting Checked raises CheckedChanged, which runs that
		/// box's handler: the handler writes the same value back and sets IsDirty.
		/// </summary>
		protected override void OnInitializeValues()
		{
			if ( this.WebMonthView.CaptionHeaderVisible )
			{
				this.CaptionHeaderVisible.Checked = true;
				this.CaptionHeaderVisible.CheckState = CheckState.Checked;
			}

			if ( this.WebMonthView.DayOfWeekHeadersVisible )
			{
				this.DayOfWeekHeadersVisible.Checked =true;
				this.DayOfWeekHeadersVisible.CheckState = CheckState.Checked;
			}

			if ( this.WebMonthView.EnableAutoActivityDialog )
			{
				this.EnableAutoActivityDialog.Checked = true;
				this.EnableAutoActivityDialog.CheckState = CheckState.Checked;
			}

			if ( this.WebMonthView.NavigationButtonsVisible )
			{
				this.NavigationButtonsVisible.Checked = true;
				this.NavigationButtonsVisible.CheckState = CheckState.Checked;
			}

			if ( this.WebMonthView.WeekNumbersVisible )
			{
				this.WeekNumbersVisible.Checked = true;
				this.WeekNumbersVisible.CheckState = CheckState.Checked;
			}

			// The selectors are given the enum types, so their lists match the types that
			// OnApplyChanges later casts GetValue to.
			this.DayOfWeekHeaderFormat.InitializeValue( typeof(System.Web.UI.WebControls.DayNameFormat), this.WebMonthView.DayOfWeekHeaderFormat );
			this.WeekendDisplayFormat.InitializeValue( typeof(Infragistics.WebUI.WebSchedule.WeekendDisplayFormat), this.WebMonthView.WeekendDisplayFormat );
		}

		/// <summary>
		/// Does nothing: edits already written by the change handlers stay on the control.
		/// </summary>
		protected override void OnCancelChanges()
		{
		}

		/// <summary>
		/// OnEditValues gates the write, and here it always returns true. The enum values come from
		/// GetValue rather than from SelectedIndex as in the handlers.
		/// </summary>
		protected override void OnApplyChanges()
		{
			if ( ! this.OnEditValues() )
				return;

			this.WebMonthView.EnableAutoActivityDialog = EnableAutoActivityDialog.Checked;
			this.WebMonthView.CaptionHeaderVisible = CaptionHeaderVisible.Checked;
			this.WebMonthView.NavigationButtonsVisible = NavigationButtonsVisible.Checked;
			this.WebMonthView.DayOfWeekHeadersVisible = DayOfWeekHeadersVisible.Checked;
			this.WebMonthView.WeekNumbersVisible = WeekNumbersVisible.Checked;
			this.WebMonthView.DayOfWeekHeaderFormat = (System.Web.UI.WebControls.DayNameFormat)this.DayOfWeekHeaderFormat.GetValue();
			this.WebMonthView.WeekendDisplayFormat = (Infragistics.WebUI.WebSchedule.WeekendDisplayFormat)this.WeekendDisplayFormat.GetValue();
		}

		protected override bool OnEditValues()
		{
			return true;
		}
		#endregion Base Class Overrides
        
		#region Event Handlers

		/// <summary>
		/// Each checkbox handler writes its box's state to the matching control property at once,
		/// so the control shows the change before OnApplyChanges runs.
		/// </summary>
		private void EnableAutoActivityDialog_CheckedChanged( object sender, System.EventArgs e )
		{
			this.WebMonthView.EnableAutoActivityDialog = EnableAutoActivityDialog.Checked;
			this.IsDirty = true;
		}

		private void CaptionHeaderVisible_CheckedChanged(object sender, System.EventArgs e)
		{
			this.WebMonthView.CaptionHeaderVisible = CaptionHeaderVisible.Checked;
			this.IsDirty = true;
		}

		private void NavigationButtonsVisible_CheckedChanged(object sender, System.EventArgs e)
		{
			this.WebMonthView.NavigationButtonsVisible = NavigationButtonsVisible.Checked;
			this.IsDirty = true;
		}
		private void DayOfWeekHeadersVisible_CheckedChanged(object sender, System.EventArgs e)
		{
			this.WebMonthView.DayOfWeekHeadersVisible = DayOfWeekHeadersVisible.Checked;
			this.IsDirty = true;
		}

		private void WeekNumbersVisible_CheckedChanged(object sender, System.EventArgs e)
		{
			this.WebMonthView.WeekNumbersVisible = WeekNumbersVisible.Checked;
			this.IsDirty = true;
		}

		/// <summary>
		/// The list position is cast straight to DayNameFormat, so the value is right only while
		/// the items sit in the order of the enum's numeric values. For example, the item at
		/// position 2 sets the enum member whose value is 2.
		/// </summary>
		private void DayOfWeekHeaderFormat_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            this.WebMonthView.DayOfWeekHeaderFormat = (System.Web.UI.WebControls.DayNameFormat)this.DayOfWeekHeaderFormat.SelectedIndex;
			this.IsDirty = true;
		}

		/// <summary>
		/// Uses the same position-to-enum cast as the handler above, here for WeekendDisplayFormat.
		/// </summary>
		private void WeekendDisplayFormat_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            this.WebMonthView.WeekendDisplayFormat = (Infragistics.WebUI.WebSchedule.WeekendDisplayFormat)this.WeekendDisplayFormat.SelectedIndex;
			this.IsDirty = true;
		}

		#endregion Event Handlers
	}
}
