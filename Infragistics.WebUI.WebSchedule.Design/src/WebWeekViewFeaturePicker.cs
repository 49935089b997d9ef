/*
 * Presents a designer page that ties three true/false settings of a WebWeekView to three
 * checkboxes. The constructor runs InitializeComponent, which builds every control and reads its
 * layout and text from this class's resources. OnInitializeValues seeds the boxes from the
 * control. Each box's CheckedChanged handler writes the new state straight onto the control and
 * sets IsDirty. OnApplyChanges writes the same three values again, and OnCancelChanges does
 * nothing.
 */
namespace Infragistics.WebUI.WebSchedule.Design
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Design;
	using System.Text;
	using Infragistics.WebUI.WebSchedule;
	using Infragistics.WebUI.Design;

	/// <summary>
	/// Quick-designer page with checkboxes for the caption header, the navigation buttons and the
	/// automatic activity dialog.
	/// </summary>
	public class WebWeekViewFeaturePicker : Infragistics.WebUI.Design.SmartFeaturePicker
	{
		#region Member Variables

		/// <summary>
		/// Each of the three checkboxes is wired in InitializeComponent to a handler that sets the
		/// WebWeekView property of the same name.
		/// </summary>
		private System.Windows.Forms.CheckBox CaptionHeaderVisible;
		private System.Windows.Forms.CheckBox EnableAutoActivityDialog;
		private System.Windows.Forms.CheckBox NavigationButtonsVisible;
		/// <summary>
		/// Neither the label nor the picture box has a handler, so both are display only and take
		/// their content from resources.
		/// </summary>
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.PictureBox pictureBox1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// InitializeComponent must run here, because the checkbox fields are only created there
		/// and the handlers it attaches use them.
		/// </summary>
		public WebWeekViewFeaturePicker( SmartControlDesignerForm smartControlDesignerForm , 
			WebWeekView webweekview ) : base(smartControlDesignerForm, webweekview )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#endregion //Constructor

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container is disposed only when disposing is true, that is, on an
			// explicit Dispose call.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The base class is called on both paths so that it can release its own resources.
			base.Dispose( disposing );
		}

		#endregion //Dispose

		#region Properties

		/// <summary>
		/// Null when the edited control is not a WebWeekView.
		/// </summary>
		public WebWeekView WebWeekView 	{	get	{	return this.SmartWebControl as WebWeekView;	}	}

		#endregion //Properties

		#region Windows designer code

		/// <summary>
		/// Apart from Name and TabStop, every property is read from the resource set by a key of
		/// the form control name plus property name. To change layout or text, edit those resources
		/// rather than this method.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WebWeekViewFeaturePicker));
            this.CaptionHeaderVisible = new System.Windows.Forms.CheckBox();
            this.EnableAutoActivityDialog = new System.Windows.Forms.CheckBox();
            this.NavigationButtonsVisible = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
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
            // WebWeekViewFeaturePicker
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
                                                                          this.CaptionHeaderVisible,
                                                                          this.EnableAutoActivityDialog});
            this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "WebWeekViewFeaturePicker";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
            this.Visible = ((bool)(resources.GetObject("$this.Visible")));
            this.ResumeLayout(false);

		}

		#endregion

		#region OnInitializeValues

		protected override void OnInitializeValues() 
		{
			// Boxes are only ever switched on here; a false property leaves the box at its
			// resource default. Setting Checked to true on an unchecked box raises CheckedChanged,
			// which writes the value back and sets IsDirty.
			if (  WebWeekView.CaptionHeaderVisible ) 
			{
				CaptionHeaderVisible.Checked = true;
				// Setting Checked to true already gives CheckState.Checked, so this line raises no
				// second CheckedChanged.
				CaptionHeaderVisible.CheckState = System.Windows.Forms.CheckState.Checked;
			}

			if ( WebWeekView.EnableAutoActivityDialog ) 
			{
				EnableAutoActivityDialog.Checked = true;
				EnableAutoActivityDialog.CheckState = System.Windows.Forms.CheckState.Checked;
			}
			
			if ( WebWeekView.NavigationButtonsVisible ) 
			{
				NavigationButtonsVisible.Checked = true;
				NavigationButtonsVisible.CheckState = System.Windows.Forms.CheckState.Checked;
			}
		}

		#endregion //OnInitializeValues

		#region OnCancelChanges

		/// <summary>
		/// Nothing is restored here, so values the checkbox handlers already wrote stay on the
		/// control.
		/// </summary>
		protected override void OnCancelChanges() 
		{
		}

		#endregion //OnCancelChanges
	
		#region OnApplyChanges

		protected override void OnApplyChanges() 
		{
			// OnEditValues always returns true in this class, so the values below are always
			// written.
			if ( !OnEditValues() ) 
				return ;

			// The values come from the boxes' current state, so a box the user never touched
			// writes back whatever it was seeded with.
			WebWeekView.CaptionHeaderVisible = CaptionHeaderVisible.Checked;
			WebWeekView.EnableAutoActivityDialog = EnableAutoActivityDialog.Checked;
			WebWeekView.NavigationButtonsVisible = NavigationButtonsVisible.Checked;
		}

		#endregion //OnApplyChanges
	
		#region OnEditValues

		protected override bool OnEditValues() 
		{
			// No validation is done, so any combination of the three boxes is accepted.
			return true;
		}

		#endregion //OnEditValues

		#region CaptionHeaderVisible_CheckedChanged

		/// <summary>
		/// Each toggle writes to the control at once, so OnApplyChanges only writes the same values
		/// again.
		/// </summary>
		private void CaptionHeaderVisible_CheckedChanged(object sender, System.EventArgs e)
		{
			WebWeekView.CaptionHeaderVisible = CaptionHeaderVisible.Checked;
			// Nothing in this class clears IsDirty, so once set it stays set for the life of the
			// page.
			IsDirty = true;
		}

		#endregion //CaptionHeaderVisible_CheckedChanged

		#region EnableAutoActivityDialog_CheckedChanged

		private void EnableAutoActivityDialog_CheckedChanged(object sender, System.EventArgs e)
		{
			WebWeekView.EnableAutoActivityDialog = EnableAutoActivityDialog.Checked;
			IsDirty = true;
		}

		#endregion //EnableAutoActivityDialog_CheckedChanged

		#region NavigationButtonsVisible_CheckedChanged

		private void NavigationButtonsVisible_CheckedChanged(object sender, System.EventArgs e)
		{
			WebWeekView.NavigationButtonsVisible = NavigationButtonsVisible.Checked;
			IsDirty = true;
		}

		#endregion //NavigationButtonsVisible_CheckedChanged
	}
}
