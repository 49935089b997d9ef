/*
 * Lets the grid designer dialog notice edits made to the grid while it is open and produce a copy
 * of the grid it edits. The main constructor stores references to every band's row edit template
 * and every templated column's header, cell and footer templates. It then subscribes to the
 * designer's component change notifications, so later changes to the grid, its bands, columns or
 * value lists set the dirty flag. Dispose removes that subscription. CreateClone copies the grid
 * by saving it to XML and loading that XML into a new grid.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using System.Text;
using System.Web.UI;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.UltraWebGrid;
using Infragistics.WebUI.UltraWebGrid.Design;
using Infragistics.WebUI.UltraWebGrid.Design.Panes;
using Infragistics.WebUI.Util.Serialization;

#endregion

namespace Infragistics.WebUI.UltraWebGrid.Design
{
    public partial class WebGridDesignerDialog : DesignerBaseForm
    {
		private UltraTreeNode nodeDataStructure;
		private UltraTreeNode nodeInitDataStructure;
		private UltraTreeNode nodeEditDataStructure;
		private UltraTreeNode nodeBandsAndColumns;
		private UltraTreeNode nodeAppearanceBrowser;
		private UltraTreeNode nodeFeaturePicker;
		private UltraTreeNode nodeRows;
		private string initialNodeKey = String.Empty;
		private UltraTabPageControl tabPageBandsEditor;
		private Panel panelCollectionEditor;
		private DataPropertiesSurrogate dataPropertiesSurrogate;
		private System.ComponentModel.IContainer components;
		private Infragistics.Shared.UltraPropPagePropertyGrid pgDataProps;
		private UltraTabPageControl tabPageEditDataStructure;
		private Panel pnlBandColumnSettingsOK;
		private Label label26;
		private PictureBox pictureBox8;
		private Label label27;
		private Label label28;
		private Label label32;
		private PictureBox pictureBox16;
		private PictureBox pictureBox17;
		private PictureBox pictureBox18;
		private UltraButton cmdEditBandsAndColumns;
		private UltraButton cmdEditRows;
		private Label label1;
		private PictureBox pictureBox10;
		private UltraTabPageControl tabPageRowsEditor;
		private UltraTabPageControl tabPageDataStructure;
		private Label label55;
		private PictureBox pictureBox13;
		private Label label8;
		private Label label21;
		private Label label56;
		private Label label52;
		private PictureBox pictureBox21;
		private PictureBox pictureBox20;
		private PictureBox pictureBox14;
		private Label label58;
		private Label label59;
		private UltraButton cmdEditDataStructure;
		private Label label33;
		private Label label4;
		private UltraButton cmdInitDataStructure;
		private Label label31;
		private UltraTabPageControl tabPageInitDataSource;
		private Panel pnlInitDataStructureUnbind;
		private PictureBox pictureBox28;
		private UltraButton cmdUnbindFromDataSource;
		private Label label20;
		private Label label22;
		private Label label61;
		private UltraButton cmdInitDataStructureFromDataSource;
		private PictureBox pictureBox25;
		private Label label17;
		private PictureBox pictureBox26;
		private Label label12;
		private Label label60;
		private PictureBox pictureBox15;
		private Label label9;
		private AppearanceBrowserPageControl appearanceBrowserPageControl1;
		private UltraTabPageControl tabPageAppearanceBrowser;
		private Panel pnlAppearanceBrowserDescription;
		private Label lblAppearanceBrowserDescription;
		private PictureBox pictureBox4;
		private UltraTabPageControl tabPageFeaturePicker;
		private WebGridCollectionEditor webGridCollectionEditor1;
		/// <summary>
		/// Indexed by band position; stays null unless at least one band has a row edit template,
		/// and slots for bands without one stay null.
		/// </summary>
		private object[] oldRowEditTemplates;
		/// <summary>
		/// Indexed as [band][column][slot], with slot 0 for the header, 1 for the cell and 2 for
		/// the footer template. For example, two bands where only band 1, column 2 is templated and
		/// has just a cell template give [0] = null and [1][2] = {null, cell, null}.
		/// </summary>
		private object[][][] oldColumnTemplates;
		private RowsEditorControl rowsEditorControl1;

		private UltraWebGrid grid;
		private FeaturePicker featurePicker1;
		private Panel panel2;
		private Label label40;
		private Label label36;
		private PictureBox pictureBox11;
		private Label label49;
		private PictureBox pictureBox6;
		private Label label5;
		private Label label6;
		private UltraButton cmdSetDataStructure;
		private Label label16;
		private Label label37;
		private Label label7;
		private UltraButton cmdPresets;
		private Label label50;
		private PictureBox pictureBox12;
		private PictureBox pictureBox1;
			
		public WebGridDesignerDialog(UltraWebGrid grid, 
							 UltraGridDesigner designer, 
							 string displayName) 
							: base(grid, designer, displayName, true)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.grid = grid;
			
			// Without a site there is no designer service to subscribe to, so this dialog then
			// keeps no snapshots and never sets the dirty flag from grid changes.
			if (this.grid!=null && this.grid.Site!=null)
			{				
				// need to detect changes made to the grid behind our backs
				// (such as row edit templates)
				// so we will save copies of (or references to) templates
				int i,j;
				// The Bands null check sits in the loop condition, so a null collection just ends
				// the loop.
				for (i = 0; grid.Bands!=null && i < grid.Bands.Count; i++)
				{
					if (grid.Bands[i].RowEditTemplate != null)
					{
						if (oldRowEditTemplates == null) 
						{
							// Allocated on the first template found and sized to the band count at
							// this moment, so later indexing assumes the band count has not
							// changed.
							oldRowEditTemplates = new object[grid.Bands.Count];
						}
						oldRowEditTemplates[i] = grid.Bands[i].RowEditTemplate;
					}
					for (j = 0; grid.Bands[i].Columns !=null && j < grid.Bands[i].Columns.Count; j++)
					{
						TemplatedColumn tc = grid.Bands[i].Columns[j] as TemplatedColumn;
						if (tc != null)
						{
							if (oldColumnTemplates == null) 
							{
								// Each level of the jagged array is created only when a templated
								// column needs it, which leaves untemplated bands and columns as
								// null entries.
								oldColumnTemplates =  new object[grid.Bands.Count][][];
							}
							if (oldColumnTemplates[i] == null)
							{
								oldColumnTemplates[i] = new object[grid.Bands[i].Columns.Count][];
							}
							if (oldColumnTemplates[i][j] == null)
							{
								oldColumnTemplates[i][j] = new object[3];
							}
							// Only non-null templates are stored, so a null slot means that
							// template was absent when the dialog opened.
							if (tc.HeaderTemplate != null) 
							{
								oldColumnTemplates[i][j][0] = tc.HeaderTemplate;
							}
							if (tc.CellTemplate != null)
							{
								oldColumnTemplates[i][j][1] = tc.CellTemplate;
							}
							if (tc.FooterTemplate != null)
							{
								oldColumnTemplates[i][j][2] = tc.FooterTemplate;
							}
						}
					}
				}
				// The service may be missing, and then no change tracking is set up, although the
				// snapshots above are still kept.
				IComponentChangeService cs = this.grid.Site.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
				if (cs != null)
				{
					cs.ComponentChanged += new ComponentChangedEventHandler(this.OnGridPropertyChanged);
				}
			}
		}

		/// <summary>
		/// Leaves grid null and subscribes to nothing, so Dispose skips the unsubscribe step for
		/// dialogs built this way.
		/// </summary>
		public WebGridDesignerDialog()
		{
			InitializeComponent();
		}

		public string InitialNodeKey
		{
			get
			{
				return initialNodeKey;
			}
			set
			{
				initialNodeKey = value;
			}
		}

		/// <summary>
		/// Runs for every component change the designer reports, not only those of this grid.
		/// </summary>
		private void OnGridPropertyChanged(object sender, ComponentChangedEventArgs e)
		{
			// Changes are counted only while the all-objects tab is selected; changes made with
			// other tabs showing do not set the dirty flag here.
			if (e != null && tabMain.Tabs[DesignerBaseForm.TABPAGE_ALLOBJECTS].Selected)
			{
				// The event does not say which property changed, so any change to one of these
				// component types is enough to mark the dialog dirty.
				if ((e.Component is UltraWebGrid) 
					||(e.Component is UltraGridBand) 
					|| (e.Component is UltraGridColumn)
					|| (e.Component is ValueList))
				{
					// uncertain which property changed - wwe are only interested
					// in whether changes occured
					if (this.IsDirty == false)
					{
						this.IsDirty = true;
					}
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Unsubscribing matters because the change service would otherwise keep this
				// disposed dialog reachable and keep calling its handler.
				if (grid != null && grid.Site != null)
				{
					IComponentChangeService cs = grid.Site.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
					if (cs != null)
					{
						// A new delegate works for removal because delegates compare equal when
						// they have the same target and method.
						cs.ComponentChanged -= new ComponentChangedEventHandler(this.OnGridPropertyChanged);
					}
					cs = null;
				}
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		protected override object CreateClone()
		{
			// The new grid starts empty, so everything it ends up with comes from the XML loaded
			// below.
			UltraWebGrid clone = new UltraWebGrid("grid");
			StringBuilder sb = new StringBuilder();
			// Saves the edited control's state into the string builder, and that XML is then the
			// only link between the source and the clone.
			Serializer.SaveAsXml(this.Control,new StringWriter(sb));
			// Fills the new grid from that XML, giving a separate copy that can be changed without
			// touching the edited control.
			Serializer.LoadFromXml(clone,sb.ToString(),true);
			return clone;
		}
    }
}
