/*
 * Creates the dialog's controls in code, docks them into title, navigation, pages and a bottom
 * button bar, and hooks each event to its handler; two helpers lay out the bottom buttons and make
 * the blank icon lists.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;

namespace Infragistics.WebUI.Design
{
	public partial class DesignerBaseForm
	{
		/// <summary>
		/// Builds the dialog: the title, the navigation tree on the left, the pages on the right
		/// (tab keys A Basic Settings, B property grid, C Presets, D Manage Presets, ALLOBJECTS Control
		/// Settings) and OK / Cancel / Apply / Preferences at the bottom.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolTip1 = new ToolTip(this.components);
			this.imageList1 = Blank(this.components, 4);
			this.imageListPresets = Blank(this.components, 3);
			this.openFileDialog1 = new OpenFileDialog();

			this.lblTitle = new UltraLabelEx { Dock = DockStyle.Top, Height = 32, Font = new Font(System.Windows.Forms.Control.DefaultFont.FontFamily, 12f, FontStyle.Bold), TextAlign = ContentAlignment.MiddleLeft };

			this.cmdOK = Button("OK", 0);
			this.cmdCancel = Button("Cancel", 1);
			this.cmdApply = Button("Apply", 2);
			this.cmdPreferences = new UltraButton { Text = "Preferences...", Location = new Point(8, 8), Size = new Size(96, 24) };
			this.pnlBottomButtons = new Panel { Dock = DockStyle.Bottom, Size = new Size(800, 40) };
			this.pnlBottomButtons.Controls.AddRange(new Control[] { this.cmdOK, this.cmdCancel, this.cmdApply, this.cmdPreferences });

			this.treeView1 = new UltraTree { Dock = DockStyle.Fill, ImageList = this.imageList1, HideSelection = false };
			this.pnlNavigation = new Panel { Dock = DockStyle.Left, Width = 200 };
			this.pnlNavigation.Controls.Add(this.treeView1);
			this.splitter1 = new Splitter { Dock = DockStyle.Left };

			this.lblContentTitle = new UltraLabelEx { Dock = DockStyle.Top, Height = 24, Font = new Font(System.Windows.Forms.Control.DefaultFont, FontStyle.Bold), TextAlign = ContentAlignment.MiddleLeft };
			this.tabMain = new UltraTabControl { Dock = DockStyle.Fill };
			this.ultraTabSharedControlsPage1 = new UltraTabSharedControlsPage();
			this.tabPageBasicSettings = new UltraTabPageControl();
			this.tabPagePropertyGrid = new UltraTabPageControl();
			this.tabPagePresets = new UltraTabPageControl();
			this.tabPageManagePresets = new UltraTabPageControl();
			this.tabPageAllObjects = new UltraTabPageControl();

			// A: Basic Settings, filled by the subclasses.
			this.pnlBasicSettings = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
			this.tabPageBasicSettings.Controls.Add(this.pnlBasicSettings);

			// B: the control's property grid.
			this.propertyGrid1 = new Infragistics.Shared.UltraPropPagePropertyGrid { Dock = DockStyle.Fill };
			this.pnlPropertyGrid = new Panel { Dock = DockStyle.Fill };
			this.pnlPropertyGrid.Controls.Add(this.propertyGrid1);
			this.tabPagePropertyGrid.Controls.Add(this.pnlPropertyGrid);

			// C: Presets, what they are and the way to Manage Presets.
			this.lblPresetsHeader = new UltraLabelEx { Dock = DockStyle.Top, Height = 60, WrapText = true,
				Text = "Presets are saved sets of properties for the look and behavior of the control. Apply one to the control, or save the control's settings as a new preset." };
			this.cmdManagePresets = new UltraButton { Text = SR.GetString("ManagePresets"), Location = new Point(8, 72), Size = new Size(140, 24) };
			this.pnlPresets = new Panel { Dock = DockStyle.Fill };
			this.pnlPresets.Controls.AddRange(new Control[] { this.cmdManagePresets, this.lblPresetsHeader });
			this.tabPagePresets.Controls.Add(this.pnlPresets);

			// D: Manage Presets; the preview browser fills the rest of the page when first shown.
			this.ultraLabelEx1 = new UltraLabelEx { Text = "Presets folder:", Location = new Point(8, 8), Size = new Size(224, 16) };
			this.lblPresetsFolder = new UltraLabelEx { Location = new Point(8, 26), Size = new Size(190, 32), BorderStyle = BorderStyle.FixedSingle };
			this.cmdSetPresetsFolder = new UltraButton { Text = "...", Location = new Point(202, 26), Size = new Size(30, 24) };
			this.treePresets = new UltraTree { Location = new Point(8, 64), Size = new Size(224, 200), ImageList = this.imageListPresets, HideSelection = false };
			this.chResetPresetProps = new Infragistics.Win.UltraWinEditors.UltraCheckEditor { Text = "Reset properties first", Location = new Point(8, 270), Size = new Size(224, 20) };
			this.lblDescriptionTitle = new UltraLabelEx { Text = "Description:", Location = new Point(8, 292), Size = new Size(224, 16) };
			this.lblDescription = new UltraLabelEx { Location = new Point(8, 310), Size = new Size(224, 32), WrapText = true };
			this.cmdApplyPreset = new UltraButton { Text = "Apply", Location = new Point(8, 376), Size = new Size(70, 24) };
			this.cmdSaveAsPreset = new UltraButton { Text = "Save...", Location = new Point(162, 346), Size = new Size(70, 24) };
			this.pnlPresetsLeft = new Panel { Dock = DockStyle.Left, Width = 240 };
			this.pnlPresetsLeft.Controls.AddRange(new Control[] { this.ultraLabelEx1, this.lblPresetsFolder, this.cmdSetPresetsFolder, this.treePresets,
				this.chResetPresetProps, this.lblDescriptionTitle, this.lblDescription, this.cmdApplyPreset, this.cmdSaveAsPreset });
			this.lblPresetsPreviewTitle = new UltraLabelEx { Text = "Preview", Dock = DockStyle.Top, Height = 20 };
			this.tabPageManagePresets.Controls.AddRange(new Control[] { this.lblPresetsPreviewTitle, this.pnlPresetsLeft });

			this.tabMain.Tabs.Add(new UltraTab { Key = TABPAGE_BASICSETTINGS, Text = SR.GetString("BasicSettings"), TabPage = this.tabPageBasicSettings });
			this.tabMain.Tabs.Add(new UltraTab { Key = TABPAGE_PROPERTYGRID, Text = "Properties", TabPage = this.tabPagePropertyGrid });
			this.tabMain.Tabs.Add(new UltraTab { Key = TABPAGE_PRESETS, Text = SR.GetString("Presets"), TabPage = this.tabPagePresets });
			this.tabMain.Tabs.Add(new UltraTab { Key = TABPAGE_MANAGEPRESETS, Text = SR.GetString("ManagePresets"), TabPage = this.tabPageManagePresets });
			this.tabMain.Tabs.Add(new UltraTab { Key = TABPAGE_ALLOBJECTS, Text = SR.GetString("ControlSettings"), TabPage = this.tabPageAllObjects });
			this.tabMain.Controls.Add(this.ultraTabSharedControlsPage1);

			this.pnlFrames = new Panel { Dock = DockStyle.Fill };
			this.pnlFrames.Controls.AddRange(new Control[] { this.tabMain, this.lblContentTitle });
			this.pnlMain = new Panel { Dock = DockStyle.Fill };
			this.pnlMain.Controls.AddRange(new Control[] { this.pnlFrames, this.splitter1, this.pnlNavigation });

			this.ClientSize = new Size(800, 560);
			this.MinimumSize = new Size(640, 480);
			this.StartPosition = FormStartPosition.CenterParent;
			this.ShowInTaskbar = false;
			this.MinimizeBox = false;
			this.Controls.AddRange(new Control[] { this.pnlMain, this.lblTitle, this.pnlBottomButtons });

			this.Load += new EventHandler(this.DesignerBaseForm_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.DesignerBaseForm_Closing);
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.HelpButton_Clicked);
			this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
			this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
			this.cmdApply.Click += new EventHandler(this.cmdApply_Click);
			this.cmdPreferences.Click += new EventHandler(this.cmdPreferences_Click);
			this.cmdApplyPreset.Click += new EventHandler(this.cmdApplyPreset_Click);
			this.cmdSaveAsPreset.Click += new EventHandler(this.cmdSaveAsPreset_Click);
			this.cmdManagePresets.Click += new EventHandler(this.cmdManagePresets_Click);
			this.cmdSetPresetsFolder.Click += new EventHandler(this.cmdSetPresetsFolder_Click);
			this.treeView1.BeforeSelect += new BeforeNodeSelectEventHandler(this.treeView1_BeforeSelect);
			this.treeView1.AfterSelect += new AfterNodeSelectEventHandler(this.treeView1_AfterSelect);
			this.treeView1.AfterExpand += new AfterNodeChangedEventHandler(this.treeView1_AfterExpand);
			this.treePresets.AfterSelect += new AfterNodeSelectEventHandler(this.treePresets_AfterSelect);
			this.lblPresetsFolder.TextChanged += new EventHandler(this.lblPresetsFolder_TextChanged);
			this.chResetPresetProps.CheckedChanged += new EventHandler(this.chResetPresetProps_CheckedChanged);
			this.pnlPropertyGrid.Paint += new PaintEventHandler(this.pnlPropertyGrid_Paint);
			this.pnlPresetsLeft.Paint += new PaintEventHandler(this.pnlPresetsLeft_Paint);
			this.tabMain.SelectedTabChanged += new SelectedTabChangedEventHandler(this.tabMain_SelectedTabChanged);
		}

		private UltraButton Button(string text, int fromRight)
		{
			// Places buttons 88 pixels apart (80 wide plus an 8 gap) from the right of the
			// 800-wide panel: OK (0) at x 712, Cancel at 624, Apply at 536; the right anchor keeps
			// them there on resize.
			return new UltraButton { Text = text, Size = new Size(80, 24), Location = new Point(800 - 88 * (fromRight + 1), 8), Anchor = AnchorStyles.Top | AnchorStyles.Right };
		}

		/// <summary>An image list of blank 16x16 images (the tree and preset icons).</summary>
		private static ImageList Blank(System.ComponentModel.IContainer container, int count)
		{
			ImageList list = new ImageList(container) { ImageSize = new Size(16, 16) };
			for (int i = 0; i < count; i++)
				list.Images.Add(new Bitmap(16, 16));
			return list;
		}
	}
}
