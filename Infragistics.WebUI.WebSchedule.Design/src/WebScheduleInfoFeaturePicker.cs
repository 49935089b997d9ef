/*
 * Provides a Windows Forms panel that edits a WebScheduleInfo's all-day-event, reminder,
 * first-day-of-week and week-rule settings, with each control's layout and text read from this
 * class's resources. The WebScheduleInfo property casts the base class's SmartWebControl to reach
 * the object being edited. OnInitializeValues copies the current settings into the controls. The
 * two check boxes then write straight to the WebScheduleInfo on every change and mark the panel
 * dirty, while the two drop-downs are only read back in OnApplyChanges.
 */
namespace Infragistics.WebUI.WebSchedule.Design
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Globalization;
	using Infragistics.WebUI.Design;
	using Infragistics.WebUI.WebControls;

	#region WebScheduleInfoFeaturePicker

	/// <summary>
	/// Summary description for WebScheduleInfoFeaturePicker.
	/// </summary>
	public class WebScheduleInfoFeaturePicker : SmartFeaturePicker
	{
		#region Private Variables

		private System.Windows.Forms.CheckBox AllowAllDayEvents;
		private System.Windows.Forms.Label FirstDayOfWeekLabel;
		/// <summary>
		/// Drop-down over the FirstDayOfWeek enum; it is filled in OnInitializeValues and read back
		/// in OnApplyChanges.
		/// </summary>
		private EnumSelector FirstDayOfWeek;
		private System.Windows.Forms.CheckBox EnableReminders;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Drop-down over System.Globalization.CalendarWeekRule; the caption beside it is label1,
		/// whose text comes from resources.
		/// </summary>
		private EnumSelector WeekRule;

		#endregion // Private Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the WebScheduleInfoFeaturePicker class.
		/// </summary>
		/// <param name="smartControlDesignerForm">The wrapping <see cref="SmartControlDesignerForm"/> for this control.</param>
		/// <param name="webscheduleinfo"><see cref="WebScheduleInfo"/> to be managed by this smart tag</param>
		public WebScheduleInfoFeaturePicker( 
			SmartControlDesignerForm smartControlDesignerForm, 
			WebScheduleInfo webscheduleinfo ) : base( smartControlDesignerForm, webscheduleinfo )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#endregion // Constructor

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}

			base.Dispose( disposing );
		}

		#endregion // Dispose

		#region Properties

		public WebScheduleInfo WebScheduleInfo
		{
			get
			{
				// Yields null when SmartWebControl is not a WebScheduleInfo, and the members below
				// use the result without checking for null.
				return this.SmartWebControl as WebScheduleInfo;
			}
		}

		#endregion Properties

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WebScheduleInfoFeaturePicker));
			this.AllowAllDayEvents = new System.Windows.Forms.CheckBox();
			this.FirstDayOfWeekLabel = new System.Windows.Forms.Label();
			this.FirstDayOfWeek = new Infragistics.WebUI.Design.EnumSelector();
			this.EnableReminders = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.WeekRule = new Infragistics.WebUI.Design.EnumSelector();
			this.SuspendLayout();
			// 
			// AllowAllDayEvents
			// 
			this.AllowAllDayEvents.AccessibleDescription = ((string)(resources.GetObject("AllowAllDayEvents.AccessibleDescription")));
			this.AllowAllDayEvents.AccessibleName = ((string)(resources.GetObject("AllowAllDayEvents.AccessibleName")));
			this.AllowAllDayEvents.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("AllowAllDayEvents.Anchor")));
			this.AllowAllDayEvents.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("AllowAllDayEvents.Appearance")));
			this.AllowAllDayEvents.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("AllowAllDayEvents.BackgroundImage")));
			this.AllowAllDayEvents.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("AllowAllDayEvents.CheckAlign")));
			this.AllowAllDayEvents.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("AllowAllDayEvents.Dock")));
			this.AllowAllDayEvents.Enabled = ((bool)(resources.GetObject("AllowAllDayEvents.Enabled")));
			this.AllowAllDayEvents.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("AllowAllDayEvents.FlatStyle")));
			this.AllowAllDayEvents.Font = ((System.Drawing.Font)(resources.GetObject("AllowAllDayEvents.Font")));
			this.AllowAllDayEvents.Image = ((System.Drawing.Image)(resources.GetObject("AllowAllDayEvents.Image")));
			this.AllowAllDayEvents.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("AllowAllDayEvents.ImageAlign")));
			this.AllowAllDayEvents.ImageIndex = ((int)(resources.GetObject("AllowAllDayEvents.ImageIndex")));
			this.AllowAllDayEvents.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("AllowAllDayEvents.ImeMode")));
			this.AllowAllDayEvents.Location = ((System.Drawing.Point)(resources.GetObject("AllowAllDayEvents.Location")));
			this.AllowAllDayEvents.Name = "AllowAllDayEvents";
			this.AllowAllDayEvents.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("AllowAllDayEvents.RightToLeft")));
			this.AllowAllDayEvents.Size = ((System.Drawing.Size)(resources.GetObject("AllowAllDayEvents.Size")));
			this.AllowAllDayEvents.TabIndex = ((int)(resources.GetObject("AllowAllDayEvents.TabIndex")));
			this.AllowAllDayEvents.Text = resources.GetString("AllowAllDayEvents.Text");
			this.AllowAllDayEvents.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("AllowAllDayEvents.TextAlign")));
			this.AllowAllDayEvents.Visible = ((bool)(resources.GetObject("AllowAllDayEvents.Visible")));
			this.AllowAllDayEvents.CheckedChanged += new System.EventHandler(this.AllowAllDayEvents_CheckedChanged);
			// 
			// FirstDayOfWeekLabel
			// 
			this.FirstDayOfWeekLabel.AccessibleDescription = ((string)(resources.GetObject("FirstDayOfWeekLabel.AccessibleDescription")));
			this.FirstDayOfWeekLabel.AccessibleName = ((string)(resources.GetObject("FirstDayOfWeekLabel.AccessibleName")));
			this.FirstDayOfWeekLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("FirstDayOfWeekLabel.Anchor")));
			this.FirstDayOfWeekLabel.AutoSize = ((bool)(resources.GetObject("FirstDayOfWeekLabel.AutoSize")));
			this.FirstDayOfWeekLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("FirstDayOfWeekLabel.Dock")));
			this.FirstDayOfWeekLabel.Enabled = ((bool)(resources.GetObject("FirstDayOfWeekLabel.Enabled")));
			this.FirstDayOfWeekLabel.Font = ((System.Drawing.Font)(resources.GetObject("FirstDayOfWeekLabel.Font")));
			this.FirstDayOfWeekLabel.Image = ((System.Drawing.Image)(resources.GetObject("FirstDayOfWeekLabel.Image")));
			this.FirstDayOfWeekLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("FirstDayOfWeekLabel.ImageAlign")));
			this.FirstDayOfWeekLabel.ImageIndex = ((int)(resources.GetObject("FirstDayOfWeekLabel.ImageIndex")));
			this.FirstDayOfWeekLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("FirstDayOfWeekLabel.ImeMode")));
			this.FirstDayOfWeekLabel.Location = ((System.Drawing.Point)(resources.GetObject("FirstDayOfWeekLabel.Location")));
			this.FirstDayOfWeekLabel.Name = "FirstDayOfWeekLabel";
			this.FirstDayOfWeekLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("FirstDayOfWeekLabel.RightToLeft")));
			this.FirstDayOfWeekLabel.Size = ((System.Drawing.Size)(resources.GetObject("FirstDayOfWeekLabel.Size")));
			this.FirstDayOfWeekLabel.TabIndex = ((int)(resources.GetObject("FirstDayOfWeekLabel.TabIndex")));
			this.FirstDayOfWeekLabel.Text = resources.GetString("FirstDayOfWeekLabel.Text");
			this.FirstDayOfWeekLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("FirstDayOfWeekLabel.TextAlign")));
			this.FirstDayOfWeekLabel.Visible = ((bool)(resources.GetObject("FirstDayOfWeekLabel.Visible")));
			// 
			// FirstDayOfWeek
			// 
			this.FirstDayOfWeek.AccessibleDescription = ((string)(resources.GetObject("FirstDayOfWeek.AccessibleDescription")));
			this.FirstDayOfWeek.AccessibleName = ((string)(resources.GetObject("FirstDayOfWeek.AccessibleName")));
			this.FirstDayOfWeek.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("FirstDayOfWeek.Anchor")));
			this.FirstDayOfWeek.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("FirstDayOfWeek.BackgroundImage")));
			this.FirstDayOfWeek.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("FirstDayOfWeek.Dock")));
			this.FirstDayOfWeek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.FirstDayOfWeek.Enabled = ((bool)(resources.GetObject("FirstDayOfWeek.Enabled")));
			this.FirstDayOfWeek.Font = ((System.Drawing.Font)(resources.GetObject("FirstDayOfWeek.Font")));
			this.FirstDayOfWeek.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("FirstDayOfWeek.ImeMode")));
			this.FirstDayOfWeek.IntegralHeight = ((bool)(resources.GetObject("FirstDayOfWeek.IntegralHeight")));
			this.FirstDayOfWeek.ItemHeight = ((int)(resources.GetObject("FirstDayOfWeek.ItemHeight")));
			this.FirstDayOfWeek.Location = ((System.Drawing.Point)(resources.GetObject("FirstDayOfWeek.Location")));
			this.FirstDayOfWeek.MaxDropDownItems = ((int)(resources.GetObject("FirstDayOfWeek.MaxDropDownItems")));
			this.FirstDayOfWeek.MaxLength = ((int)(resources.GetObject("FirstDayOfWeek.MaxLength")));
			this.FirstDayOfWeek.Name = "FirstDayOfWeek";
			this.FirstDayOfWeek.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("FirstDayOfWeek.RightToLeft")));
			this.FirstDayOfWeek.Size = ((System.Drawing.Size)(resources.GetObject("FirstDayOfWeek.Size")));
			this.FirstDayOfWeek.TabIndex = ((int)(resources.GetObject("FirstDayOfWeek.TabIndex")));
			this.FirstDayOfWeek.Text = resources.GetString("FirstDayOfWeek.Text");
			this.FirstDayOfWeek.Visible = ((bool)(resources.GetObject("FirstDayOfWeek.Visible")));
			// 
			// EnableReminders
			// 
			this.EnableReminders.AccessibleDescription = ((string)(resources.GetObject("EnableReminders.AccessibleDescription")));
			this.EnableReminders.AccessibleName = ((string)(resources.GetObject("EnableReminders.AccessibleName")));
			this.EnableReminders.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("EnableReminders.Anchor")));
			this.EnableReminders.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("EnableReminders.Appearance")));
			this.EnableReminders.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("EnableReminders.BackgroundImage")));
			this.EnableReminders.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("EnableReminders.CheckAlign")));
			this.EnableReminders.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("EnableReminders.Dock")));
			this.EnableReminders.Enabled = ((bool)(resources.GetObject("EnableReminders.Enabled")));
			this.EnableReminders.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("EnableReminders.FlatStyle")));
			this.EnableReminders.Font = ((System.Drawing.Font)(resources.GetObject("EnableReminders.Font")));
			this.EnableReminders.Image = ((System.Drawing.Image)(resources.GetObject("EnableReminders.Image")));
			this.EnableReminders.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("EnableReminders.ImageAlign")));
			this.EnableReminders.ImageIndex = ((int)(resources.GetObject("EnableReminders.ImageIndex")));
			this.EnableReminders.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("EnableReminders.ImeMode")));
			this.EnableReminders.Location = ((System.Drawing.Point)(resources.GetObject("EnableReminders.Location")));
			this.EnableReminders.Name = "EnableReminders";
			this.EnableReminders.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("EnableReminders.RightToLeft")));
			this.EnableReminders.Size = ((System.Drawing.Size)(resources.GetObject("EnableReminders.Size")));
			this.EnableReminders.TabIndex = ((int)(resources.GetObject("EnableReminders.TabIndex")));
			this.EnableReminders.Text = resources.GetString("EnableReminders.Text");
			this.EnableReminders.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("EnableReminders.TextAlign")));
			this.EnableReminders.Visible = ((bool)(resources.GetObject("EnableReminders.Visible")));
			this.EnableReminders.CheckedChanged += new System.EventHandler(this.EnableReminders_CheckedChanged);
			// 
			// label1
			// 
			this.label1.AccessibleDescription = ((string)(resources.GetObject("label1.AccessibleDescription")));
			this.label1.AccessibleName = ((string)(resources.GetObject("label1.AccessibleName")));
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
			this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
			this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
			// 
			// WeekRule
			// 
			this.WeekRule.AccessibleDescription = ((string)(resources.GetObject("WeekRule.AccessibleDescription")));
			this.WeekRule.AccessibleName = ((string)(resources.GetObject("WeekRule.AccessibleName")));
			this.WeekRule.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("WeekRule.Anchor")));
			this.WeekRule.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("WeekRule.BackgroundImage")));
			this.WeekRule.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("WeekRule.Dock")));
			this.WeekRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.WeekRule.Enabled = ((bool)(resources.GetObject("WeekRule.Enabled")));
			this.WeekRule.Font = ((System.Drawing.Font)(resources.GetObject("WeekRule.Font")));
			this.WeekRule.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("WeekRule.ImeMode")));
			this.WeekRule.IntegralHeight = ((bool)(resources.GetObject("WeekRule.IntegralHeight")));
			this.WeekRule.ItemHeight = ((int)(resources.GetObject("WeekRule.ItemHeight")));
			this.WeekRule.Location = ((System.Drawing.Point)(resources.GetObject("WeekRule.Location")));
			this.WeekRule.MaxDropDownItems = ((int)(resources.GetObject("WeekRule.MaxDropDownItems")));
			this.WeekRule.MaxLength = ((int)(resources.GetObject("WeekRule.MaxLength")));
			this.WeekRule.Name = "WeekRule";
			this.WeekRule.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("WeekRule.RightToLeft")));
			this.WeekRule.Size = ((System.Drawing.Size)(resources.GetObject("WeekRule.Size")));
			this.WeekRule.TabIndex = ((int)(resources.GetObject("WeekRule.TabIndex")));
			this.WeekRule.Text = resources.GetString("WeekRule.Text");
			this.WeekRule.Visible = ((bool)(resources.GetObject("WeekRule.Visible")));
			// 
			// WebScheduleInfoFeaturePicker
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.label1);
			this.Controls.Add(this.WeekRule);
			this.Controls.Add(this.EnableReminders);
			this.Controls.Add(this.AllowAllDayEvents);
			this.Controls.Add(this.FirstDayOfWeekLabel);
			this.Controls.Add(this.FirstDayOfWeek);
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "WebScheduleInfoFeaturePicker";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.ResumeLayout(false);

		}
		#endregion // Component Designer generated code	

		#region Methods

		#region SmartTagFeaturePicker Interface

		protected override void OnInitializeValues()
		{
			// A check box is only changed when the setting is true; when the setting is false, the
			// check state loaded from resources is left as it is.
			if ( this.WebScheduleInfo.AllowAllDayEvents )
			{
				// Changing Checked raises CheckedChanged, so the handler below also runs here,
				// writing the same value back and setting IsDirty.
				this.AllowAllDayEvents.Checked = true;
				this.AllowAllDayEvents.CheckState = CheckState.Checked;
			}
            if (this.WebScheduleInfo.EnableReminders)
            {
                this.EnableReminders.Checked = true;
                this.EnableReminders.CheckState = CheckState.Checked;
            }
            

			// The enum type is passed with the value so the selector knows which members to list;
			// OnApplyChanges casts GetValue back to this same type.
			this.FirstDayOfWeek.InitializeValue( typeof( FirstDayOfWeek ), this.WebScheduleInfo.FirstDayOfWeek );
			this.WeekRule.InitializeValue( typeof( System.Globalization.CalendarWeekRule ), this.WebScheduleInfo.WeekRule );
		}

		protected override void OnCancelChanges()
		{

		}

		protected override void OnApplyChanges()
		{
			// OnEditValues here always returns true, so this guard never skips the writes unless
			// an override returns false.
			if ( !this.OnEditValues() )
				return;
			
			this.WebScheduleInfo.AllowAllDayEvents = this.AllowAllDayEvents.Checked;
            this.WebScheduleInfo.WeekRule = (CalendarWeekRule)this.WeekRule.GetValue();
            this.WebScheduleInfo.FirstDayOfWeek = (FirstDayOfWeek)this.FirstDayOfWeek.GetValue();
		}

		protected override bool OnEditValues()
		{
			return true;
		}

		#endregion //SmartTagFeaturePicker Interface

		#endregion // Methods

		#region Events

		#region UI

		private void AllowAllDayEvents_CheckedChanged( object sender, System.EventArgs e )
		{
			this.WebScheduleInfo.AllowAllDayEvents = AllowAllDayEvents.Checked;
			// Check-box edits reach the WebScheduleInfo at once rather than waiting for
			// OnApplyChanges; IsDirty records that a change was made.
			this.IsDirty = true;
		}
		private void EnableReminders_CheckedChanged(object sender, System.EventArgs e)
		{
			this.WebScheduleInfo.EnableReminders = EnableReminders.Checked;
			this.IsDirty = true;
		}
	

		#endregion // UI

		#endregion // Events
	}

	#endregion // WebScheduleInfoFeaturePicker
}
