/*
 * Builds the grid designer dialog's pages from labels, 32×32 pictures, buttons, scrolling panels
 * and tab pages made by the small static factories below. Each page goes into tabMain under its
 * key, and the dialog's Load event and each page button's Click are wired to their handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.UltraWebGrid.Design.Panes;

namespace Infragistics.WebUI.UltraWebGrid.Design
{
	public partial class WebGridDesignerDialog
	{
		/// <summary>
		/// Builds the grid's pages on the base dialog: the Basic Settings links (presets, data
		/// structure), and the tabs INITDATA (data structure), INITDATASOURCE (bind to a data source),
		/// EDITDATA (bands and columns, rows), BANDS (the collection editor), ROWS (the rows editor),
		/// APPEARANCEBROWSER and FEATUREPICKER. The pictures are blank.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();

			// Basic Settings: what the designer does, with links to the presets and the data structure.
			this.label40 = NewLabel("UltraWebGrid Designer", 8, 8, 440, 20, true);
			this.pictureBox1 = NewPicture(8, 40);
			this.label36 = NewLabel("Presets", 44, 40, 400, 16, true);
			this.label37 = NewLabel("Apply a saved set of look and behavior properties to the grid, or save the grid's settings as a preset.", 44, 58, 400, 30, false);
			this.cmdPresets = NewButton("Presets...", 44, 92);
			this.pictureBox6 = NewPicture(8, 130);
			this.label49 = NewLabel("Data Structure", 44, 130, 400, 16, true);
			this.label5 = NewLabel("Bind the grid to a data source, or lay out its bands, columns and rows by hand.", 44, 148, 400, 30, false);
			this.cmdSetDataStructure = NewButton("Data Structure...", 44, 182);
			this.pictureBox11 = NewPicture(8, 220);
			this.label6 = NewLabel("Appearance Browser", 44, 220, 400, 16, true);
			this.label16 = NewLabel("Set the styles of the grid's parts, with a preview.", 44, 238, 400, 16, false);
			this.pictureBox12 = NewPicture(8, 264);
			this.label7 = NewLabel("Feature Picker", 44, 264, 400, 16, true);
			this.label50 = NewLabel("Turn the grid's features on and off: sorting, grouping, selection, updating, fixed headers and AJAX.", 44, 282, 400, 30, false);
			this.panel2 = NewPanel(this.label40, this.pictureBox1, this.label36, this.label37, this.cmdPresets, this.pictureBox6, this.label49, this.label5,
				this.cmdSetDataStructure, this.pictureBox11, this.label6, this.label16, this.pictureBox12, this.label7, this.label50);
			this.pnlBasicSettings.Controls.Add(this.panel2);

			// INITDATA: the data structure, initialized from a data source or edited by hand.
			this.label55 = NewLabel("Data Structure", 8, 8, 440, 20, true);
			this.label8 = NewLabel("The grid's bands and columns come from the data source it is bound to, or are laid out here.", 8, 32, 440, 30, false);
			this.pictureBox13 = NewPicture(8, 70);
			this.label21 = NewLabel("Initialize Data Structure", 44, 70, 400, 16, true);
			this.label31 = NewLabel("Pick the data source and member the grid binds to.", 44, 88, 400, 16, false);
			this.cmdInitDataStructure = NewButton("Initialize...", 44, 108);
			this.pictureBox14 = NewPicture(8, 146);
			this.label56 = NewLabel("Edit Data Structure", 44, 146, 400, 16, true);
			this.label52 = NewLabel("Add, remove and order bands and columns, and fill in rows.", 44, 164, 400, 16, false);
			this.cmdEditDataStructure = NewButton("Edit...", 44, 184);
			this.pictureBox20 = NewPicture(8, 222);
			this.label58 = NewLabel("Bands", 44, 222, 400, 16, true);
			this.label33 = NewLabel("A band is one level of the grid's hierarchy; each has its own columns.", 44, 240, 400, 16, false);
			this.pictureBox21 = NewPicture(8, 262);
			this.label59 = NewLabel("Columns", 44, 262, 400, 16, true);
			this.label4 = NewLabel("A column shows one field of its band's rows.", 44, 280, 400, 16, false);
			this.tabPageDataStructure = NewTabPage(NewPanel(this.label55, this.label8, this.pictureBox13, this.label21, this.label31, this.cmdInitDataStructure,
				this.pictureBox14, this.label56, this.label52, this.cmdEditDataStructure, this.pictureBox20, this.label58, this.label33,
				this.pictureBox21, this.label59, this.label4));

			// INITDATASOURCE: the data source property grid (added when first shown) and the buttons that bind and unbind.
			this.label61 = NewLabel("Initialize Data Structure", 8, 8, 440, 20, true);
			this.pictureBox15 = NewPicture(8, 36);
			this.label9 = NewLabel("Choose the DataSourceID and DataMember below, then initialize the grid's bands and columns from them.", 44, 36, 400, 30, false);
			this.pictureBox25 = NewPicture(8, 76);
			this.label17 = NewLabel("The grid keeps the data source's schema at design time; the data is bound when the page runs.", 44, 76, 400, 30, false);
			this.pictureBox26 = NewPicture(8, 116);
			this.label12 = NewLabel("Without a data source, lay out the bands and columns in Edit Data Structure.", 44, 116, 400, 30, false);
			this.label60 = NewLabel("Data source:", 8, 192, 116, 16, false);
			this.cmdInitDataStructureFromDataSource = NewButton("Initialize from Data Source", 128, 248);
			this.cmdInitDataStructureFromDataSource.Width = 200;
			this.pictureBox28 = NewPicture(8, 8);
			this.label20 = NewLabel("Unbind", 44, 8, 400, 16, true);
			this.label22 = NewLabel("Clears the grid's DataSourceID and DataMember.", 44, 26, 400, 16, false);
			this.cmdUnbindFromDataSource = NewButton("Unbind", 44, 46);
			this.pnlInitDataStructureUnbind = NewPanel(this.pictureBox28, this.label20, this.label22, this.cmdUnbindFromDataSource);
			this.pnlInitDataStructureUnbind.Dock = DockStyle.Bottom;
			this.pnlInitDataStructureUnbind.Height = 80;
			this.tabPageInitDataSource = NewTabPage(this.pnlInitDataStructureUnbind, this.label61, this.pictureBox15, this.label9, this.pictureBox25, this.label17,
				this.pictureBox26, this.label12, this.label60, this.cmdInitDataStructureFromDataSource);

			// EDITDATA: the ways into the bands and columns editor and the rows editor.
			this.label26 = NewLabel("Edit Data Structure", 8, 8, 440, 20, true);
			this.pictureBox8 = NewPicture(8, 36);
			this.label27 = NewLabel("Bands and Columns", 44, 36, 400, 16, true);
			this.label28 = NewLabel("Add, remove and order the bands and their columns, and set their properties.", 44, 54, 400, 30, false);
			this.cmdEditBandsAndColumns = NewButton("Bands and Columns...", 44, 88);
			this.cmdEditBandsAndColumns.Width = 160;
			this.pictureBox10 = NewPicture(8, 126);
			this.label32 = NewLabel("Rows", 44, 126, 400, 16, true);
			this.label1 = NewLabel("Fill in the rows of the first band; they are kept with the page.", 44, 144, 400, 16, false);
			this.cmdEditRows = NewButton("Rows...", 44, 164);
			this.pictureBox16 = NewPicture(8, 202);
			this.pictureBox17 = NewPicture(44, 202);
			this.pictureBox18 = NewPicture(80, 202);
			this.pnlBandColumnSettingsOK = NewPanel(this.label26, this.pictureBox8, this.label27, this.label28, this.cmdEditBandsAndColumns,
				this.pictureBox10, this.label32, this.label1, this.cmdEditRows, this.pictureBox16, this.pictureBox17, this.pictureBox18);
			this.tabPageEditDataStructure = NewTabPage(this.pnlBandColumnSettingsOK);

			// BANDS and ROWS: the collection editor and the rows editor.
			this.webGridCollectionEditor1 = new WebGridCollectionEditor { Dock = DockStyle.Fill, Name = "webGridCollectionEditor1" };
			this.panelCollectionEditor = new Panel { Dock = DockStyle.Fill };
			this.panelCollectionEditor.Controls.Add(this.webGridCollectionEditor1);
			this.tabPageBandsEditor = NewTabPage(this.panelCollectionEditor);
			this.rowsEditorControl1 = new RowsEditorControl { Dock = DockStyle.Fill, Name = "rowsEditorControl1" };
			this.tabPageRowsEditor = NewTabPage(this.rowsEditorControl1);

			// APPEARANCEBROWSER: the styles with a description line under them.
			this.appearanceBrowserPageControl1 = new AppearanceBrowserPageControl { Dock = DockStyle.Fill, Name = "appearanceBrowserPageControl1" };
			this.pictureBox4 = NewPicture(8, 8);
			this.lblAppearanceBrowserDescription = NewLabel("Pick a part of the grid on the left and set its style; the preview shows the result.", 44, 8, 400, 30, false);
			this.pnlAppearanceBrowserDescription = NewPanel(this.pictureBox4, this.lblAppearanceBrowserDescription);
			this.pnlAppearanceBrowserDescription.Dock = DockStyle.Top;
			this.pnlAppearanceBrowserDescription.Height = 44;
			this.tabPageAppearanceBrowser = NewTabPage(this.appearanceBrowserPageControl1, this.pnlAppearanceBrowserDescription);

			// FEATUREPICKER
			this.featurePicker1 = new FeaturePicker { Dock = DockStyle.Fill, Name = "featurePicker1" };
			this.tabPageFeaturePicker = NewTabPage(this.featurePicker1);

			this.tabMain.Tabs.Add(new UltraTab { Key = TABPAGE_DATA, Text = SR.GetString("Node_DataStructure_Text"), TabPage = this.tabPageDataStructure });
			this.tabMain.Tabs.Add(new UltraTab { Key = TABPAGE_BANDSANDCOLUMNS, Text = SR.GetString("Node_BandsAndColumns_Text"), TabPage = this.tabPageBandsEditor });
			this.tabMain.Tabs.Add(new UltraTab { Key = TABPAGE_ROWS, Text = SR.GetString("Node_Rows_Text"), TabPage = this.tabPageRowsEditor });
			this.tabMain.Tabs.Add(new UltraTab { Key = TABPAGE_EDITDATASTRUCTURE, Text = SR.GetString("Node_EditDataStructure_Text"), TabPage = this.tabPageEditDataStructure });
			this.tabMain.Tabs.Add(new UltraTab { Key = TABPAGE_INITDATASOURCE, Text = SR.GetString("Node_InitializeDataStructure_Text"), TabPage = this.tabPageInitDataSource });
			this.tabMain.Tabs.Add(new UltraTab { Key = TABPAGE_APPEARANCEBROWSER, Text = SR.GetString("Node_AppearanceBrowser_Text"), TabPage = this.tabPageAppearanceBrowser });
			this.tabMain.Tabs.Add(new UltraTab { Key = TABPAGE_FEATUREPICKER, Text = SR.GetString("Node_FeaturePicker_Text"), TabPage = this.tabPageFeaturePicker });

			this.Load += new EventHandler(this.WebGridDesignerDialog_Load);
			this.cmdPresets.Click += new EventHandler(this.cmdPresets_Click);
			this.cmdSetDataStructure.Click += new EventHandler(this.cmdSetDataStructure_Click);
			this.cmdEditBandsAndColumns.Click += new EventHandler(this.cmdEditBandsAndColumns_Click);
			this.cmdEditRows.Click += new EventHandler(this.cmdEditRows_Click);
			this.cmdInitDataStructureFromDataSource.Click += new EventHandler(this.cmdInitDataStructureFromDataSource_Click);
			this.cmdUnbindFromDataSource.Click += new EventHandler(this.cmdUnbindFromDataSource_Click);
			this.cmdInitDataStructure.Click += new EventHandler(this.cmdInitDataStructure_Click);
			this.cmdEditDataStructure.Click += new EventHandler(this.cmdEditDataStructure_Click);
		}

		private static Label NewLabel(string text, int x, int y, int width, int height, bool bold)
		{
			Label label = new Label { Text = text, Location = new Point(x, y), Size = new Size(width, height) };
			if (bold)
				label.Font = new Font(System.Windows.Forms.Control.DefaultFont, FontStyle.Bold);
			return label;
		}

		private static PictureBox NewPicture(int x, int y)
		{
			// TabStop is off so tabbing moves between the buttons, not the pictures.
			return new PictureBox { Location = new Point(x, y), Size = new Size(32, 32), TabStop = false };
		}

		private static UltraButton NewButton(string text, int x, int y)
		{
			// Every button starts at 120×24; callers that need more room set Width afterwards.
			return new UltraButton { Text = text, Location = new Point(x, y), Size = new Size(120, 24) };
		}

		private static Panel NewPanel(params Control[] controls)
		{
			// Fills its parent and scrolls when its controls reach past its edges.
			Panel panel = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
			panel.Controls.AddRange(controls);
			return panel;
		}

		private static UltraTabPageControl NewTabPage(params Control[] controls)
		{
			// WinForms docks the last-added control first, so a Fill control must come before Top-
			// or Bottom-docked ones in the array to get only the space left over.
			UltraTabPageControl page = new UltraTabPageControl();
			page.Controls.AddRange(controls);
			return page;
		}
	}
}
