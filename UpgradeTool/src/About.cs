/*
 * Fixed-size dialog whose OK button, also bound to Enter, closes it with DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace UpgradeTool
{
	/// <summary>
	/// The About box: the tool's name and version.
	/// </summary>
	public class About : Form
	{
		private Label title;
		private Label version;
		private Button ok;

		public About()
		{
			InitializeComponent();
			// Must follow InitializeComponent, which creates the label.
			version.Text = "Version " + Application.ProductVersion;
		}

		private void InitializeComponent()
		{
			this.title = new Label();
			this.version = new Label();
			this.ok = new Button();
			this.SuspendLayout();
			// 
			// title
			// 
			this.title.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
			this.title.Location = new System.Drawing.Point(16, 16);
			this.title.Name = "title";
			this.title.Size = new System.Drawing.Size(264, 20);
			this.title.Text = "Upgrade Utility";
			// 
			// version
			// 
			this.version.Location = new System.Drawing.Point(16, 40);
			this.version.Name = "version";
			this.version.Size = new System.Drawing.Size(264, 20);
			// 
			// ok
			// 
			this.ok.DialogResult = DialogResult.OK;
			this.ok.Location = new System.Drawing.Point(200, 72);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(80, 24);
			this.ok.Text = "OK";
			// 
			// About
			// 
			this.AcceptButton = this.ok;
			this.ClientSize = new System.Drawing.Size(296, 108);
			this.Controls.Add(this.title);
			this.Controls.Add(this.version);
			this.Controls.Add(this.ok);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "About";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "About";
			this.ResumeLayout(false);
		}
	}
}
