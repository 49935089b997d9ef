/*
 * Edits the assembly override settings kept in OverrideSettings.xml beside the executable.
 * Settings_Load reads that file into an Override object and mirrors it into the path boxes and
 * check boxes, locking the path controls when the stored type is Version. Save_Click copies the
 * controls back into that object, writes the file when the input is accepted, and asks the owning
 * UpgradeForm to reload. reset_Click writes defaults and reloads the same way. The over field is
 * the one piece of state every handler reads or changes.
 */
using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using UpgradeToolBase;
using Microsoft.Win32;
namespace UpgradeTool
{
	/// <summary>
	/// Summary description for Settings.
	/// </summary>
	public class Settings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button Save;
		private System.Windows.Forms.GroupBox Overrides;
		private System.Windows.Forms.RadioButton pathsRdo;
		private System.Windows.Forms.CheckBox regToConfig;
		private System.Windows.Forms.CheckBox asmToConfig;
		private System.Windows.Forms.TextBox WebPath;
		private System.Windows.Forms.TextBox WinPath;
		private System.Windows.Forms.Label Win;
		private System.Windows.Forms.Label Web;
		private System.Windows.Forms.Button WinAsmBut;
		private System.Windows.Forms.Button WebAsmBut;
		private System.Windows.Forms.Button reset;
		private System.Windows.Forms.GroupBox OverAsmPath;
		/// <summary>
		/// Settings_Load swaps in the object read from disk, while Save_Click and reset_Click
		/// change it in place and write it out.
		/// </summary>
		Override over = new Override();
		/// <summary>
		/// Read only for its Exists check in Settings_Load, which overwrites the constructor's
		/// value before use.
		/// </summary>
		FileInfo file;
		/// <summary>
		/// Owning main form; its UpgradeFormReload is called after each accepted save and after
		/// every reset.
		/// </summary>
		UpgradeForm upform;
		private System.Windows.Forms.CheckBox WebUIShared;
		private System.Windows.Forms.CheckBox modifyHint;
		/// <summary>
		/// Designer container; it stays null unless the designer adds components, which is why
		/// Dispose checks it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Settings(UpgradeForm uf)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The settings file sits beside the executable. Save, reset and Load each rebuild this
			// same path, so renaming it means changing every one of them.
			file = new FileInfo(Application.StartupPath + Path.DirectorySeparatorChar + "OverrideSettings.xml");
			upform = uf;
		}


		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Overrides = new System.Windows.Forms.GroupBox();
			this.modifyHint = new System.Windows.Forms.CheckBox();
			this.WebUIShared = new System.Windows.Forms.CheckBox();
			this.reset = new System.Windows.Forms.Button();
			this.asmToConfig = new System.Windows.Forms.CheckBox();
			this.regToConfig = new System.Windows.Forms.CheckBox();
			this.Save = new System.Windows.Forms.Button();
			this.OverAsmPath = new System.Windows.Forms.GroupBox();
			this.WinAsmBut = new System.Windows.Forms.Button();
			this.Web = new System.Windows.Forms.Label();
			this.WebPath = new System.Windows.Forms.TextBox();
			this.Win = new System.Windows.Forms.Label();
			this.WebAsmBut = new System.Windows.Forms.Button();
			this.WinPath = new System.Windows.Forms.TextBox();
			this.pathsRdo = new System.Windows.Forms.RadioButton();
			this.Overrides.SuspendLayout();
			this.OverAsmPath.SuspendLayout();
			this.SuspendLayout();
			// 
			// Overrides
			// 
			this.Overrides.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.modifyHint,
			this.WebUIShared,
			this.reset,
			this.asmToConfig,
			this.regToConfig,
			this.Save,
			this.OverAsmPath});
			this.Overrides.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Overrides.Location = new System.Drawing.Point(8, 0);
			this.Overrides.Name = "Overrides";
			this.Overrides.Size = new System.Drawing.Size(520, 160);
			this.Overrides.TabIndex = 4;
			this.Overrides.TabStop = false;
			this.Overrides.Text = "Overrides";
			// 
			// modifyHint
			// 
			this.modifyHint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.modifyHint.Location = new System.Drawing.Point(200, 96);
			this.modifyHint.Name = "modifyHint";
			this.modifyHint.Size = new System.Drawing.Size(160, 24);
			this.modifyHint.TabIndex = 18;
			this.modifyHint.Text = "Don\'t Update Hint Paths";
			// 
			// WebUIShared
			// 
			this.WebUIShared.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.WebUIShared.Location = new System.Drawing.Point(200, 128);
			this.WebUIShared.Name = "WebUIShared";
			this.WebUIShared.Size = new System.Drawing.Size(192, 24);
			this.WebUIShared.TabIndex = 15;
			this.WebUIShared.Text = "Add WebUI.Shared to web.config";
			// 
			// reset
			// 
			this.reset.Location = new System.Drawing.Point(448, 96);
			this.reset.Name = "reset";
			this.reset.Size = new System.Drawing.Size(64, 23);
			this.reset.TabIndex = 14;
			this.reset.Text = "Reset";
			this.reset.Click += new System.EventHandler(this.reset_Click);
			// 
			// asmToConfig
			// 
			this.asmToConfig.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.asmToConfig.Location = new System.Drawing.Point(16, 128);
			this.asmToConfig.Name = "asmToConfig";
			this.asmToConfig.Size = new System.Drawing.Size(184, 24);
			this.asmToConfig.TabIndex = 13;
			this.asmToConfig.Text = "Add all assemblies to web.config";
			// 
			// regToConfig
			// 
			this.regToConfig.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.regToConfig.Location = new System.Drawing.Point(16, 96);
			this.regToConfig.Name = "regToConfig";
			this.regToConfig.Size = new System.Drawing.Size(184, 24);
			this.regToConfig.TabIndex = 12;
			this.regToConfig.Text = "Add register tags to web.config";
			// 
			// Save
			// 
			this.Save.Location = new System.Drawing.Point(376, 96);
			this.Save.Name = "Save";
			this.Save.Size = new System.Drawing.Size(64, 23);
			this.Save.TabIndex = 10;
			this.Save.Text = "Save";
			this.Save.Click += new System.EventHandler(this.Save_Click);
			// 
			// OverAsmPath
			// 
			this.OverAsmPath.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.WinAsmBut,
			this.Web,
			this.WebPath,
			this.Win,
			this.WebAsmBut,
			this.WinPath});
			this.OverAsmPath.Location = new System.Drawing.Point(16, 16);
			this.OverAsmPath.Name = "OverAsmPath";
			this.OverAsmPath.Size = new System.Drawing.Size(488, 72);
			this.OverAsmPath.TabIndex = 5;
			this.OverAsmPath.TabStop = false;
			// 
			// WinAsmBut
			// 
			this.WinAsmBut.Location = new System.Drawing.Point(456, 16);
			this.WinAsmBut.Name = "WinAsmBut";
			this.WinAsmBut.Size = new System.Drawing.Size(23, 20);
			this.WinAsmBut.TabIndex = 5;
			this.WinAsmBut.Text = "...";
			this.WinAsmBut.Click += new System.EventHandler(this.WinAsmBut_Click);
			// 
			// Web
			// 
			this.Web.Location = new System.Drawing.Point(8, 40);
			this.Web.Name = "Web";
			this.Web.Size = new System.Drawing.Size(168, 20);
			this.Web.TabIndex = 9;
			this.Web.Text = "Infragistics Web Assembly Path";
			// 
			// WebPath
			// 
			this.WebPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.WebPath.Location = new System.Drawing.Point(176, 40);
			this.WebPath.Name = "WebPath";
			this.WebPath.Size = new System.Drawing.Size(280, 20);
			this.WebPath.TabIndex = 11;
			this.WebPath.Text = "";
			// 
			// Win
			// 
			this.Win.Location = new System.Drawing.Point(8, 16);
			this.Win.Name = "Win";
			this.Win.Size = new System.Drawing.Size(168, 20);
			this.Win.TabIndex = 8;
			this.Win.Text = "Infragistics Win Assembly Path";
			// 
			// WebAsmBut
			// 
			this.WebAsmBut.Location = new System.Drawing.Point(456, 40);
			this.WebAsmBut.Name = "WebAsmBut";
			this.WebAsmBut.Size = new System.Drawing.Size(23, 20);
			this.WebAsmBut.TabIndex = 5;
			this.WebAsmBut.Text = "...";
			this.WebAsmBut.Click += new System.EventHandler(this.WebAsmBut_Click);
			// 
			// WinPath
			// 
			this.WinPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.WinPath.Location = new System.Drawing.Point(176, 16);
			this.WinPath.Name = "WinPath";
			this.WinPath.Size = new System.Drawing.Size(280, 20);
			this.WinPath.TabIndex = 10;
			this.WinPath.Text = "";
			// 
			// pathsRdo
			// 
			this.pathsRdo.Name = "pathsRdo";
			this.pathsRdo.TabIndex = 0;
			// 
			// Settings
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(538, 168);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.Overrides});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "Settings";
			this.Text = "Settings";
			this.Load += new System.EventHandler(this.Settings_Load);
			this.Overrides.ResumeLayout(false);
			this.OverAsmPath.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		
		/// <summary>
		/// Controls are copied into the override first. Only accepted input is written to disk and
		/// pushed to the main form; otherwise nothing is saved.
		/// </summary>
		private void Save_Click(object sender, System.EventArgs e)
		{
			// The checks below read over, so this copy has to come first, or values left over from
			// Load would be judged and saved instead of what is on screen.
			UpdateAllSettings();
			if (over.OverrideBy == Override.OverrideType.Version) 
			{
				over.Save(Application.StartupPath + Path.DirectorySeparatorChar + "OverrideSettings.xml");
				upform.UpgradeFormReload();
				MessageBox.Show("Settings successfully saved", "Settings Saved", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else if (over.OverrideBy == Override.OverrideType.Path && over.ValidatePathInput())
			{
				// Written to the same path Settings_Load reads, so reopening the dialog shows what
				// was just saved.
				over.Save(Application.StartupPath + Path.DirectorySeparatorChar + "OverrideSettings.xml");
				upform.UpgradeFormReload();
				MessageBox.Show("Settings successfully saved", "Settings Saved", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
				MessageBox.Show("Invalid path or no assemblies exist in the selected folders.  Please re-enter your settings.", "Invalid Input", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Reset writes the defaults to disk at once, not just to the form.
		/// </summary>
		private void reset_Click(object sender, System.EventArgs e)
		{
			// The control resets below repeat SetDefault by hand, so adding a setting means
			// updating this list as well as Settings_Load and UpdateAllSettings.
			over.SetDefault();
			WinPath.Enabled = true;
			WebPath.Enabled = true;
			WebAsmBut.Enabled = true;
			WinAsmBut.Enabled = true;
			WebPath.Text = "";
			WinPath.Text = "";
			regToConfig.Checked = false;
			asmToConfig.Checked = false;
			modifyHint.Checked = false;
			WebUIShared.Checked = false;
			// Saved before the main form is touched, so the file already holds the defaults when
			// UpgradeFormReload runs.
			over.Save(Application.StartupPath + Path.DirectorySeparatorChar + "OverrideSettings.xml");
			MessageBox.Show("Settings successfully reset", "Settings Reset", MessageBoxButtons.OK, MessageBoxIcon.Information);
			// Cleared before the reload, so the main form is refreshed with overriding off.
			upform.IsOverriding = false;
			upform.UpgradeFormReload();
		}

		private void Settings_Load(object sender, System.EventArgs e)
		{
			// A fresh FileInfo makes Exists reflect the disk when the form loads rather than when
			// it was constructed.
			file = new FileInfo(Application.StartupPath + Path.DirectorySeparatorChar + "OverrideSettings.xml");
			// With no file, every control keeps its designer default: empty paths and all boxes
			// unchecked.
			if (file.Exists)
			{
					try
					{
						over = Override.Load(Application.StartupPath + 
							Path.DirectorySeparatorChar + "OverrideSettings.xml");
					}
					catch
					{
						// Any failure from Override.Load leaves the Load handler as this
						// exception.
						throw new Exception("Failed to Load Override Configuration. Error in the XML... ");
					}
					// Manual overrides need no folders, so the path boxes and browse buttons are
					// locked.
					if (over.OverrideBy == Override.OverrideType.Version)
					{
						WinPath.Enabled = false;
						WebPath.Enabled = false;
						WebAsmBut.Enabled = false;
						WinAsmBut.Enabled = false;
					}
					else if (over.OverrideBy == Override.OverrideType.Path)
					{
						// Only the Path type fills the boxes; for Version they keep whatever text
						// they had, normally empty.
						WebPath.Text = over.AssemblyPaths.WebAssemblyPath;
						WinPath.Text = over.AssemblyPaths.WinAssemblyPath;
						WinPath.Enabled = true;
						WebPath.Enabled = true;
						WebAsmBut.Enabled = true;
						WinAsmBut.Enabled = true;
					}
					// Boxes are only ever checked here. Unchecked relies on the designer default,
					// since nothing else sets them before Load.
					if (over.UpdateAssemblyInConfig)
						asmToConfig.Checked = true;
					if (over.UpdateRegTagInConfig)
						regToConfig.Checked = true;
					if (over.AddWebUIShared)
						WebUIShared.Checked = true;
					if (over.DontUpdateHintPath)
						modifyHint.Checked = true;
			}
		}

		/// <summary>
		/// Leaves the text in the boxes untouched, so enabling them again with asmPathRdo_Click
		/// brings back the earlier paths.
		/// </summary>
		private void asmVersionRdo_Click(object sender, System.EventArgs e)
		{
			WinPath.Enabled = false;
			WebPath.Enabled = false;
			WebAsmBut.Enabled = false;
			WinAsmBut.Enabled = false;
		}

		private void asmPathRdo_Click(object sender, System.EventArgs e)
		{
			WinPath.Enabled = true;
			WebPath.Enabled = true;
			WebAsmBut.Enabled = true;
			WinAsmBut.Enabled = true;
		}
		
		private void WinAsmBut_Click(object sender, System.EventArgs e)
		{
			// Only ShowDialog's result and DirectoryPath are used from this browser.
			UpgradeToolBase.FolderBrowser folderbrowser = new UpgradeToolBase.FolderBrowser();
			// Cancelling the browser leaves the current path text unchanged.
			if(folderbrowser.ShowDialog() == DialogResult.OK)
			{
				new FileInfo(folderbrowser.DirectoryPath);
				
				this.WinPath.Text = folderbrowser.DirectoryPath;
			}
		}
		
		private void WebAsmBut_Click(object sender, System.EventArgs e)
		{
			
			UpgradeToolBase.FolderBrowser folderbrowser = new UpgradeToolBase.FolderBrowser();
			// Same flow as WinAsmBut_Click, but it fills the web path box.
			if(folderbrowser.ShowDialog() == DialogResult.OK)
			{
				new FileInfo(folderbrowser.DirectoryPath);
				
				this.WebPath.Text = folderbrowser.DirectoryPath;
			}
		}

		/// <summary>
		/// Always records Paths as the override type, whatever was loaded.
		/// </summary>
		private void UpdateAllSettings()
		{
			over.OverrideBy = Override.OverrideType.Path;
			// Paths are copied as typed, empty strings included, and ValidatePathInput in
			// Save_Click decides whether they are accepted.
			over.AssemblyPaths.WinAssemblyPath = WinPath.Text;
			over.AssemblyPaths.WebAssemblyPath = WebPath.Text;
			over.UpdateAssemblyInConfig = asmToConfig.Checked;
			over.UpdateRegTagInConfig = regToConfig.Checked;
			over.AddWebUIShared = WebUIShared.Checked;
			over.DontUpdateHintPath = modifyHint.Checked;
		}
		private void HelpLabel_MouseHover(object sender, System.EventArgs e)
		{
			// Changes only Cursor.Current and not any control's Cursor property.
			System.Windows.Forms.Cursor.Current = Cursors.Hand;
		}
	}
}
