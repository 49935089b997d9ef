/*
 * A WinForms designer panel that shows a WebCalendarView's layout and display settings and writes
 * edits straight back to that control. The constructor hands the designer form and control to the
 * base class, then builds the child controls from resources and attaches their change handlers.
 * OnInitializeValues copies the control's current values into the text boxes, check boxes and enum
 * selectors. Each handler then writes a differing value to the control and sets IsDirty. Numeric
 * fields are parsed with Convert.ToInt32, and a message box is shown when parsing fails.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.WebSchedule;
using System.ComponentModel;
using System.Web.UI.WebControls;
using System.Web.UI;

namespace Infragistics.WebUI.WebSchedule.Design
{
	public class WebCalendarViewFeaturePicker : SmartFeaturePicker
	{
		private System.Windows.Forms.Label CellSpacingLabel;
		private System.Windows.Forms.TextBox CellSpacing;
		private System.Windows.Forms.Label CellPaddingLabel;
		private System.Windows.Forms.TextBox CellPadding;
		private System.Windows.Forms.Label DropDownYearsNumberLabel;
		private System.Windows.Forms.TextBox DropDownYearsNumber;
		private System.Windows.Forms.TextBox FooterFormat;
		private System.Windows.Forms.CheckBox MonthDropDownVisible;
		private System.Windows.Forms.CheckBox YearDropDownVisible;
		private System.Windows.Forms.CheckBox FooterVisible;
		private System.Windows.Forms.CheckBox ChangeMonthToDateClicked;
		private System.Windows.Forms.CheckBox BorderCollapse;
		private System.Windows.Forms.Label DayNameFormatLabel;
		private Infragistics.WebUI.Design.EnumSelector DayNameFormat;
		private System.Windows.Forms.Label DayNamesVisibilityLabel;
		private Infragistics.WebUI.Design.EnumSelector DayNamesVisibility;
		private System.Windows.Forms.Label FooterFormatLabel;
		private System.Windows.Forms.Label label7;
		private PictureBox pictureBox1;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public WebCalendarViewFeaturePicker(Infragistics.WebUI.Design.SmartControlDesignerForm smartControlDesignerForm, WebCalendarView webcalendarview) : base(smartControlDesignerForm, webcalendarview)
		{
			// Builds the child controls from resources and attaches the change handlers; no
			// property of the WebCalendarView is read here.
			InitializeComponent();	
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit Dispose(true) releases the component container, while the base
			// class is disposed on both paths.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public WebCalendarView WebCalendarView 
		{
			// Uses an as-cast, so this is null when the base SmartWebControl is not a
			// WebCalendarView.
			get { return base.SmartWebControl as WebCalendarView;}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WebCalendarViewFeaturePicker));
			this.CellSpacingLabel = new System.Windows.Forms.Label();
			this.CellSpacing = new System.Windows.Forms.TextBox();
			this.CellPaddingLabel = new System.Windows.Forms.Label();
			this.CellPadding = new System.Windows.Forms.TextBox();
			this.DropDownYearsNumberLabel = new System.Windows.Forms.Label();
			this.DropDownYearsNumber = new System.Windows.Forms.TextBox();
			this.FooterFormat = new System.Windows.Forms.TextBox();
			this.MonthDropDownVisible = new System.Windows.Forms.CheckBox();
			this.YearDropDownVisible = new System.Windows.Forms.CheckBox();
			this.FooterVisible = new System.Windows.Forms.CheckBox();
			this.ChangeMonthToDateClicked = new System.Windows.Forms.CheckBox();
			this.BorderCollapse = new System.Windows.Forms.CheckBox();
			this.DayNameFormatLabel = new System.Windows.Forms.Label();
			this.DayNameFormat = new Infragistics.WebUI.Design.EnumSelector();
			this.DayNamesVisibilityLabel = new System.Windows.Forms.Label();
			this.DayNamesVisibility = new Infragistics.WebUI.Design.EnumSelector();
			this.FooterFormatLabel = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// CellSpacingLabel
			// 
			this.CellSpacingLabel.AccessibleDescription = ((System.String)(resources.GetObject("CellSpacingLabel.AccessibleDescription")));
			this.CellSpacingLabel.AccessibleName = ((System.String)(resources.GetObject("CellSpacingLabel.AccessibleName")));
			this.CellSpacingLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CellSpacingLabel.Anchor")));
			this.CellSpacingLabel.AutoSize = ((System.Boolean)(resources.GetObject("CellSpacingLabel.AutoSize")));
			this.CellSpacingLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CellSpacingLabel.Dock")));
			this.CellSpacingLabel.Enabled = ((System.Boolean)(resources.GetObject("CellSpacingLabel.Enabled")));
			this.CellSpacingLabel.Font = ((System.Drawing.Font)(resources.GetObject("CellSpacingLabel.Font")));
			this.CellSpacingLabel.Image = ((System.Drawing.Image)(resources.GetObject("CellSpacingLabel.Image")));
			this.CellSpacingLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("CellSpacingLabel.ImageAlign")));
			this.CellSpacingLabel.ImageIndex = ((System.Int32)(resources.GetObject("CellSpacingLabel.ImageIndex")));
			this.CellSpacingLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CellSpacingLabel.ImeMode")));
			this.CellSpacingLabel.Location = ((System.Drawing.Point)(resources.GetObject("CellSpacingLabel.Location")));
			this.CellSpacingLabel.Name = "CellSpacingLabel";
			this.CellSpacingLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CellSpacingLabel.RightToLeft")));
			this.CellSpacingLabel.Size = ((System.Drawing.Size)(resources.GetObject("CellSpacingLabel.Size")));
			this.CellSpacingLabel.TabIndex = ((System.Int32)(resources.GetObject("CellSpacingLabel.TabIndex")));
			this.CellSpacingLabel.Text = resources.GetString("CellSpacingLabel.Text");
			this.CellSpacingLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("CellSpacingLabel.TextAlign")));
			this.CellSpacingLabel.Visible = ((System.Boolean)(resources.GetObject("CellSpacingLabel.Visible")));
			// 
			// CellSpacing
			// 
			this.CellSpacing.AccessibleDescription = ((System.String)(resources.GetObject("CellSpacing.AccessibleDescription")));
			this.CellSpacing.AccessibleName = ((System.String)(resources.GetObject("CellSpacing.AccessibleName")));
			this.CellSpacing.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CellSpacing.Anchor")));
			this.CellSpacing.AutoSize = ((System.Boolean)(resources.GetObject("CellSpacing.AutoSize")));
			this.CellSpacing.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CellSpacing.BackgroundImage")));
			this.CellSpacing.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CellSpacing.Dock")));
			this.CellSpacing.Enabled = ((System.Boolean)(resources.GetObject("CellSpacing.Enabled")));
			this.CellSpacing.Font = ((System.Drawing.Font)(resources.GetObject("CellSpacing.Font")));
			this.CellSpacing.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CellSpacing.ImeMode")));
			this.CellSpacing.Location = ((System.Drawing.Point)(resources.GetObject("CellSpacing.Location")));
			this.CellSpacing.MaxLength = ((System.Int32)(resources.GetObject("CellSpacing.MaxLength")));
			this.CellSpacing.Multiline = ((System.Boolean)(resources.GetObject("CellSpacing.Multiline")));
			this.CellSpacing.Name = "CellSpacing";
			this.CellSpacing.PasswordChar = ((System.Char)(resources.GetObject("CellSpacing.PasswordChar")));
			this.CellSpacing.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CellSpacing.RightToLeft")));
			this.CellSpacing.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("CellSpacing.ScrollBars")));
			this.CellSpacing.Size = ((System.Drawing.Size)(resources.GetObject("CellSpacing.Size")));
			this.CellSpacing.TabIndex = ((System.Int32)(resources.GetObject("CellSpacing.TabIndex")));
			this.CellSpacing.Text = resources.GetString("CellSpacing.Text");
			this.CellSpacing.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("CellSpacing.TextAlign")));
			this.CellSpacing.Visible = ((System.Boolean)(resources.GetObject("CellSpacing.Visible")));
			this.CellSpacing.WordWrap = ((System.Boolean)(resources.GetObject("CellSpacing.WordWrap")));
			this.CellSpacing.TextChanged += new System.EventHandler(this.CellSpacing_TextChanged);
			// 
			// CellPaddingLabel
			// 
			this.CellPaddingLabel.AccessibleDescription = ((System.String)(resources.GetObject("CellPaddingLabel.AccessibleDescription")));
			this.CellPaddingLabel.AccessibleName = ((System.String)(resources.GetObject("CellPaddingLabel.AccessibleName")));
			this.CellPaddingLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CellPaddingLabel.Anchor")));
			this.CellPaddingLabel.AutoSize = ((System.Boolean)(resources.GetObject("CellPaddingLabel.AutoSize")));
			this.CellPaddingLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CellPaddingLabel.Dock")));
			this.CellPaddingLabel.Enabled = ((System.Boolean)(resources.GetObject("CellPaddingLabel.Enabled")));
			this.CellPaddingLabel.Font = ((System.Drawing.Font)(resources.GetObject("CellPaddingLabel.Font")));
			this.CellPaddingLabel.Image = ((System.Drawing.Image)(resources.GetObject("CellPaddingLabel.Image")));
			this.CellPaddingLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("CellPaddingLabel.ImageAlign")));
			this.CellPaddingLabel.ImageIndex = ((System.Int32)(resources.GetObject("CellPaddingLabel.ImageIndex")));
			this.CellPaddingLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CellPaddingLabel.ImeMode")));
			this.CellPaddingLabel.Location = ((System.Drawing.Point)(resources.GetObject("CellPaddingLabel.Location")));
			this.CellPaddingLabel.Name = "CellPaddingLabel";
			this.CellPaddingLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CellPaddingLabel.RightToLeft")));
			this.CellPaddingLabel.Size = ((System.Drawing.Size)(resources.GetObject("CellPaddingLabel.Size")));
			this.CellPaddingLabel.TabIndex = ((System.Int32)(resources.GetObject("CellPaddingLabel.TabIndex")));
			this.CellPaddingLabel.Text = resources.GetString("CellPaddingLabel.Text");
			this.CellPaddingLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("CellPaddingLabel.TextAlign")));
			this.CellPaddingLabel.Visible = ((System.Boolean)(resources.GetObject("CellPaddingLabel.Visible")));
			// 
			// CellPadding
			// 
			this.CellPadding.AccessibleDescription = ((System.String)(resources.GetObject("CellPadding.AccessibleDescription")));
			this.CellPadding.AccessibleName = ((System.String)(resources.GetObject("CellPadding.AccessibleName")));
			this.CellPadding.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CellPadding.Anchor")));
			this.CellPadding.AutoSize = ((System.Boolean)(resources.GetObject("CellPadding.AutoSize")));
			this.CellPadding.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CellPadding.BackgroundImage")));
			this.CellPadding.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CellPadding.Dock")));
			this.CellPadding.Enabled = ((System.Boolean)(resources.GetObject("CellPadding.Enabled")));
			this.CellPadding.Font = ((System.Drawing.Font)(resources.GetObject("CellPadding.Font")));
			this.CellPadding.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CellPadding.ImeMode")));
			this.CellPadding.Location = ((System.Drawing.Point)(resources.GetObject("CellPadding.Location")));
			this.CellPadding.MaxLength = ((System.Int32)(resources.GetObject("CellPadding.MaxLength")));
			this.CellPadding.Multiline = ((System.Boolean)(resources.GetObject("CellPadding.Multiline")));
			this.CellPadding.Name = "CellPadding";
			this.CellPadding.PasswordChar = ((System.Char)(resources.GetObject("CellPadding.PasswordChar")));
			this.CellPadding.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CellPadding.RightToLeft")));
			this.CellPadding.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("CellPadding.ScrollBars")));
			this.CellPadding.Size = ((System.Drawing.Size)(resources.GetObject("CellPadding.Size")));
			this.CellPadding.TabIndex = ((System.Int32)(resources.GetObject("CellPadding.TabIndex")));
			this.CellPadding.Text = resources.GetString("CellPadding.Text");
			this.CellPadding.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("CellPadding.TextAlign")));
			this.CellPadding.Visible = ((System.Boolean)(resources.GetObject("CellPadding.Visible")));
			this.CellPadding.WordWrap = ((System.Boolean)(resources.GetObject("CellPadding.WordWrap")));
			this.CellPadding.TextChanged += new System.EventHandler(this.CellPadding_TextChanged);
			// 
			// DropDownYearsNumberLabel
			// 
			this.DropDownYearsNumberLabel.AccessibleDescription = ((System.String)(resources.GetObject("DropDownYearsNumberLabel.AccessibleDescription")));
			this.DropDownYearsNumberLabel.AccessibleName = ((System.String)(resources.GetObject("DropDownYearsNumberLabel.AccessibleName")));
			this.DropDownYearsNumberLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("DropDownYearsNumberLabel.Anchor")));
			this.DropDownYearsNumberLabel.AutoSize = ((System.Boolean)(resources.GetObject("DropDownYearsNumberLabel.AutoSize")));
			this.DropDownYearsNumberLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("DropDownYearsNumberLabel.Dock")));
			this.DropDownYearsNumberLabel.Enabled = ((System.Boolean)(resources.GetObject("DropDownYearsNumberLabel.Enabled")));
			this.DropDownYearsNumberLabel.Font = ((System.Drawing.Font)(resources.GetObject("DropDownYearsNumberLabel.Font")));
			this.DropDownYearsNumberLabel.Image = ((System.Drawing.Image)(resources.GetObject("DropDownYearsNumberLabel.Image")));
			this.DropDownYearsNumberLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("DropDownYearsNumberLabel.ImageAlign")));
			this.DropDownYearsNumberLabel.ImageIndex = ((System.Int32)(resources.GetObject("DropDownYearsNumberLabel.ImageIndex")));
			this.DropDownYearsNumberLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("DropDownYearsNumberLabel.ImeMode")));
			this.DropDownYearsNumberLabel.Location = ((System.Drawing.Point)(resources.GetObject("DropDownYearsNumberLabel.Location")));
			this.DropDownYearsNumberLabel.Name = "DropDownYearsNumberLabel";
			this.DropDownYearsNumberLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("DropDownYearsNumberLabel.RightToLeft")));
			this.DropDownYearsNumberLabel.Size = ((System.Drawing.Size)(resources.GetObject("DropDownYearsNumberLabel.Size")));
			this.DropDownYearsNumberLabel.TabIndex = ((System.Int32)(resources.GetObject("DropDownYearsNumberLabel.TabIndex")));
			this.DropDownYearsNumberLabel.Text = resources.GetString("DropDownYearsNumberLabel.Text");
			this.DropDownYearsNumberLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("DropDownYearsNumberLabel.TextAlign")));
			this.DropDownYearsNumberLabel.Visible = ((System.Boolean)(resources.GetObject("DropDownYearsNumberLabel.Visible")));
			// 
			// DropDownYearsNumber
			// 
			this.DropDownYearsNumber.AccessibleDescription = ((System.String)(resources.GetObject("DropDownYearsNumber.AccessibleDescription")));
			this.DropDownYearsNumber.AccessibleName = ((System.String)(resources.GetObject("DropDownYearsNumber.AccessibleName")));
			this.DropDownYearsNumber.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("DropDownYearsNumber.Anchor")));
			this.DropDownYearsNumber.AutoSize = ((System.Boolean)(resources.GetObject("DropDownYearsNumber.AutoSize")));
			this.DropDownYearsNumber.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("DropDownYearsNumber.BackgroundImage")));
			this.DropDownYearsNumber.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("DropDownYearsNumber.Dock")));
			this.DropDownYearsNumber.Enabled = ((System.Boolean)(resources.GetObject("DropDownYearsNumber.Enabled")));
			this.DropDownYearsNumber.Font = ((System.Drawing.Font)(resources.GetObject("DropDownYearsNumber.Font")));
			this.DropDownYearsNumber.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("DropDownYearsNumber.ImeMode")));
			this.DropDownYearsNumber.Location = ((System.Drawing.Point)(resources.GetObject("DropDownYearsNumber.Location")));
			this.DropDownYearsNumber.MaxLength = ((System.Int32)(resources.GetObject("DropDownYearsNumber.MaxLength")));
			this.DropDownYearsNumber.Multiline = ((System.Boolean)(resources.GetObject("DropDownYearsNumber.Multiline")));
			this.DropDownYearsNumber.Name = "DropDownYearsNumber";
			this.DropDownYearsNumber.PasswordChar = ((System.Char)(resources.GetObject("DropDownYearsNumber.PasswordChar")));
			this.DropDownYearsNumber.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("DropDownYearsNumber.RightToLeft")));
			this.DropDownYearsNumber.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("DropDownYearsNumber.ScrollBars")));
			this.DropDownYearsNumber.Size = ((System.Drawing.Size)(resources.GetObject("DropDownYearsNumber.Size")));
			this.DropDownYearsNumber.TabIndex = ((System.Int32)(resources.GetObject("DropDownYearsNumber.TabIndex")));
			this.DropDownYearsNumber.Text = resources.GetString("DropDownYearsNumber.Text");
			this.DropDownYearsNumber.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("DropDownYearsNumber.TextAlign")));
			this.DropDownYearsNumber.Visible = ((System.Boolean)(resources.GetObject("DropDownYearsNumber.Visible")));
			this.DropDownYearsNumber.WordWrap = ((System.Boolean)(resources.GetObject("DropDownYearsNumber.WordWrap")));
			this.DropDownYearsNumber.TextChanged += new System.EventHandler(this.DropDownYearsNumber_TextChanged);
			// 
			// FooterFormat
			// 
			this.FooterFormat.AccessibleDescription = ((System.String)(resources.GetObject("FooterFormat.AccessibleDescription")));
			this.FooterFormat.AccessibleName = ((System.String)(resources.GetObject("FooterFormat.AccessibleName")));
			this.FooterFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("FooterFormat.Anchor")));
			this.FooterFormat.AutoSize = ((System.Boolean)(resources.GetObject("FooterFormat.AutoSize")));
			this.FooterFormat.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("FooterFormat.BackgroundImage")));
			this.FooterFormat.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("FooterFormat.Dock")));
			this.FooterFormat.Enabled = ((System.Boolean)(resources.GetObject("FooterFormat.Enabled")));
			this.FooterFormat.Font = ((System.Drawing.Font)(resources.GetObject("FooterFormat.Font")));
			this.FooterFormat.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("FooterFormat.ImeMode")));
			this.FooterFormat.Location = ((System.Drawing.Point)(resources.GetObject("FooterFormat.Location")));
			this.FooterFormat.MaxLength = ((System.Int32)(resources.GetObject("FooterFormat.MaxLength")));
			this.FooterFormat.Multiline = ((System.Boolean)(resources.GetObject("FooterFormat.Multiline")));
			this.FooterFormat.Name = "FooterFormat";
			this.FooterFormat.PasswordChar = ((System.Char)(resources.GetObject("FooterFormat.PasswordChar")));
			this.FooterFormat.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("FooterFormat.RightToLeft")));
			this.FooterFormat.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("FooterFormat.ScrollBars")));
			this.FooterFormat.Size = ((System.Drawing.Size)(resources.GetObject("FooterFormat.Size")));
			this.FooterFormat.TabIndex = ((System.Int32)(resources.GetObject("FooterFormat.TabIndex")));
			this.FooterFormat.Text = resources.GetString("FooterFormat.Text");
			this.FooterFormat.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("FooterFormat.TextAlign")));
			this.FooterFormat.Visible = ((System.Boolean)(resources.GetObject("FooterFormat.Visible")));
			this.FooterFormat.WordWrap = ((System.Boolean)(resources.GetObject("FooterFormat.WordWrap")));
			this.FooterFormat.TextChanged += new System.EventHandler(this.FooterFormat_TextChanged);
			// 
			// MonthDropDownVisible
			// 
			this.MonthDropDownVisible.AccessibleDescription = ((System.String)(resources.GetObject("MonthDropDownVisible.AccessibleDescription")));
			this.MonthDropDownVisible.AccessibleName = ((System.String)(resources.GetObject("MonthDropDownVisible.AccessibleName")));
			this.MonthDropDownVisible.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("MonthDropDownVisible.Anchor")));
			this.MonthDropDownVisible.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("MonthDropDownVisible.Appearance")));
			this.MonthDropDownVisible.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("MonthDropDownVisible.BackgroundImage")));
			this.MonthDropDownVisible.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("MonthDropDownVisible.CheckAlign")));
			this.MonthDropDownVisible.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("MonthDropDownVisible.Dock")));
			this.MonthDropDownVisible.Enabled = ((System.Boolean)(resources.GetObject("MonthDropDownVisible.Enabled")));
			this.MonthDropDownVisible.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("MonthDropDownVisible.FlatStyle")));
			this.MonthDropDownVisible.Font = ((System.Drawing.Font)(resources.GetObject("MonthDropDownVisible.Font")));
			this.MonthDropDownVisible.Image = ((System.Drawing.Image)(resources.GetObject("MonthDropDownVisible.Image")));
			this.MonthDropDownVisible.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("MonthDropDownVisible.ImageAlign")));
			this.MonthDropDownVisible.ImageIndex = ((System.Int32)(resources.GetObject("MonthDropDownVisible.ImageIndex")));
			this.MonthDropDownVisible.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("MonthDropDownVisible.ImeMode")));
			this.MonthDropDownVisible.Location = ((System.Drawing.Point)(resources.GetObject("MonthDropDownVisible.Location")));
			this.MonthDropDownVisible.Name = "MonthDropDownVisible";
			this.MonthDropDownVisible.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("MonthDropDownVisible.RightToLeft")));
			this.MonthDropDownVisible.Size = ((System.Drawing.Size)(resources.GetObject("MonthDropDownVisible.Size")));
			this.MonthDropDownVisible.TabIndex = ((System.Int32)(resources.GetObject("MonthDropDownVisible.TabIndex")));
			this.MonthDropDownVisible.Text = resources.GetString("MonthDropDownVisible.Text");
			this.MonthDropDownVisible.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("MonthDropDownVisible.TextAlign")));
			this.MonthDropDownVisible.Visible = ((System.Boolean)(resources.GetObject("MonthDropDownVisible.Visible")));
			this.MonthDropDownVisible.CheckedChanged += new System.EventHandler(this.MonthDropDownVisible_CheckedChanged);
			// 
			// YearDropDownVisible
			// 
			this.YearDropDownVisible.AccessibleDescription = ((System.String)(resources.GetObject("YearDropDownVisible.AccessibleDescription")));
			this.YearDropDownVisible.AccessibleName = ((System.String)(resources.GetObject("YearDropDownVisible.AccessibleName")));
			this.YearDropDownVisible.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("YearDropDownVisible.Anchor")));
			this.YearDropDownVisible.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("YearDropDownVisible.Appearance")));
			this.YearDropDownVisible.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("YearDropDownVisible.BackgroundImage")));
			this.YearDropDownVisible.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("YearDropDownVisible.CheckAlign")));
			this.YearDropDownVisible.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("YearDropDownVisible.Dock")));
			this.YearDropDownVisible.Enabled = ((System.Boolean)(resources.GetObject("YearDropDownVisible.Enabled")));
			this.YearDropDownVisible.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("YearDropDownVisible.FlatStyle")));
			this.YearDropDownVisible.Font = ((System.Drawing.Font)(resources.GetObject("YearDropDownVisible.Font")));
			this.YearDropDownVisible.Image = ((System.Drawing.Image)(resources.GetObject("YearDropDownVisible.Image")));
			this.YearDropDownVisible.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("YearDropDownVisible.ImageAlign")));
			this.YearDropDownVisible.ImageIndex = ((System.Int32)(resources.GetObject("YearDropDownVisible.ImageIndex")));
			this.YearDropDownVisible.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("YearDropDownVisible.ImeMode")));
			this.YearDropDownVisible.Location = ((System.Drawing.Point)(resources.GetObject("YearDropDownVisible.Location")));
			this.YearDropDownVisible.Name = "YearDropDownVisible";
			this.YearDropDownVisible.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("YearDropDownVisible.RightToLeft")));
			this.YearDropDownVisible.Size = ((System.Drawing.Size)(resources.GetObject("YearDropDownVisible.Size")));
			this.YearDropDownVisible.TabIndex = ((System.Int32)(resources.GetObject("YearDropDownVisible.TabIndex")));
			this.YearDropDownVisible.Text = resources.GetString("YearDropDownVisible.Text");
			this.YearDropDownVisible.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("YearDropDownVisible.TextAlign")));
			this.YearDropDownVisible.Visible = ((System.Boolean)(resources.GetObject("YearDropDownVisible.Visible")));
			this.YearDropDownVisible.CheckedChanged += new System.EventHandler(this.YearDropDownVisible_CheckedChanged);
			// 
			// FooterVisible
			// 
			this.FooterVisible.AccessibleDescription = ((System.String)(resources.GetObject("FooterVisible.AccessibleDescription")));
			this.FooterVisible.AccessibleName = ((System.String)(resources.GetObject("FooterVisible.AccessibleName")));
			this.FooterVisible.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("FooterVisible.Anchor")));
			this.FooterVisible.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("FooterVisible.Appearance")));
			this.FooterVisible.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("FooterVisible.BackgroundImage")));
			this.FooterVisible.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("FooterVisible.CheckAlign")));
			this.FooterVisible.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("FooterVisible.Dock")));
			this.FooterVisible.Enabled = ((System.Boolean)(resources.GetObject("FooterVisible.Enabled")));
			this.FooterVisible.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("FooterVisible.FlatStyle")));
			this.FooterVisible.Font = ((System.Drawing.Font)(resources.GetObject("FooterVisible.Font")));
			this.FooterVisible.Image = ((System.Drawing.Image)(resources.GetObject("FooterVisible.Image")));
			this.FooterVisible.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("FooterVisible.ImageAlign")));
			this.FooterVisible.ImageIndex = ((System.Int32)(resources.GetObject("FooterVisible.ImageIndex")));
			this.FooterVisible.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("FooterVisible.ImeMode")));
			this.FooterVisible.Location = ((System.Drawing.Point)(resources.GetObject("FooterVisible.Location")));
			this.FooterVisible.Name = "FooterVisible";
			this.FooterVisible.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("FooterVisible.RightToLeft")));
			this.FooterVisible.Size = ((System.Drawing.Size)(resources.GetObject("FooterVisible.Size")));
			this.FooterVisible.TabIndex = ((System.Int32)(resources.GetObject("FooterVisible.TabIndex")));
			this.FooterVisible.Text = resources.GetString("FooterVisible.Text");
			this.FooterVisible.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("FooterVisible.TextAlign")));
			this.FooterVisible.Visible = ((System.Boolean)(resources.GetObject("FooterVisible.Visible")));
			this.FooterVisible.CheckedChanged += new System.EventHandler(this.FooterVisible_CheckedChanged);
			// 
			// ChangeMonthToDateClicked
			// 
			this.ChangeMonthToDateClicked.AccessibleDescription = ((System.String)(resources.GetObject("ChangeMonthToDateClicked.AccessibleDescription")));
			this.ChangeMonthToDateClicked.AccessibleName = ((System.String)(resources.GetObject("ChangeMonthToDateClicked.AccessibleName")));
			this.ChangeMonthToDateClicked.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ChangeMonthToDateClicked.Anchor")));
			this.ChangeMonthToDateClicked.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("ChangeMonthToDateClicked.Appearance")));
			this.ChangeMonthToDateClicked.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ChangeMonthToDateClicked.BackgroundImage")));
			this.ChangeMonthToDateClicked.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ChangeMonthToDateClicked.CheckAlign")));
			this.ChangeMonthToDateClicked.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ChangeMonthToDateClicked.Dock")));
			this.ChangeMonthToDateClicked.Enabled = ((System.Boolean)(resources.GetObject("ChangeMonthToDateClicked.Enabled")));
			this.ChangeMonthToDateClicked.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("ChangeMonthToDateClicked.FlatStyle")));
			this.ChangeMonthToDateClicked.Font = ((System.Drawing.Font)(resources.GetObject("ChangeMonthToDateClicked.Font")));
			this.ChangeMonthToDateClicked.Image = ((System.Drawing.Image)(resources.GetObject("ChangeMonthToDateClicked.Image")));
			this.ChangeMonthToDateClicked.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ChangeMonthToDateClicked.ImageAlign")));
			this.ChangeMonthToDateClicked.ImageIndex = ((System.Int32)(resources.GetObject("ChangeMonthToDateClicked.ImageIndex")));
			this.ChangeMonthToDateClicked.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ChangeMonthToDateClicked.ImeMode")));
			this.ChangeMonthToDateClicked.Location = ((System.Drawing.Point)(resources.GetObject("ChangeMonthToDateClicked.Location")));
			this.ChangeMonthToDateClicked.Name = "ChangeMonthToDateClicked";
			this.ChangeMonthToDateClicked.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ChangeMonthToDateClicked.RightToLeft")));
			this.ChangeMonthToDateClicked.Size = ((System.Drawing.Size)(resources.GetObject("ChangeMonthToDateClicked.Size")));
			this.ChangeMonthToDateClicked.TabIndex = ((System.Int32)(resources.GetObject("ChangeMonthToDateClicked.TabIndex")));
			this.ChangeMonthToDateClicked.Text = resources.GetString("ChangeMonthToDateClicked.Text");
			this.ChangeMonthToDateClicked.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ChangeMonthToDateClicked.TextAlign")));
			this.ChangeMonthToDateClicked.Visible = ((System.Boolean)(resources.GetObject("ChangeMonthToDateClicked.Visible")));
			this.ChangeMonthToDateClicked.CheckedChanged += new System.EventHandler(this.ChangeMonthToDateClicked_CheckedChanged);
			// 
			// BorderCollapse
			// 
			this.BorderCollapse.AccessibleDescription = ((System.String)(resources.GetObject("BorderCollapse.AccessibleDescription")));
			this.BorderCollapse.AccessibleName = ((System.String)(resources.GetObject("BorderCollapse.AccessibleName")));
			this.BorderCollapse.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("BorderCollapse.Anchor")));
			this.BorderCollapse.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("BorderCollapse.Appearance")));
			this.BorderCollapse.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("BorderCollapse.BackgroundImage")));
			this.BorderCollapse.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BorderCollapse.CheckAlign")));
			this.BorderCollapse.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("BorderCollapse.Dock")));
			this.BorderCollapse.Enabled = ((System.Boolean)(resources.GetObject("BorderCollapse.Enabled")));
			this.BorderCollapse.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("BorderCollapse.FlatStyle")));
			this.BorderCollapse.Font = ((System.Drawing.Font)(resources.GetObject("BorderCollapse.Font")));
			this.BorderCollapse.Image = ((System.Drawing.Image)(resources.GetObject("BorderCollapse.Image")));
			this.BorderCollapse.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BorderCollapse.ImageAlign")));
			this.BorderCollapse.ImageIndex = ((System.Int32)(resources.GetObject("BorderCollapse.ImageIndex")));
			this.BorderCollapse.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("BorderCollapse.ImeMode")));
			this.BorderCollapse.Location = ((System.Drawing.Point)(resources.GetObject("BorderCollapse.Location")));
			this.BorderCollapse.Name = "BorderCollapse";
			this.BorderCollapse.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("BorderCollapse.RightToLeft")));
			this.BorderCollapse.Size = ((System.Drawing.Size)(resources.GetObject("BorderCollapse.Size")));
			this.BorderCollapse.TabIndex = ((System.Int32)(resources.GetObject("BorderCollapse.TabIndex")));
			this.BorderCollapse.Text = resources.GetString("BorderCollapse.Text");
			this.BorderCollapse.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("BorderCollapse.TextAlign")));
			this.BorderCollapse.Visible = ((System.Boolean)(resources.GetObject("BorderCollapse.Visible")));
			this.BorderCollapse.CheckedChanged += new System.EventHandler(this.BorderCollapse_CheckedChanged);
			// 
			// DayNameFormatLabel
			// 
			this.DayNameFormatLabel.AccessibleDescription = ((System.String)(resources.GetObject("DayNameFormatLabel.AccessibleDescription")));
			this.DayNameFormatLabel.AccessibleName = ((System.String)(resources.GetObject("DayNameFormatLabel.AccessibleName")));
			this.DayNameFormatLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("DayNameFormatLabel.Anchor")));
			this.DayNameFormatLabel.AutoSize = ((System.Boolean)(resources.GetObject("DayNameFormatLabel.AutoSize")));
			this.DayNameFormatLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("DayNameFormatLabel.Dock")));
			this.DayNameFormatLabel.Enabled = ((System.Boolean)(resources.GetObject("DayNameFormatLabel.Enabled")));
			this.DayNameFormatLabel.Font = ((System.Drawing.Font)(resources.GetObject("DayNameFormatLabel.Font")));
			this.DayNameFormatLabel.Image = ((System.Drawing.Image)(resources.GetObject("DayNameFormatLabel.Image")));
			this.DayNameFormatLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("DayNameFormatLabel.ImageAlign")));
			this.DayNameFormatLabel.ImageIndex = ((System.Int32)(resources.GetObject("DayNameFormatLabel.ImageIndex")));
			this.DayNameFormatLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("DayNameFormatLabel.ImeMode")));
			this.DayNameFormatLabel.Location = ((System.Drawing.Point)(resources.GetObject("DayNameFormatLabel.Location")));
			this.DayNameFormatLabel.Name = "DayNameFormatLabel";
			this.DayNameFormatLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("DayNameFormatLabel.RightToLeft")));
			this.DayNameFormatLabel.Size = ((System.Drawing.Size)(resources.GetObject("DayNameFormatLabel.Size")));
			this.DayNameFormatLabel.TabIndex = ((System.Int32)(resources.GetObject("DayNameFormatLabel.TabIndex")));
			this.DayNameFormatLabel.Text = resources.GetString("DayNameFormatLabel.Text");
			this.DayNameFormatLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("DayNameFormatLabel.TextAlign")));
			this.DayNameFormatLabel.Visible = ((System.Boolean)(resources.GetObject("DayNameFormatLabel.Visible")));
			// 
			// DayNameFormat
			// 
			this.DayNameFormat.AccessibleDescription = ((System.String)(resources.GetObject("DayNameFormat.AccessibleDescription")));
			this.DayNameFormat.AccessibleName = ((System.String)(resources.GetObject("DayNameFormat.AccessibleName")));
			this.DayNameFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("DayNameFormat.Anchor")));
			this.DayNameFormat.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("DayNameFormat.BackgroundImage")));
			this.DayNameFormat.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("DayNameFormat.Dock")));
			this.DayNameFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.DayNameFormat.Enabled = ((System.Boolean)(resources.GetObject("DayNameFormat.Enabled")));
			this.DayNameFormat.Font = ((System.Drawing.Font)(resources.GetObject("DayNameFormat.Font")));
			this.DayNameFormat.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("DayNameFormat.ImeMode")));
			this.DayNameFormat.IntegralHeight = ((System.Boolean)(resources.GetObject("DayNameFormat.IntegralHeight")));
			this.DayNameFormat.ItemHeight = ((System.Int32)(resources.GetObject("DayNameFormat.ItemHeight")));
			this.DayNameFormat.Location = ((System.Drawing.Point)(resources.GetObject("DayNameFormat.Location")));
			this.DayNameFormat.MaxDropDownItems = ((System.Int32)(resources.GetObject("DayNameFormat.MaxDropDownItems")));
			this.DayNameFormat.MaxLength = ((System.Int32)(resources.GetObject("DayNameFormat.MaxLength")));
			this.DayNameFormat.Name = "DayNameFormat";
			this.DayNameFormat.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("DayNameFormat.RightToLeft")));
			this.DayNameFormat.Size = ((System.Drawing.Size)(resources.GetObject("DayNameFormat.Size")));
			this.DayNameFormat.TabIndex = ((System.Int32)(resources.GetObject("DayNameFormat.TabIndex")));
			this.DayNameFormat.Text = resources.GetString("DayNameFormat.Text");
			this.DayNameFormat.Visible = ((System.Boolean)(resources.GetObject("DayNameFormat.Visible")));
			this.DayNameFormat.SelectedIndexChanged += new System.EventHandler(this.DayNameFormat_SelectedIndexChanged);
			// 
			// DayNamesVisibilityLabel
			// 
			this.DayNamesVisibilityLabel.AccessibleDescription = ((System.String)(resources.GetObject("DayNamesVisibilityLabel.AccessibleDescription")));
			this.DayNamesVisibilityLabel.AccessibleName = ((System.String)(resources.GetObject("DayNamesVisibilityLabel.AccessibleName")));
			this.DayNamesVisibilityLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("DayNamesVisibilityLabel.Anchor")));
			this.DayNamesVisibilityLabel.AutoSize = ((System.Boolean)(resources.GetObject("DayNamesVisibilityLabel.AutoSize")));
			this.DayNamesVisibilityLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("DayNamesVisibilityLabel.Dock")));
			this.DayNamesVisibilityLabel.Enabled = ((System.Boolean)(resources.GetObject("DayNamesVisibilityLabel.Enabled")));
			this.DayNamesVisibilityLabel.Font = ((System.Drawing.Font)(resources.GetObject("DayNamesVisibilityLabel.Font")));
			this.DayNamesVisibilityLabel.Image = ((System.Drawing.Image)(resources.GetObject("DayNamesVisibilityLabel.Image")));
			this.DayNamesVisibilityLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("DayNamesVisibilityLabel.ImageAlign")));
			this.DayNamesVisibilityLabel.ImageIndex = ((System.Int32)(resources.GetObject("DayNamesVisibilityLabel.ImageIndex")));
			this.DayNamesVisibilityLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("DayNamesVisibilityLabel.ImeMode")));
			this.DayNamesVisibilityLabel.Location = ((System.Drawing.Point)(resources.GetObject("DayNamesVisibilityLabel.Location")));
			this.DayNamesVisibilityLabel.Name = "DayNamesVisibilityLabel";
			this.DayNamesVisibilityLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("DayNamesVisibilityLabel.RightToLeft")));
			this.DayNamesVisibilityLabel.Size = ((System.Drawing.Size)(resources.GetObject("DayNamesVisibilityLabel.Size")));
			this.DayNamesVisibilityLabel.TabIndex = ((System.Int32)(resources.GetObject("DayNamesVisibilityLabel.TabIndex")));
			this.DayNamesVisibilityLabel.Text = resources.GetString("DayNamesVisibilityLabel.Text");
			this.DayNamesVisibilityLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("DayNamesVisibilityLabel.TextAlign")));
			this.DayNamesVisibilityLabel.Visible = ((System.Boolean)(resources.GetObject("DayNamesVisibilityLabel.Visible")));
			// 
			// DayNamesVisibility
			// 
			this.DayNamesVisibility.AccessibleDescription = ((System.String)(resources.GetObject("DayNamesVisibility.AccessibleDescription")));
			this.DayNamesVisibility.AccessibleName = ((System.String)(resources.GetObject("DayNamesVisibility.AccessibleName")));
			this.DayNamesVisibility.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("DayNamesVisibility.Anchor")));
			this.DayNamesVisibility.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("DayNamesVisibility.BackgroundImage")));
			this.DayNamesVisibility.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("DayNamesVisibility.Dock")));
			this.DayNamesVisibility.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.DayNamesVisibility.Enabled = ((System.Boolean)(resources.GetObject("DayNamesVisibility.Enabled")));
			this.DayNamesVisibility.Font = ((System.Drawing.Font)(resources.GetObject("DayNamesVisibility.Font")));
			this.DayNamesVisibility.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("DayNamesVisibility.ImeMode")));
			this.DayNamesVisibility.IntegralHeight = ((System.Boolean)(resources.GetObject("DayNamesVisibility.IntegralHeight")));
			this.DayNamesVisibility.ItemHeight = ((System.Int32)(resources.GetObject("DayNamesVisibility.ItemHeight")));
			this.DayNamesVisibility.Location = ((System.Drawing.Point)(resources.GetObject("DayNamesVisibility.Location")));
			this.DayNamesVisibility.MaxDropDownItems = ((System.Int32)(resources.GetObject("DayNamesVisibility.MaxDropDownItems")));
			this.DayNamesVisibility.MaxLength = ((System.Int32)(resources.GetObject("DayNamesVisibility.MaxLength")));
			this.DayNamesVisibility.Name = "DayNamesVisibility";
			this.DayNamesVisibility.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("DayNamesVisibility.RightToLeft")));
			this.DayNamesVisibility.Size = ((System.Drawing.Size)(resources.GetObject("DayNamesVisibility.Size")));
			this.DayNamesVisibility.TabIndex = ((System.Int32)(resources.GetObject("DayNamesVisibility.TabIndex")));
			this.DayNamesVisibility.Text = resources.GetString("DayNamesVisibility.Text");
			this.DayNamesVisibility.Visible = ((System.Boolean)(resources.GetObject("DayNamesVisibility.Visible")));
			this.DayNamesVisibility.SelectedIndexChanged += new System.EventHandler(this.DayNamesVisibility_SelectedIndexChanged);
			// 
			// FooterFormatLabel
			// 
			this.FooterFormatLabel.AccessibleDescription = ((System.String)(resources.GetObject("FooterFormatLabel.AccessibleDescription")));
			this.FooterFormatLabel.AccessibleName = ((System.String)(resources.GetObject("FooterFormatLabel.AccessibleName")));
			this.FooterFormatLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("FooterFormatLabel.Anchor")));
			this.FooterFormatLabel.AutoSize = ((System.Boolean)(resources.GetObject("FooterFormatLabel.AutoSize")));
			this.FooterFormatLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("FooterFormatLabel.Dock")));
			this.FooterFormatLabel.Enabled = ((System.Boolean)(resources.GetObject("FooterFormatLabel.Enabled")));
			this.FooterFormatLabel.Font = ((System.Drawing.Font)(resources.GetObject("FooterFormatLabel.Font")));
			this.FooterFormatLabel.Image = ((System.Drawing.Image)(resources.GetObject("FooterFormatLabel.Image")));
			this.FooterFormatLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("FooterFormatLabel.ImageAlign")));
			this.FooterFormatLabel.ImageIndex = ((System.Int32)(resources.GetObject("FooterFormatLabel.ImageIndex")));
			this.FooterFormatLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("FooterFormatLabel.ImeMode")));
			this.FooterFormatLabel.Location = ((System.Drawing.Point)(resources.GetObject("FooterFormatLabel.Location")));
			this.FooterFormatLabel.Name = "FooterFormatLabel";
			this.FooterFormatLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("FooterFormatLabel.RightToLeft")));
			this.FooterFormatLabel.Size = ((System.Drawing.Size)(resources.GetObject("FooterFormatLabel.Size")));
			this.FooterFormatLabel.TabIndex = ((System.Int32)(resources.GetObject("FooterFormatLabel.TabIndex")));
			this.FooterFormatLabel.Text = resources.GetString("FooterFormatLabel.Text");
			this.FooterFormatLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("FooterFormatLabel.TextAlign")));
			this.FooterFormatLabel.Visible = ((System.Boolean)(resources.GetObject("FooterFormatLabel.Visible")));
			// 
			// label7
			// 
			this.label7.AccessibleDescription = ((System.String)(resources.GetObject("label7.AccessibleDescription")));
			this.label7.AccessibleName = ((System.String)(resources.GetObject("label7.AccessibleName")));
			this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label7.Anchor")));
			this.label7.AutoSize = ((System.Boolean)(resources.GetObject("label7.AutoSize")));
			this.label7.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label7.Dock")));
			this.label7.Enabled = ((System.Boolean)(resources.GetObject("label7.Enabled")));
			this.label7.Font = ((System.Drawing.Font)(resources.GetObject("label7.Font")));
			this.label7.Image = ((System.Drawing.Image)(resources.GetObject("label7.Image")));
			this.label7.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label7.ImageAlign")));
			this.label7.ImageIndex = ((System.Int32)(resources.GetObject("label7.ImageIndex")));
			this.label7.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label7.ImeMode")));
			this.label7.Location = ((System.Drawing.Point)(resources.GetObject("label7.Location")));
			this.label7.Name = "label7";
			this.label7.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label7.RightToLeft")));
			this.label7.Size = ((System.Drawing.Size)(resources.GetObject("label7.Size")));
			this.label7.TabIndex = ((System.Int32)(resources.GetObject("label7.TabIndex")));
			this.label7.Text = resources.GetString("label7.Text");
			this.label7.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label7.TextAlign")));
			this.label7.Visible = ((System.Boolean)(resources.GetObject("label7.Visible")));
			// 
			// pictureBox1
			// 
			this.pictureBox1.AccessibleDescription = ((System.String)(resources.GetObject("pictureBox1.AccessibleDescription")));
			this.pictureBox1.AccessibleName = ((System.String)(resources.GetObject("pictureBox1.AccessibleName")));
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBox1.Anchor")));
			this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
			this.pictureBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBox1.Dock")));
			this.pictureBox1.Enabled = ((System.Boolean)(resources.GetObject("pictureBox1.Enabled")));
			this.pictureBox1.Font = ((System.Drawing.Font)(resources.GetObject("pictureBox1.Font")));
			this.pictureBox1.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBox1.ImeMode")));
			this.pictureBox1.Location = ((System.Drawing.Point)(resources.GetObject("pictureBox1.Location")));
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBox1.RightToLeft")));
			this.pictureBox1.Size = ((System.Drawing.Size)(resources.GetObject("pictureBox1.Size")));
			this.pictureBox1.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBox1.SizeMode")));
			this.pictureBox1.TabIndex = ((System.Int32)(resources.GetObject("pictureBox1.TabIndex")));
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Text = resources.GetString("pictureBox1.Text");
			this.pictureBox1.Visible = ((System.Boolean)(resources.GetObject("pictureBox1.Visible")));
			// 
			// WebCalendarViewFeaturePicker
			// 
			this.AccessibleDescription = ((System.String)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((System.String)(resources.GetObject("$this.AccessibleName")));
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScroll = ((System.Boolean)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.label7,
																		  this.pictureBox1,
																		  this.CellSpacingLabel,
																		  this.CellSpacing,
																		  this.CellPaddingLabel,
																		  this.CellPadding,
																		  this.DropDownYearsNumberLabel,
																		  this.DropDownYearsNumber,
																		  this.FooterFormatLabel,
																		  this.FooterFormat,
																		  this.MonthDropDownVisible,
																		  this.YearDropDownVisible,
																		  this.FooterVisible,
																		  this.ChangeMonthToDateClicked,
																		  this.BorderCollapse,
																		  this.DayNameFormatLabel,
																		  this.DayNameFormat,
																		  this.DayNamesVisibilityLabel,
																		  this.DayNamesVisibility});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((System.Boolean)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "WebCalendarViewFeaturePicker";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.TabIndex = ((System.Int32)(resources.GetObject("$this.TabIndex")));
			this.Visible = ((System.Boolean)(resources.GetObject("$this.Visible")));
			this.ResumeLayout(false);

		}
		#endregion

		#region Protected Methods...

		protected override void OnInitializeValues()
		{
			// The change handlers are already attached, so setting these texts raises TextChanged.
			// The Edit methods then find the value equal to the control's and return without
			// setting IsDirty.
			this.CellSpacing.Text = this.WebCalendarView.CellSpacing.ToString();
			this.CellPadding.Text = this.WebCalendarView.CellPadding.ToString();
			this.DropDownYearsNumber.Text = this.WebCalendarView.DropDownYearsNumber.ToString();
			this.FooterFormat.Text = this.WebCalendarView.FooterFormat;
			// A check box is touched only when the property is true; otherwise it keeps the state
			// loaded by InitializeComponent.
			if(this.WebCalendarView.MonthDropDownVisible)
			{
				// Setting Checked raises CheckedChanged, whose handler sees the values already
				// match and returns.
				this.MonthDropDownVisible.Checked = true;
				this.MonthDropDownVisible.CheckState = CheckState.Checked;
			}
			if(this.WebCalendarView.YearDropDownVisible)
			{
				this.YearDropDownVisible.Checked = true;
				this.YearDropDownVisible.CheckState = CheckState.Checked;
			}
			if(this.WebCalendarView.FooterVisible)
			{
				this.FooterVisible.Checked = true;
				this.FooterVisible.CheckState = CheckState.Checked;
			}
			if(this.WebCalendarView.ChangeMonthToDateClicked)
			{
				this.ChangeMonthToDateClicked.Checked = true;
				this.ChangeMonthToDateClicked.CheckState = CheckState.Checked;
			}
			if(this.WebCalendarView.BorderCollapse)
			{
				this.BorderCollapse.Checked = true;
				this.BorderCollapse.CheckState = CheckState.Checked;
			}
			this.DayNameFormat.InitializeValue(typeof(System.Web.UI.WebControls.DayNameFormat), this.WebCalendarView.DayNameFormat);
			this.DayNamesVisibility.InitializeValue(typeof(DayNamesVisibility), this.WebCalendarView.DayNamesVisibility);
		}

		/// <summary>
		/// The body is empty. The handlers have already written each edit to the control, and
		/// nothing here reverses them.
		/// </summary>
		protected override void OnCancelChanges()
		{
			
		}
		
		protected override void OnApplyChanges()
		{		
		}
		
		/// <summary>
		/// Always reports success, because every valid edit was already pushed to the control by
		/// its change handler.
		/// </summary>
		protected override bool OnEditValues()
		{
			return true;
		}

		/// <summary>
		/// Returns true only when a new value was stored. Empty text, an unchanged value or a
		/// failed parse returns false. For example, text "4" with CellSpacing 3 stores 4 and sets
		/// IsDirty, while text "3" returns false untouched.
		/// </summary>
		private bool EditCellSpacing()
		{
			if (this.CellSpacing.Text.Length > 0)
			 {
                try 
				{
					// Non-numeric text such as "abc" or a lone "-" throws here. An exception from
					// the property setter below is caught by the same handler.
					int i = Convert.ToInt32(this.CellSpacing.Text);
					if (this.WebCalendarView.CellSpacing == i) return false;
					WebCalendarView.CellSpacing = i;
					this.IsDirty = true;
				}
				catch (System.Exception) 
				{
					// Runs on every text change that leaves unparseable content, so each such
					// keystroke shows the message.
					MessageBox.Show(this,"Invalid numerical value");
					return false;
				}
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Works the same way as EditCellSpacing, but targets CellPadding.
		/// </summary>
		private bool EditCellPadding()
		{
			if (this.CellPadding.Text.Length > 0)
			 {
                try 
				{
					int i = Convert.ToInt32(this.CellPadding.Text);
					if (this.WebCalendarView.CellPadding == i) return false;
					WebCalendarView.CellPadding = i;
					this.IsDirty = true;
				}
				catch (System.Exception) 
				{
					MessageBox.Show(this,"Invalid numerical value");
					return false;
				}
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Works the same way as EditCellSpacing, but targets DropDownYearsNumber; empty text
		/// leaves the control's value unchanged.
		/// </summary>
		private bool EditDropDownYearsNumber()
		{
			if (this.DropDownYearsNumber.Text.Length > 0 && this.DropDownYearsNumber.Text.Length > 0)
			 {
                try 
				{
					int i = Convert.ToInt32(this.DropDownYearsNumber.Text);
					if (this.WebCalendarView.DropDownYearsNumber == i) return false;
					WebCalendarView.DropDownYearsNumber = i;
					this.IsDirty = true;
				}
				catch (System.Exception) 
				{
					MessageBox.Show(this,"Invalid numerical value");
					return false;
				}
				return true;
			}
			return false;
		}

		#endregion

		#region Private Methods...

		/// <summary>
		/// Called on each keystroke, so the control is updated live rather than on apply; the bool
		/// result is ignored.
		/// </summary>
		private void CellSpacing_TextChanged(object sender, System.EventArgs e)
		{
			EditCellSpacing();
		}
		private void CellPadding_TextChanged(object sender, System.EventArgs e)
		{
			EditCellPadding();
		}
		private void DropDownYearsNumber_TextChanged(object sender, System.EventArgs e)
		{
			EditDropDownYearsNumber();
		}
		private void FooterFormat_TextChanged(object sender, System.EventArgs e)
		{
			// Unlike the numeric fields, empty text is accepted and stored as an empty
			// FooterFormat.
			if (this.WebCalendarView.FooterFormat == this.FooterFormat.Text) return;
			this.WebCalendarView.FooterFormat = this.FooterFormat.Text;
			this.IsDirty = true;
		}
       
        private void MonthDropDownVisible_CheckedChanged(object sender, System.EventArgs e)
		{
			// Comparing with the control first keeps IsDirty false when the change came from
			// OnInitializeValues.
			if (this.WebCalendarView.MonthDropDownVisible == this.MonthDropDownVisible.Checked) return;
			this.WebCalendarView.MonthDropDownVisible = this.MonthDropDownVisible.Checked;
			this.IsDirty = true;
		}

		private void YearDropDownVisible_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.WebCalendarView.YearDropDownVisible == this.YearDropDownVisible.Checked) return;
			this.WebCalendarView.YearDropDownVisible = this.YearDropDownVisible.Checked;
			this.IsDirty = true;
		}

		private void FooterVisible_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.WebCalendarView.FooterVisible == this.FooterVisible.Checked) return;
			this.WebCalendarView.FooterVisible = this.FooterVisible.Checked;
			this.IsDirty = true;
		}

		private void ChangeMonthToDateClicked_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.WebCalendarView.ChangeMonthToDateClicked == this.ChangeMonthToDateClicked.Checked) return;
			this.WebCalendarView.ChangeMonthToDateClicked = this.ChangeMonthToDateClicked.Checked;
			this.IsDirty = true;
		}

		private void BorderCollapse_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.WebCalendarView.BorderCollapse == this.BorderCollapse.Checked) return;
			this.WebCalendarView.BorderCollapse = this.BorderCollapse.Checked;
			this.IsDirty = true;
		}

		private void DayNameFormat_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			object o = this.DayNameFormat.GetValue();
			// A null value means the selector has nothing selected, so the control keeps its
			// current DayNameFormat. Otherwise the boxed value is unboxed to the enum for the
			// comparison.
			if (o == null || this.WebCalendarView.DayNameFormat == (System.Web.UI.WebControls.DayNameFormat)o) return;
			this.WebCalendarView.DayNameFormat = (System.Web.UI.WebControls.DayNameFormat) o;
			this.IsDirty = true;
		}

		private void DayNamesVisibility_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			object o = this.DayNamesVisibility.GetValue();
			// Follows the same null and equality checks as the DayNameFormat handler, using the
			// DayNamesVisibility enum.
			if (o == null || this.WebCalendarView.DayNamesVisibility == (DayNamesVisibility) o) return;
			this.WebCalendarView.DayNamesVisibility = (DayNamesVisibility) o;
			this.IsDirty = true;
		}

		#endregion
	}
}
