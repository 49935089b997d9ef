namespace Infragistics.WebUI.WebSchedule.Design
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Infragistics.WebUI.WebControls;

	#region WebWeekViewBasicSettings

	/// <summary>
	/// Summary description for WebWeekViewBasicSettings.
	/// </summary>
	public class WebWeekViewBasicSettings : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the WebWeekViewBasicSettings class.
		/// </summary>
		public WebWeekViewBasicSettings()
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
			// When disposing is false the call comes from the finalizer, and owned managed
			// components must not be touched.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}

			// Runs on both paths so the base control still releases its own resources.
			base.Dispose( disposing );
		}

		#endregion // Dispose

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.White;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(144, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(296, 64);
			this.label1.TabIndex = 0;
			this.label1.Text = "WebWeekView Basic Settings";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// WebWeekViewBasicSettings
			// 
			this.Controls.Add(this.label1);
			this.Name = "WebWeekViewBasicSettings";
			this.Size = new System.Drawing.Size(568, 440);
			this.ResumeLayout(false);

		}
		#endregion // Component Designer generated code	
	}

	#endregion // WebWeekViewBasicSettings
}
