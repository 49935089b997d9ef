using Infragistics.Win.UltraWinToolbars;

namespace UpgradeTool
{
	public partial class UpgradeForm
	{
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.UpgradeForm_Fill_Panel = new System.Windows.Forms.Panel();
			this.gridpanel = new System.Windows.Forms.Panel();
			this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.buttonpanel = new System.Windows.Forms.Panel();
			this.backup = new System.Windows.Forms.CheckBox();
			this.projProgressBar = new System.Windows.Forms.ProgressBar();
			this.upgrade = new Infragistics.Win.Misc.UltraButton();
			this.report = new Infragistics.Win.Misc.UltraButton();
			this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this._UpgradeForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._UpgradeForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._UpgradeForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._UpgradeForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			UltraToolbar ultraToolbar1 = new UltraToolbar("UltraToolbar1");
			ButtonTool addTool = new ButtonTool("Add");
			ButtonTool websiteTool = new ButtonTool("Website");
			ButtonTool removeTool = new ButtonTool("Remove");
			ComboBoxTool versionTool = new ComboBoxTool("cmbVersion");
			ButtonTool settingsTool = new ButtonTool("Settings");
			ButtonTool aboutTool = new ButtonTool("About");
			ButtonTool helpTool = new ButtonTool("HelpButton");
			ButtonTool closeTool = new ButtonTool("Close");
			StateButtonTool clr1Tool = new StateButtonTool("CLR1");
			StateButtonTool clr2Tool = new StateButtonTool("CLR 2.0");
			StateButtonTool registerDirectiveTool = new StateButtonTool("RegisterDirective");
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
			this.UpgradeForm_Fill_Panel.SuspendLayout();
			this.gridpanel.SuspendLayout();
			this.buttonpanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// UpgradeForm_Fill_Panel
			// 
			this.UpgradeForm_Fill_Panel.Controls.Add(this.gridpanel);
			this.UpgradeForm_Fill_Panel.Controls.Add(this.buttonpanel);
			this.UpgradeForm_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.UpgradeForm_Fill_Panel.Name = "UpgradeForm_Fill_Panel";
			// 
			// gridpanel
			// 
			this.gridpanel.Controls.Add(this.ultraGrid1);
			this.gridpanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridpanel.Name = "gridpanel";
			this.gridpanel.Padding = new System.Windows.Forms.Padding(4);
			// 
			// ultraGrid1
			// 
			this.ultraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ultraGrid1.Name = "ultraGrid1";
			this.ultraGrid1.TabIndex = 0;
			this.ultraGrid1.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid1_InitializeLayout);
			this.ultraGrid1.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ultraGrid1_InitializeRow);
			this.ultraGrid1.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGrid1_ClickCellButton);
			this.ultraGrid1.Error += new Infragistics.Win.UltraWinGrid.ErrorEventHandler(this.ultraGrid1_Error);
			this.ultraGrid1.BeforeRowsDeleted += new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(this.ultraGrid1_BeforeRowsDeleted);
			this.ultraGrid1.AfterRowsDeleted += new System.EventHandler(this.ultraGrid1_AfterRowsDeleted);
			this.ultraGrid1.DragEnter += new System.Windows.Forms.DragEventHandler(this.ultraGrid1_DragEnter);
			this.ultraGrid1.DragDrop += new System.Windows.Forms.DragEventHandler(this.ultraGrid1_DragDrop);
			// 
			// buttonpanel
			// 
			this.buttonpanel.Controls.Add(this.backup);
			this.buttonpanel.Controls.Add(this.projProgressBar);
			this.buttonpanel.Controls.Add(this.upgrade);
			this.buttonpanel.Controls.Add(this.report);
			this.buttonpanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonpanel.Name = "buttonpanel";
			this.buttonpanel.Size = new System.Drawing.Size(560, 40);
			// 
			// backup
			// 
			this.backup.Checked = true;
			this.backup.CheckState = System.Windows.Forms.CheckState.Checked;
			this.backup.Location = new System.Drawing.Point(8, 8);
			this.backup.Name = "backup";
			this.backup.Size = new System.Drawing.Size(100, 24);
			this.backup.TabIndex = 1;
			this.backup.Text = "Backup files";
			// 
			// projProgressBar
			// 
			this.projProgressBar.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top;
			this.projProgressBar.Location = new System.Drawing.Point(112, 10);
			this.projProgressBar.Name = "projProgressBar";
			this.projProgressBar.Size = new System.Drawing.Size(264, 20);
			// 
			// upgrade
			// 
			this.upgrade.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top;
			this.upgrade.Location = new System.Drawing.Point(384, 8);
			this.upgrade.Name = "upgrade";
			this.upgrade.Size = new System.Drawing.Size(80, 24);
			this.upgrade.TabIndex = 2;
			this.upgrade.Text = "Upgrade";
			this.upgrade.Click += new System.EventHandler(this.upgrade_Click);
			// 
			// report
			// 
			this.report.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Top;
			this.report.Enabled = false;
			this.report.Location = new System.Drawing.Point(472, 8);
			this.report.Name = "report";
			this.report.Size = new System.Drawing.Size(80, 24);
			this.report.TabIndex = 3;
			this.report.Text = "Report";
			this.report.Click += new System.EventHandler(this.report_Click);
			// 
			// ultraToolbarsManager1
			// 
			ultraToolbar1.DockedPosition = DockedPosition.Top;
			ultraToolbar1.Text = "Main";
			ultraToolbar1.Tools.AddRange(new ToolBase[] {
				new ButtonTool("Add"), new ButtonTool("Website"), new ButtonTool("Remove"), new ComboBoxTool("cmbVersion"),
				new ButtonTool("Settings"), new ButtonTool("About"), new ButtonTool("HelpButton"), new ButtonTool("Close")});
			addTool.SharedProps.AppearancesSmall.Appearance.Image = new System.Drawing.Bitmap(16, 16);
			addTool.SharedProps.Caption = "Add Project";
			addTool.SharedProps.ToolTipText = "Add a project file";
			websiteTool.SharedProps.AppearancesSmall.Appearance.Image = new System.Drawing.Bitmap(16, 16);
			websiteTool.SharedProps.Caption = "Add Website";
			websiteTool.SharedProps.ToolTipText = "Add a web site folder";
			removeTool.SharedProps.Caption = "Remove";
			versionTool.SharedProps.Caption = "Version";
			versionTool.SharedProps.ToolTipText = "Version";
			settingsTool.SharedProps.Caption = "Settings";
			aboutTool.SharedProps.Caption = "About";
			helpTool.SharedProps.Caption = "Help";
			closeTool.SharedProps.Caption = "Close";
			clr1Tool.SharedProps.Caption = "CLR1";
			clr2Tool.SharedProps.Caption = "CLR 2.0";
			registerDirectiveTool.SharedProps.Caption = "Register Directive";
			this.ultraToolbarsManager1.Tools.AddRange(new ToolBase[] {
				addTool, websiteTool, removeTool, versionTool, settingsTool, aboutTool, helpTool, closeTool,
				clr1Tool, clr2Tool, registerDirectiveTool});
			this.ultraToolbarsManager1.Toolbars.AddRange(new UltraToolbar[] { ultraToolbar1 });
			this.ultraToolbarsManager1.ToolClick += new ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
			// 
			// _UpgradeForm_Toolbars_Dock_Area_Left
			// 
			this._UpgradeForm_Toolbars_Dock_Area_Left.DockedPosition = DockedPosition.Left;
			this._UpgradeForm_Toolbars_Dock_Area_Left.Name = "_UpgradeForm_Toolbars_Dock_Area_Left";
			this._UpgradeForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// _UpgradeForm_Toolbars_Dock_Area_Right
			// 
			this._UpgradeForm_Toolbars_Dock_Area_Right.DockedPosition = DockedPosition.Right;
			this._UpgradeForm_Toolbars_Dock_Area_Right.Name = "_UpgradeForm_Toolbars_Dock_Area_Right";
			this._UpgradeForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// _UpgradeForm_Toolbars_Dock_Area_Top
			// 
			this._UpgradeForm_Toolbars_Dock_Area_Top.DockedPosition = DockedPosition.Top;
			this._UpgradeForm_Toolbars_Dock_Area_Top.Name = "_UpgradeForm_Toolbars_Dock_Area_Top";
			this._UpgradeForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// _UpgradeForm_Toolbars_Dock_Area_Bottom
			// 
			this._UpgradeForm_Toolbars_Dock_Area_Bottom.DockedPosition = DockedPosition.Bottom;
			this._UpgradeForm_Toolbars_Dock_Area_Bottom.Name = "_UpgradeForm_Toolbars_Dock_Area_Bottom";
			this._UpgradeForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
			// 
			// UpgradeForm
			// 
			this.ClientSize = new System.Drawing.Size(720, 400);
			this.Controls.Add(this.UpgradeForm_Fill_Panel);
			this.Controls.Add(this._UpgradeForm_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._UpgradeForm_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._UpgradeForm_Toolbars_Dock_Area_Top);
			this.Controls.Add(this._UpgradeForm_Toolbars_Dock_Area_Bottom);
			this.Name = "UpgradeForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Upgrade Utility";
			this.Load += new System.EventHandler(this.UpgradeForm_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.UpgradeForm_Closing);
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
			this.UpgradeForm_Fill_Panel.ResumeLayout(false);
			this.gridpanel.ResumeLayout(false);
			this.buttonpanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
