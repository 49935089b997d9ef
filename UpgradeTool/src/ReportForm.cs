/*
 * A resizable dialog shows the given table in a read-only grid that fills the window. Rows can't
 * be added or deleted, and Close, also bound to Enter, returns DialogResult.OK.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace UpgradeTool
{
	/// <summary>
	/// Lists the projects of the last upgrade (the report's ProjectMaster table: ProjectId, Name,
	/// Path). The table is null when reports are suppressed; the list is then empty.
	/// </summary>
	public class ReportForm : Form
	{
		private DataGridView projects;
		private Button close;

		public ReportForm(DataTable report)
		{
			InitializeComponent();
			// Must follow InitializeComponent, which creates the grid.
			projects.DataSource = report;
		}

		private void InitializeComponent()
		{
			this.projects = new DataGridView();
			this.close = new Button();
			((System.ComponentModel.ISupportInitialize)(this.projects)).BeginInit();
			this.SuspendLayout();
			// 
			// projects
			// 
			this.projects.AllowUserToAddRows = false;
			this.projects.AllowUserToDeleteRows = false;
			this.projects.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.projects.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.projects.Location = new System.Drawing.Point(8, 8);
			this.projects.Name = "projects";
			this.projects.ReadOnly = true;
			this.projects.Size = new System.Drawing.Size(464, 216);
			// 
			// close
			// 
			this.close.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.close.DialogResult = DialogResult.OK;
			this.close.Location = new System.Drawing.Point(392, 232);
			this.close.Name = "close";
			this.close.Size = new System.Drawing.Size(80, 24);
			this.close.Text = "Close";
			// 
			// ReportForm
			// 
			this.AcceptButton = this.close;
			this.ClientSize = new System.Drawing.Size(480, 264);
			this.Controls.Add(this.projects);
			this.Controls.Add(this.close);
			this.Name = "ReportForm";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Upgrade Report";
			((System.ComponentModel.ISupportInitialize)(this.projects)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
