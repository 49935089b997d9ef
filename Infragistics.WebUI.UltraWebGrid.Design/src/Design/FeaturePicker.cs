using System;

namespace Infragistics.WebUI.UltraWebGrid.Design
{
	/// <summary>
	/// Design-time page that lists grid features as a tree of option and check nodes. Each node's
	/// key is a FeatureType name. Checking a node writes the setting into the grid's DisplayLayout
	/// or Browser and refreshes the preview.
	/// </summary>
	public class FeaturePicker : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel pnlRight;
		private System.Windows.Forms.Panel pnlLeft;
		private Infragistics.Win.UltraWinTree.UltraTree treeFeatures;
		private System.Windows.Forms.Panel pnlHeader;
		private System.Windows.Forms.PictureBox pictureBox19;
		private Infragistics.Win.Misc.UltraLabel ultraLabel5;
		private System.Windows.Forms.Splitter splitter1;
		private Infragistics.WebUI.Design.WebControlPreviewPane webControlPreviewPane1;
		private System.ComponentModel.IContainer components;
		private System.Web.UI.WebControls.WebControl control;
		/// <summary>
		/// Members are turned into node keys with Enum.GetName and back with a case-sensitive
		/// Enum.Parse. Renaming a member therefore changes its node key, and every node key must be
		/// a member name. The code here uses the names, not the numeric values.
		/// </summary>
		private enum FeatureType
		{
			OutlookGroupBy,
			OutlookGroupBy_Active,
			OutlookGroupBy_ShowBox,
			HeaderClickSortAction,
			HeaderClickSortAction_Multi,
			HeaderClickSortAction_Single,
			Updating,
			Updating_ShowAddNewBox,
			Updating_AllowAddNew,
			Updating_AllowAddNew_Yes,
			Updating_AllowAddNew_No,
			Updating_AllowUpdate,
			Updating_AllowUpdate_Yes,
			Updating_AllowUpdate_No,
			Updating_AllowDelete,
			Updating_AllowDelete_Yes,
			Updating_AllowDelete_No,
			Updating_AllowUpdate_RowTemplateOnly,
			Selection,
			Selection_Row,
			Selection_Row_None,
			Selection_Row_Single,
			Selection_Row_Extended,
			Selection_Column,
			Selection_Column_None,
			Selection_Column_Single,
			Selection_Column_Extended,
			Selection_Cell,
			Selection_Cell_None,
			Selection_Cell_Single,
			Selection_Cell_Extended,
			ColumnMoving,
			ColumnMoving_OnServer,
			ColumnMoving_None,
			ColumnSizing,
			ColumnSizing_Fixed,
			ColumnSizing_Free,
			RowSelectors,
			RowSelectors_Yes,
			RowSelectors_No,
			RowSizing,
			RowSizing_Fixed,
			RowSizing_Free,
			Sorting_AllowSorting,
			Sorting_AllowSorting_No,
			Sorting_AllowSorting_Yes,
			Sorting_AllowSorting_OnClient,
			XmlRendering,
			FixedHeaders,
			FixedHeaders_UseFixedHeaders,
			FixedHeaders_ColumnScrollType,
			FixedHeaders_ColumnScrollType_Pixel,
			FixedHeaders_ColumnScrollType_Column,
			FixedHeaders_ColumnScrollType_Delay,
			FixedHeaders_Indicator,
			FixedHeaders_Indicator_NotSet,
			FixedHeaders_Indicator_None,
			FixedHeaders_Indicator_Button,
			/// <summary>
			/// EnableAJAX is the parent of the AJAX_ options and XmlRendering the parent of the
			/// XmlRender_ options. These two groups do not follow the Parent_Child naming of the
			/// rest.
			/// </summary>
			EnableAJAX,
			AJAX_Enable,
			AJAX_Disable,
			XmlRender_Enable,
			XmlRender_Disable,
		}
		private Infragistics.Win.Misc.UltraLabelEx lblSelectedAppearance;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Panel pnlBottom;
		private Infragistics.Win.Misc.UltraLabelEx lblAppearanceDescription;
		private Infragistics.Win.Misc.UltraLabelEx lblFeatureDescriptionTitle;
		/// <summary>
		/// True while Initialize copies grid state into the tree, so that treeFeatures_AfterCheck
		/// does not write those checks back to the grid.
		/// </summary>
		private bool IgnoreChanges;
		/// <summary>
		/// Kept so that Dispose can unsubscribe from the static XPThemes.ThemeChanged event.
		/// </summary>
		private EventHandler themeChangedHandler;

		public FeaturePicker()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The tree must exist before Initialize, because every CheckNode lookup finds its node
			// by key.
			SetupTreeWithNodes();

			// Replaces the back color set in InitializeComponent and is set again on each theme
			// change, so it follows the current Office 2003 color.
			this.lblAppearanceDescription.Appearance.BackColor = Infragistics.Win.Office2003Colors.OutlookNavPaneCurrentGroupHeaderGradientLight;

			themeChangedHandler = new EventHandler(OnThemeChanged);
			Infragistics.Win.XPThemes.ThemeChanged += themeChangedHandler;
		}

		void OnThemeChanged(object sender, EventArgs e)
		{
			this.lblAppearanceDescription.Appearance.BackColor = Infragistics.Win.Office2003Colors.OutlookNavPaneCurrentGroupHeaderGradientLight;
		}

		/// <summary>
		/// Builds the feature tree in display order. OptionButton siblings form one exclusive
		/// choice under their parent; CheckBox nodes are independent on/off settings. Captions come
		/// from SR.
		/// </summary>
		private void SetupTreeWithNodes()
		{
			Infragistics.Win.UltraWinTree.UltraTreeNode rootNode = null;
			Infragistics.Win.UltraWinTree.UltraTreeNode node = null;


			// AJAX
			rootNode = this.treeFeatures.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.EnableAJAX), SR.GetString("AJAX"));
			node = rootNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.AJAX_Enable), SR.GetString("Enable"));
			node.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;
			node = rootNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.AJAX_Disable), SR.GetString("Disable"));
			node.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;

			// Column Moving
			rootNode = this.treeFeatures.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.ColumnMoving), SR.GetString("ColumnMoving"));
			node = rootNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.ColumnMoving_OnServer), SR.GetString("ColumnMoving_AllowOnServer"));
			node.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;
			node = rootNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.ColumnMoving_None), SR.GetString("DoNotAllow"));
			node.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;

			// Column Sizing
			rootNode = this.treeFeatures.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.ColumnSizing), SR.GetString("ColumnSizing"));
			node = rootNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.ColumnSizing_Fixed), SR.GetString("DoNotAllow"));
			node.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;
			node = rootNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.ColumnSizing_Free), SR.GetString("ColumnSizing_Free"));
			node.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;

			// Allow Sorting
			rootNode = this.treeFeatures.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.Sorting_AllowSorting), SR.GetString("AllowSorting"));
			node = rootNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.Sorting_AllowSorting_No), SR.GetString("AllowSorting_NoSorting"));
			node.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;
			node = rootNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.Sorting_AllowSorting_Yes), SR.GetString("AllowSorting_SortingonServer"));
			node.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;
			node = rootNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.Sorting_AllowSorting_OnClient), SR.GetString("AllowSorting_SortingonClient"));
			node.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;

			// Header Click Sort Action
			rootNode = this.treeFeatures.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.HeaderClickSortAction), SR.GetString("HeaderClickSortAction"));
			node = rootNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.HeaderClickSortAction_Multi), SR.GetString("MultiColumnSort"));
			node.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;
			node = rootNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.HeaderClickSortAction_Single), SR.GetString("SingleColumnSort"));
			node.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;

			// Outlook Group By
			rootNode = this.treeFeatures.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.OutlookGroupBy), SR.GetString("OutlookGroupBy"));

			// Group-by uses check boxes because view type and box visibility are two separate
			// booleans.
			node = rootNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.OutlookGroupBy_Active), SR.GetString("OutlookGroupBy_Active"));
			node.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;
			node = rootNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.OutlookGroupBy_ShowBox), SR.GetString("ShowGroupByBox"));
			node.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;

			// Row Selectors
			rootNode = this.treeFeatures.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.RowSelectors), SR.GetString("RowSelectors"));
			node = rootNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.RowSelectors_No), SR.GetString("RowSelectors_DoNotShow"));
			node.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;
			node = rootNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.RowSelectors_Yes), SR.GetString("RowSelectors_Show"));
			node.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;

			// Row Sizing 
			rootNode = this.treeFeatures.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.RowSizing), SR.GetString("RowSizing"));
			node = rootNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.RowSizing_Fixed), SR.GetString("DoNotAllow"));
			node.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;
			node = rootNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.RowSizing_Free), SR.GetString("RowSizing_Free"));
			node.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;

			// Selection
			Infragistics.Win.UltraWinTree.UltraTreeNode selectionRootNode = this.treeFeatures.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.Selection), SR.GetString("Selection"));
			rootNode = selectionRootNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.Selection_Cell), SR.GetString("CellSelection"));
			node = rootNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.Selection_Cell_None), SR.GetString("DoNotAllow"));
			node.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;
			node = rootNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.Selection_Cell_Single), SR.GetString("Selection_Single"));
			node.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;
			node = rootNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.Selection_Cell_Extended), SR.GetString("Selection_Extended"));
			node.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;

			rootNode = selectionRootNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.Selection_Column), SR.GetString("ColumnSelection"));
			node = rootNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.Selection_Column_None), SR.GetString("DoNotAllow"));
			node.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;
			node = rootNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.Selection_Column_Single), SR.GetString("Selection_Single"));
			node.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;
			node = rootNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.Selection_Column_Extended), SR.GetString("Selection_Extended"));
			node.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;

			rootNode = selectionRootNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.Selection_Row), SR.GetString("RowSelection"));
			node = rootNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.Selection_Row_None), SR.GetString("DoNotAllow"));
			node.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;
			node = rootNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.Selection_Row_Single), SR.GetString("Selection_Single"));
			node.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;
			node = rootNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.Selection_Row_Extended), SR.GetString("Selection_Extended"));
			node.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;

			

			// Updating
			Infragistics.Win.UltraWinTree.UltraTreeNode updatingNode = this.treeFeatures.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.Updating), SR.GetString("Updating"));
			rootNode = updatingNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.Updating_AllowAddNew), SR.GetString("AllowAddNew"));
			node = rootNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.Updating_AllowAddNew_No), SR.GetString("DoNotAllow"));
			node.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;
			node = rootNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.Updating_AllowAddNew_Yes), SR.GetString("Allow"));
			node.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;

			rootNode = updatingNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.Updating_AllowDelete), SR.GetString("AllowDelete"));
			node = rootNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.Updating_AllowDelete_No), SR.GetString("DoNotAllow"));
			node.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;
			node = rootNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.Updating_AllowDelete_Yes), SR.GetString("Allow"));
			node.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;

			rootNode = updatingNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.Updating_AllowUpdate), SR.GetString("AllowUpdate"));
			node = rootNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.Updating_AllowUpdate_No), SR.GetString("DoNotAllow"));
			node.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;
			node = rootNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.Updating_AllowUpdate_Yes), SR.GetString("Allow"));
			node.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;
			node = rootNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.Updating_AllowUpdate_RowTemplateOnly), SR.GetString("AllowUpdate_RowTemplatesOnly"));
			node.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;	

			// ShowAddNewBox has no children; it is itself a check box inside Updating.
			rootNode = updatingNode.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.Updating_ShowAddNewBox), SR.GetString("ShowAddNewBox"));
			rootNode.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;	

			Infragistics.Win.UltraWinTree.UltraTreeNode xmlRendering = this.treeFeatures.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.XmlRendering), SR.GetString("XmlRendering"));
			node = xmlRendering.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.XmlRender_Enable), SR.GetString("Enable"));
			node.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;
			node = xmlRendering.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.XmlRender_Disable), SR.GetString("Disable"));
			node.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;

			Infragistics.Win.UltraWinTree.UltraTreeNode fixedHeaders = this.treeFeatures.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.FixedHeaders), SR.GetString("FixedHeaders"));
			node = fixedHeaders.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.FixedHeaders_UseFixedHeaders), SR.GetString("UseFixedHeaders"));
			node.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;
			node = fixedHeaders.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.FixedHeaders_ColumnScrollType), SR.GetString("FixedHeaders_ColumnScrollType"));
			// In the fixed-headers section the variables swap roles: node holds the group and
			// rootNode each option.
			rootNode = node.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.FixedHeaders_ColumnScrollType_Column), SR.GetString("FixedHeaders_ColumnScrollType_Column"));
			rootNode.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;
			rootNode = node.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.FixedHeaders_ColumnScrollType_Pixel), SR.GetString("FixedHeaders_ColumnScrollType_Pixel"));
			rootNode.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;
			rootNode = node.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.FixedHeaders_ColumnScrollType_Delay), SR.GetString("FixedHeaders_ColumnScrollType_Delay"));
			rootNode.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;

			node = fixedHeaders.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.FixedHeaders_Indicator), SR.GetString("FixedHeaders_Indicator"));
			rootNode = node.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.FixedHeaders_Indicator_Button), SR.GetString("FixedHeaders_Indicator_Button"));
			rootNode.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;
			rootNode = node.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.FixedHeaders_Indicator_None), SR.GetString("FixedHeaders_Indicator_None"));
			rootNode.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;
			rootNode = node.Nodes.Add(Enum.GetName(typeof(FeatureType), FeatureType.FixedHeaders_Indicator_NotSet), SR.GetString("FixedHeaders_Indicator_NotSet"));
			rootNode.Override.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.OptionButton;

		}

		/// <summary>
		/// Copies the control's settings into the tree. For a control that is not an UltraWebGrid,
		/// only the preview is set.
		/// </summary>
		public void Initialize(System.Web.UI.WebControls.WebControl control)
		{
			this.control = control;
			this.webControlPreviewPane1.ControlToPreview = this.control;

			if (WebGrid == null)
				return;

			// Suppresses write-back while the CheckNode calls below fire treeFeatures_AfterCheck.
			IgnoreChanges = true;

			// Column Moving
			if (WebGrid.DisplayLayout.AllowColumnMovingDefault == AllowColumnMoving.NotSet)
				// Nothing - leave unchecked
				;
			else if (WebGrid.DisplayLayout.AllowColumnMovingDefault == AllowColumnMoving.None)
				CheckNode(FeatureType.ColumnMoving_None);
			else if (WebGrid.DisplayLayout.AllowColumnMovingDefault == AllowColumnMoving.OnServer)
				CheckNode(FeatureType.ColumnMoving_OnServer);

			// Column Sizing
			if (WebGrid.DisplayLayout.AllowColSizingDefault == AllowSizing.NotSet)
				// Nothing - leave unchecked
				;
			else if (WebGrid.DisplayLayout.AllowColSizingDefault == AllowSizing.Fixed)
				CheckNode(FeatureType.ColumnSizing_Fixed);
			else if (WebGrid.DisplayLayout.AllowColSizingDefault == AllowSizing.Free)
				CheckNode(FeatureType.ColumnSizing_Free);

			// Header Click Action
			if (WebGrid.DisplayLayout.HeaderClickActionDefault == HeaderClickAction.NotSet)
				// Nothing - leave unchecked
				;
			else if (WebGrid.DisplayLayout.HeaderClickActionDefault == HeaderClickAction.SortSingle)
				CheckNode(FeatureType.HeaderClickSortAction_Single);
			else if (WebGrid.DisplayLayout.HeaderClickActionDefault == HeaderClickAction.SortMulti)
				CheckNode(FeatureType.HeaderClickSortAction_Multi);


			// Outlook Group By
			CheckNode(FeatureType.OutlookGroupBy_Active, 
					WebGrid.DisplayLayout.ViewType == ViewType.OutlookGroupBy);

			// Checked from GroupByBox.Hidden whatever the view type. The next step disables the
			// node outside OutlookGroupBy view, as treeFeatures_AfterCheck does when group-by is
			// switched off.
			CheckNode(FeatureType.OutlookGroupBy_ShowBox, 
					!WebGrid.DisplayLayout.GroupByBox.Hidden);

			if (WebGrid.DisplayLayout.ViewType != ViewType.OutlookGroupBy)
				GetNodeFromFeatureType(FeatureType.OutlookGroupBy_ShowBox).Enabled = false;

			// Row Selectors
			if (WebGrid.DisplayLayout.RowSelectorsDefault == RowSelectors.Yes)
				CheckNode(FeatureType.RowSelectors_Yes);
			else if (WebGrid.DisplayLayout.RowSelectorsDefault == RowSelectors.No)
				CheckNode(FeatureType.RowSelectors_No);

			// Row Sizing
			if (WebGrid.DisplayLayout.RowSizingDefault == AllowSizing.NotSet)
				// Nothing - leave unchecked
				;
			else if (WebGrid.DisplayLayout.RowSizingDefault == AllowSizing.Fixed)
				CheckNode(FeatureType.RowSizing_Fixed);
			else if (WebGrid.DisplayLayout.RowSizingDefault == AllowSizing.Free)
				CheckNode(FeatureType.RowSizing_Free);


			// Selection
			if (WebGrid.DisplayLayout.SelectTypeCellDefault == SelectType.None)
				CheckNode(FeatureType.Selection_Cell_None);
			else if (WebGrid.DisplayLayout.SelectTypeCellDefault == SelectType.Extended)
				CheckNode(FeatureType.Selection_Cell_Extended);
			else if (WebGrid.DisplayLayout.SelectTypeCellDefault == SelectType.Single)
				CheckNode(FeatureType.Selection_Cell_Single);

			// A value other than these three leaves no option of the group checked.
			if (WebGrid.DisplayLayout.SelectTypeColDefault == SelectType.None)
				CheckNode(FeatureType.Selection_Column_None);
			else if (WebGrid.DisplayLayout.SelectTypeColDefault == SelectType.Extended)
				CheckNode(FeatureType.Selection_Column_Extended);
			else if (WebGrid.DisplayLayout.SelectTypeColDefault == SelectType.Single)
				CheckNode(FeatureType.Selection_Column_Single);

			if (WebGrid.DisplayLayout.SelectTypeRowDefault == SelectType.None)
				CheckNode(FeatureType.Selection_Row_None);
			else if (WebGrid.DisplayLayout.SelectTypeRowDefault == SelectType.Extended)
				CheckNode(FeatureType.Selection_Row_Extended);
			else if (WebGrid.DisplayLayout.SelectTypeRowDefault == SelectType.Single)
				CheckNode(FeatureType.Selection_Row_Single);

			// Updating
			if (WebGrid.DisplayLayout.AllowAddNewDefault == AllowAddNew.Yes)
				CheckNode(FeatureType.Updating_AllowAddNew_Yes);
			else if (WebGrid.DisplayLayout.AllowAddNewDefault == AllowAddNew.No)
				CheckNode(FeatureType.Updating_AllowAddNew_No);

			if (WebGrid.DisplayLayout.AllowDeleteDefault == AllowDelete.Yes)
				CheckNode(FeatureType.Updating_AllowDelete_Yes);
			else if (WebGrid.DisplayLayout.AllowDeleteDefault == AllowDelete.No)
				CheckNode(FeatureType.Updating_AllowDelete_No);

			if (WebGrid.DisplayLayout.AllowUpdateDefault == AllowUpdate.Yes)
				CheckNode(FeatureType.Updating_AllowUpdate_Yes);
			else if (WebGrid.DisplayLayout.AllowUpdateDefault == AllowUpdate.No)
				CheckNode(FeatureType.Updating_AllowUpdate_No);
			else if (WebGrid.DisplayLayout.AllowUpdateDefault == AllowUpdate.RowTemplateOnly)
				CheckNode(FeatureType.Updating_AllowUpdate_RowTemplateOnly);

			// AllowSorting.No also disables the header-click group, the same state that choosing
			// No in the tree produces.
			if (WebGrid.DisplayLayout.AllowSortingDefault == AllowSorting.No)
			{
				CheckNode(FeatureType.Sorting_AllowSorting_No);
				GetNodeFromFeatureType(FeatureType.HeaderClickSortAction).Enabled = false;
			}
			else if (WebGrid.DisplayLayout.AllowSortingDefault == AllowSorting.Yes)
				CheckNode(FeatureType.Sorting_AllowSorting_Yes);
			else if (WebGrid.DisplayLayout.AllowSortingDefault == AllowSorting.OnClient)
				CheckNode(FeatureType.Sorting_AllowSorting_OnClient);

			

			// Checked when the add-new box is not hidden.
			CheckNode(FeatureType.Updating_ShowAddNewBox, 
						!WebGrid.DisplayLayout.AddNewBox.Hidden);

			// AJAX shows as enabled only when Browser and LoadOnDemand are both Xml. For example,
			// Browser Xml with LoadOnDemand NotSet checks AJAX_Disable and XmlRender_Enable.
			if (WebGrid.Browser == BrowserLevel.Xml && WebGrid.DisplayLayout.LoadOnDemand == LoadOnDemand.Xml)
				CheckNode(FeatureType.AJAX_Enable);
			else
				CheckNode(FeatureType.AJAX_Disable);

			if (WebGrid.Browser == BrowserLevel.Xml)
				CheckNode(FeatureType.XmlRender_Enable);
			else
				CheckNode(FeatureType.XmlRender_Disable);

			// While LoadOnDemand is Xml, the XML-rendering choice is locked, because AJAX_Enable
			// fixes Browser at Xml.
			GetNodeFromFeatureType(FeatureType.XmlRendering).Enabled = (WebGrid.DisplayLayout.LoadOnDemand != LoadOnDemand.Xml);


			CheckNode(FeatureType.FixedHeaders_UseFixedHeaders, WebGrid.DisplayLayout.UseFixedHeaders);

			if (WebGrid.DisplayLayout.FixedHeaderIndicatorDefault == FixedHeaderIndicator.Button)
				CheckNode(FeatureType.FixedHeaders_Indicator_Button);
			else if (WebGrid.DisplayLayout.FixedHeaderIndicatorDefault == FixedHeaderIndicator.None)
				CheckNode(FeatureType.FixedHeaders_Indicator_None);
			else if (WebGrid.DisplayLayout.FixedHeaderIndicatorDefault == FixedHeaderIndicator.NotSet)
				CheckNode(FeatureType.FixedHeaders_Indicator_NotSet);

			// The indicator and scroll-type groups are usable only with fixed headers on, the same
			// rule as in treeFeatures_AfterCheck.
			GetNodeFromFeatureType(FeatureType.FixedHeaders_Indicator).Enabled = WebGrid.DisplayLayout.UseFixedHeaders;

			if (WebGrid.DisplayLayout.FixedColumnScrollType == FixedColumnScrollType.Column)
				CheckNode(FeatureType.FixedHeaders_ColumnScrollType_Column);
			else if (WebGrid.DisplayLayout.FixedColumnScrollType == FixedColumnScrollType.Pixel)
				CheckNode(FeatureType.FixedHeaders_ColumnScrollType_Pixel);
			else if (WebGrid.DisplayLayout.FixedColumnScrollType == FixedColumnScrollType.Delay)
				CheckNode(FeatureType.FixedHeaders_ColumnScrollType_Delay);

			GetNodeFromFeatureType(FeatureType.FixedHeaders_ColumnScrollType).Enabled = 
				WebGrid.DisplayLayout.UseFixedHeaders;

			// Reset before the preview refresh, so that checks made by the user from now on reach
			// the grid.
			IgnoreChanges = false;

			
			this.webControlPreviewPane1.RefreshPreview();

		}




		/// <summary>
		/// Text for the description pane. The AJAX parent and options share one string, the
		/// XmlRender options reuse the XML-rendering text, and an unlisted member gives an empty
		/// string.
		/// </summary>
		private string GetDescriptionForFeature(FeatureType feature)
		{
			switch (feature)
			{
				case FeatureType.ColumnMoving:
					return SR.GetString("Feature_ColumnMoving");
				case FeatureType.ColumnMoving_None:
					return SR.GetString("Feature_ColumnMoving_None");
				case FeatureType.ColumnMoving_OnServer:
					return SR.GetString("Feature_ColumnMoving_OnServer");
				case FeatureType.ColumnSizing:
					return SR.GetString("Feature_ColumnSizing");
				case FeatureType.ColumnSizing_Fixed:
					return SR.GetString("Feature_ColumnSizing_Fixed");
				case FeatureType.ColumnSizing_Free:
					return SR.GetString("Feature_ColumnSizing_Free");
				case FeatureType.HeaderClickSortAction:
					return SR.GetString("Feature_HeaderClickSortAction");
				case FeatureType.HeaderClickSortAction_Multi:
					return SR.GetString("Feature_HeaderClickSortAction_Multi");
				case FeatureType.HeaderClickSortAction_Single:
					return SR.GetString("Feature_HeaderClickSortAction_Single");
				case FeatureType.OutlookGroupBy:
					return SR.GetString("Feature_OutlookGroupBy");
				case FeatureType.OutlookGroupBy_Active:
					return SR.GetString("Feature_OutlookGroupBy_Active");
				case FeatureType.OutlookGroupBy_ShowBox:
					return SR.GetString("Feature_OutlookGroupBy_ShowBox");
				case FeatureType.RowSelectors:
					return SR.GetString("Feature_RowSelectors");
				case FeatureType.RowSelectors_No:
					return SR.GetString("Feature_RowSelectors_No");
				case FeatureType.RowSelectors_Yes:
					return SR.GetString("Feature_RowSelectors_Yes");
				case FeatureType.RowSizing:
					return SR.GetString("Feature_RowSizing");
				case FeatureType.RowSizing_Fixed:
					return SR.GetString("Feature_RowSizing_Fixed");
				case FeatureType.RowSizing_Free:
					return SR.GetString("Feature_RowSizing_Free");
				case FeatureType.Selection:
					return SR.GetString("Feature_Selection");
				case FeatureType.Selection_Cell:
					return SR.GetString("Feature_Selection_Cell");
				case FeatureType.Selection_Cell_Extended:
					return SR.GetString("Feature_Selection_Cell_Extended");
				case FeatureType.Selection_Cell_None:
					return SR.GetString("Feature_Selection_Cell_None");
				case FeatureType.Selection_Cell_Single:
					return SR.GetString("Feature_Selection_Cell_Single");
				case FeatureType.Selection_Column:
					return SR.GetString("Feature_Selection_Column");
				case FeatureType.Selection_Column_Extended:
					return SR.GetString("Feature_Selection_Column_Extended");
				case FeatureType.Selection_Column_Single:
					return SR.GetString("Feature_Selection_Column_Single");
				case FeatureType.Selection_Column_None:
					return SR.GetString("Feature_Selection_Column_None");
				case FeatureType.Selection_Row:
					return SR.GetString("Feature_Selection_Row");
				case FeatureType.Selection_Row_Extended:
					return SR.GetString("Feature_Selection_Row_Extended");
				case FeatureType.Selection_Row_None:
					return SR.GetString("Feature_Selection_Row_None");
				case FeatureType.Selection_Row_Single:
					return SR.GetString("Feature_Selection_Row_Single");
				case FeatureType.Updating:
					return SR.GetString("Feature_Updating");
				case FeatureType.Updating_AllowAddNew:
					return SR.GetString("Feature_Updating_AllowAddNew");
				case FeatureType.Updating_AllowAddNew_No:
					return SR.GetString("Feature_Updating_AllowAddNew_No");
				case FeatureType.Updating_AllowAddNew_Yes:
					return SR.GetString("Feature_Updating_AllowAddNew_Yes");
				case FeatureType.Updating_AllowDelete:
					return SR.GetString("Feature_Updating_AllowDelete");
				case FeatureType.Updating_AllowDelete_No:
					return SR.GetString("Feature_Updating_AllowDelete_No");
				case FeatureType.Updating_AllowDelete_Yes:
					return SR.GetString("Feature_Updating_AllowDelete_Yes");
				case FeatureType.Updating_AllowUpdate:
					return SR.GetString("Feature_Updating_AllowUpdate");
				case FeatureType.Updating_AllowUpdate_No:
					return SR.GetString("Feature_Updating_AllowUpdate_No");
				case FeatureType.Updating_AllowUpdate_Yes:
					return SR.GetString("Feature_Updating_AllowUpdate_Yes");
				case FeatureType.Updating_AllowUpdate_RowTemplateOnly:
					return SR.GetString("Feature_Updating_AllowUpdate_RowTemplateOnly");
				case FeatureType.Updating_ShowAddNewBox:
					return SR.GetString("Feature_Updating_ShowAddNewBox");
				case FeatureType.Sorting_AllowSorting:
					return SR.GetString("Feature_Sorting_AllowSorting");
				case FeatureType.Sorting_AllowSorting_No:
					return SR.GetString("Feature_Sorting_AllowSorting_No");
				case FeatureType.Sorting_AllowSorting_Yes:
					return SR.GetString("Feature_Sorting_AllowSorting_Yes");
				case FeatureType.Sorting_AllowSorting_OnClient:
					return SR.GetString("Feature_Sorting_AllowSorting_OnClient");
				case FeatureType.FixedHeaders:
					return SR.GetString("Feature_FixedHeaders");
				case FeatureType.FixedHeaders_UseFixedHeaders:
					return SR.GetString("Feature_FixedHeaders_UseFixedHeaders");
				case FeatureType.FixedHeaders_ColumnScrollType:
					return SR.GetString("Feature_FixedHeaders_ColumnScrollType");
				case FeatureType.FixedHeaders_ColumnScrollType_Column:
					return SR.GetString("Feature_FixedHeaders_ColumnScrollType_Column");
				case FeatureType.FixedHeaders_ColumnScrollType_Delay:
					return SR.GetString("Feature_FixedHeaders_ColumnScrollType_Delay");
				case FeatureType.FixedHeaders_ColumnScrollType_Pixel:
					return SR.GetString("Feature_FixedHeaders_ColumnScrollType_Pixel");
				case FeatureType.XmlRendering:
					return SR.GetString("Feature_XmlRendering");
				case FeatureType.EnableAJAX:
				case FeatureType.AJAX_Enable:
				case FeatureType.AJAX_Disable:
					return SR.GetString("FeatureType_XmlRendering_LoadOnDemand");
				case FeatureType.XmlRender_Enable:
				case FeatureType.XmlRender_Disable:
					return SR.GetString("Feature_XmlRendering");
				case FeatureType.FixedHeaders_Indicator:
					return SR.GetString("Feature_FixedHeaders_FixedHeaderIndicator");
				case FeatureType.FixedHeaders_Indicator_Button:
					return SR.GetString("Feature_FixedHeaders_FixedHeaderIndicator_PushPin");
				case FeatureType.FixedHeaders_Indicator_None:
					return SR.GetString("Feature_FixedHeaders_FixedHeaderIndicator_None");
				case FeatureType.FixedHeaders_Indicator_NotSet:
					return SR.GetString("Feature_FixedHeaders_FixedHeaderIndicator_NotSet");
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// A null node is skipped, so checking a feature that has no tree node does nothing.
		/// </summary>
		private void CheckNode(Infragistics.Win.UltraWinTree.UltraTreeNode node, bool check)
		{
			if (node != null)
				node.CheckedState = check == true ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked;
		}

		/// <summary>
		/// The shorter overloads check the node; the FeatureType overloads first find the node by
		/// key.
		/// </summary>
		private void CheckNode(Infragistics.Win.UltraWinTree.UltraTreeNode node)
		{
			CheckNode(node, true);
		}

		private void CheckNode(FeatureType feature)
		{
			CheckNode(GetNodeFromFeatureType(feature));
		}

		private void CheckNode(FeatureType feature, bool check)
		{
			CheckNode(GetNodeFromFeatureType(feature), check);
		}

		/// <summary>
		/// Finds nodes only because SetupTreeWithNodes used the same Enum.GetName key.
		/// </summary>
		private Infragistics.Win.UltraWinTree.UltraTreeNode GetNodeFromFeatureType(FeatureType feature)
		{
			return this.treeFeatures.GetNodeByKey(Enum.GetName(typeof(FeatureType), feature));
		}

		/// <summary>
		/// Null when no control has been given or the control is not an UltraWebGrid.
		/// </summary>
		private UltraWebGrid WebGrid
		{
			get
			{
				return this.control as UltraWebGrid;
			}
		}

		private void SetupTreeNodes()
		{
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                // Unsubscribes from the static ThemeChanged event, which would otherwise keep
                // calling into this control.
                if (themeChangedHandler != null)
                {
                    Infragistics.Win.XPThemes.ThemeChanged -= themeChangedHandler;
                }
                // Cleared so that a repeated Dispose skips the unsubscribe.
                themeChangedHandler = null;

                if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FeaturePicker));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTree.Override treeFeatureNodeLevelOverride = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance688 = new Infragistics.Win.Appearance();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.webControlPreviewPane1 = new Infragistics.WebUI.Design.WebControlPreviewPane();
            this.lblSelectedAppearance = new Infragistics.Win.Misc.UltraLabelEx();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.treeFeatures = new Infragistics.Win.UltraWinTree.UltraTree();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.pictureBox19 = new System.Windows.Forms.PictureBox();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.lblAppearanceDescription = new Infragistics.Win.Misc.UltraLabelEx();
            this.lblFeatureDescriptionTitle = new Infragistics.Win.Misc.UltraLabelEx();
            this.pnlRight.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeFeatures)).BeginInit();
            this.pnlHeader.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlRight
            // 
            this.pnlRight.AccessibleDescription = ((string)(resources.GetObject("pnlRight.AccessibleDescription")));
            this.pnlRight.AccessibleName = ((string)(resources.GetObject("pnlRight.AccessibleName")));
            this.pnlRight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlRight.Anchor")));
            this.pnlRight.AutoScroll = ((bool)(resources.GetObject("pnlRight.AutoScroll")));
            this.pnlRight.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlRight.AutoScrollMargin")));
            this.pnlRight.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlRight.AutoScrollMinSize")));
            this.pnlRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlRight.BackgroundImage")));
            this.pnlRight.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.webControlPreviewPane1,
            this.lblSelectedAppearance});
            this.pnlRight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlRight.Dock")));
            this.pnlRight.Enabled = ((bool)(resources.GetObject("pnlRight.Enabled")));
            this.pnlRight.Font = ((System.Drawing.Font)(resources.GetObject("pnlRight.Font")));
            this.pnlRight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlRight.ImeMode")));
            this.pnlRight.Location = ((System.Drawing.Point)(resources.GetObject("pnlRight.Location")));
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlRight.RightToLeft")));
            this.pnlRight.Size = ((System.Drawing.Size)(resources.GetObject("pnlRight.Size")));
            this.pnlRight.TabIndex = ((int)(resources.GetObject("pnlRight.TabIndex")));
            this.pnlRight.Text = resources.GetString("pnlRight.Text");
            this.pnlRight.Visible = ((bool)(resources.GetObject("pnlRight.Visible")));
            // 
            // webControlPreviewPane1
            // 
            this.webControlPreviewPane1.AccessibleDescription = ((string)(resources.GetObject("webControlPreviewPane1.AccessibleDescription")));
            this.webControlPreviewPane1.AccessibleName = ((string)(resources.GetObject("webControlPreviewPane1.AccessibleName")));
            this.webControlPreviewPane1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("webControlPreviewPane1.Anchor")));
            this.webControlPreviewPane1.AutoScroll = ((bool)(resources.GetObject("webControlPreviewPane1.AutoScroll")));
            this.webControlPreviewPane1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("webControlPreviewPane1.AutoScrollMargin")));
            this.webControlPreviewPane1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("webControlPreviewPane1.AutoScrollMinSize")));
            this.webControlPreviewPane1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("webControlPreviewPane1.BackgroundImage")));
            this.webControlPreviewPane1.ControlToPreview = null;
            this.webControlPreviewPane1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("webControlPreviewPane1.Dock")));
            this.webControlPreviewPane1.Enabled = ((bool)(resources.GetObject("webControlPreviewPane1.Enabled")));
            this.webControlPreviewPane1.Font = ((System.Drawing.Font)(resources.GetObject("webControlPreviewPane1.Font")));
            this.webControlPreviewPane1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("webControlPreviewPane1.ImeMode")));
            this.webControlPreviewPane1.Location = ((System.Drawing.Point)(resources.GetObject("webControlPreviewPane1.Location")));
            this.webControlPreviewPane1.Name = "webControlPreviewPane1";
            this.webControlPreviewPane1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("webControlPreviewPane1.RightToLeft")));
            this.webControlPreviewPane1.Size = ((System.Drawing.Size)(resources.GetObject("webControlPreviewPane1.Size")));
            this.webControlPreviewPane1.TabIndex = ((int)(resources.GetObject("webControlPreviewPane1.TabIndex")));
            this.webControlPreviewPane1.Visible = ((bool)(resources.GetObject("webControlPreviewPane1.Visible")));
            // 
            // lblSelectedAppearance
            // 
            this.lblSelectedAppearance.AccessibleDescription = ((string)(resources.GetObject("lblSelectedAppearance.AccessibleDescription")));
            this.lblSelectedAppearance.AccessibleName = ((string)(resources.GetObject("lblSelectedAppearance.AccessibleName")));
            this.lblSelectedAppearance.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSelectedAppearance.Anchor")));
            appearance2.ForeColor = System.Drawing.SystemColors.ControlText;
            appearance2.TextTrimming = Infragistics.Win.TextTrimming.Word;
            appearance2.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.lblSelectedAppearance.Appearance = appearance2;
            this.lblSelectedAppearance.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lblSelectedAppearance.BackgroundImage")));
            this.lblSelectedAppearance.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSelectedAppearance.Dock")));
            this.lblSelectedAppearance.Enabled = ((bool)(resources.GetObject("lblSelectedAppearance.Enabled")));
            this.lblSelectedAppearance.Font = ((System.Drawing.Font)(resources.GetObject("lblSelectedAppearance.Font")));
            this.lblSelectedAppearance.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSelectedAppearance.ImeMode")));
            this.lblSelectedAppearance.Location = ((System.Drawing.Point)(resources.GetObject("lblSelectedAppearance.Location")));
            this.lblSelectedAppearance.Name = "lblSelectedAppearance";
            this.lblSelectedAppearance.Padding = new System.Drawing.Size(2, 0);
            this.lblSelectedAppearance.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSelectedAppearance.RightToLeft")));
            this.lblSelectedAppearance.Size = ((System.Drawing.Size)(resources.GetObject("lblSelectedAppearance.Size")));
            this.lblSelectedAppearance.Style = Infragistics.Win.Misc.UltraLabelExStyle.Office2003OutlookNavPaneGroupHeader;
            this.lblSelectedAppearance.TabIndex = ((int)(resources.GetObject("lblSelectedAppearance.TabIndex")));
            this.lblSelectedAppearance.Text = resources.GetString("lblSelectedAppearance.Text");
            this.lblSelectedAppearance.Visible = ((bool)(resources.GetObject("lblSelectedAppearance.Visible")));
            this.lblSelectedAppearance.WrapText = false;
            // 
            // pnlLeft
            // 
            this.pnlLeft.AccessibleDescription = ((string)(resources.GetObject("pnlLeft.AccessibleDescription")));
            this.pnlLeft.AccessibleName = ((string)(resources.GetObject("pnlLeft.AccessibleName")));
            this.pnlLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlLeft.Anchor")));
            this.pnlLeft.AutoScroll = ((bool)(resources.GetObject("pnlLeft.AutoScroll")));
            this.pnlLeft.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlLeft.AutoScrollMargin")));
            this.pnlLeft.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlLeft.AutoScrollMinSize")));
            this.pnlLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlLeft.BackgroundImage")));
            this.pnlLeft.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.treeFeatures});
            this.pnlLeft.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlLeft.Dock")));
            this.pnlLeft.Enabled = ((bool)(resources.GetObject("pnlLeft.Enabled")));
            this.pnlLeft.Font = ((System.Drawing.Font)(resources.GetObject("pnlLeft.Font")));
            this.pnlLeft.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlLeft.ImeMode")));
            this.pnlLeft.Location = ((System.Drawing.Point)(resources.GetObject("pnlLeft.Location")));
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlLeft.RightToLeft")));
            this.pnlLeft.Size = ((System.Drawing.Size)(resources.GetObject("pnlLeft.Size")));
            this.pnlLeft.TabIndex = ((int)(resources.GetObject("pnlLeft.TabIndex")));
            this.pnlLeft.Text = resources.GetString("pnlLeft.Text");
            this.pnlLeft.Visible = ((bool)(resources.GetObject("pnlLeft.Visible")));
            // 
            // treeFeatures
            // 
            this.treeFeatures.AccessibleDescription = ((string)(resources.GetObject("treeFeatures.AccessibleDescription")));
            this.treeFeatures.AccessibleName = ((string)(resources.GetObject("treeFeatures.AccessibleName")));
            this.treeFeatures.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("treeFeatures.Anchor")));
            this.treeFeatures.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("treeFeatures.Dock")));
            this.treeFeatures.Enabled = ((bool)(resources.GetObject("treeFeatures.Enabled")));
            this.treeFeatures.Font = ((System.Drawing.Font)(resources.GetObject("treeFeatures.Font")));
            this.treeFeatures.ImageList = imageList1;
            this.treeFeatures.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("treeFeatures.ImeMode")));
            this.treeFeatures.Location = ((System.Drawing.Point)(resources.GetObject("treeFeatures.Location")));
            this.treeFeatures.Name = "treeFeatures";
            appearance1.FontData.BoldAsString = resources.GetString("resource.BoldAsString");
            appearance1.FontData.ItalicAsString = resources.GetString("resource.ItalicAsString");
            appearance1.FontData.Name = ((string)(resources.GetObject("resource.Name")));
            appearance1.FontData.SizeInPoints = ((float)(resources.GetObject("resource.SizeInPoints")));
            appearance1.FontData.StrikeoutAsString = resources.GetString("resource.StrikeoutAsString");
            appearance1.FontData.UnderlineAsString = resources.GetString("resource.UnderlineAsString");
            appearance1.Image = 0;
            treeFeatureNodeLevelOverride.NodeAppearance = appearance1;
            treeFeatureNodeLevelOverride.NodeSpacingBefore = 7;
            this.treeFeatures.NodeLevelOverrides.AddRange(new Infragistics.Win.UltraWinTree.Override[] {
            treeFeatureNodeLevelOverride});
            this.treeFeatures.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("treeFeatures.RightToLeft")));
            this.treeFeatures.ShowLines = false;
            this.treeFeatures.Size = ((System.Drawing.Size)(resources.GetObject("treeFeatures.Size")));
            this.treeFeatures.TabIndex = ((int)(resources.GetObject("treeFeatures.TabIndex")));
            this.treeFeatures.Visible = ((bool)(resources.GetObject("treeFeatures.Visible")));
            this.treeFeatures.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.treeFeatures_AfterSelect);
            this.treeFeatures.AfterCheck += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.treeFeatures_AfterCheck);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList1.ImageSize")));
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // pnlHeader
            // 
            this.pnlHeader.AccessibleDescription = ((string)(resources.GetObject("pnlHeader.AccessibleDescription")));
            this.pnlHeader.AccessibleName = ((string)(resources.GetObject("pnlHeader.AccessibleName")));
            this.pnlHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlHeader.Anchor")));
            this.pnlHeader.AutoScroll = ((bool)(resources.GetObject("pnlHeader.AutoScroll")));
            this.pnlHeader.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlHeader.AutoScrollMargin")));
            this.pnlHeader.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlHeader.AutoScrollMinSize")));
            this.pnlHeader.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlHeader.BackgroundImage")));
            this.pnlHeader.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.pictureBox19,
            this.ultraLabel5});
            this.pnlHeader.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlHeader.Dock")));
            this.pnlHeader.Enabled = ((bool)(resources.GetObject("pnlHeader.Enabled")));
            this.pnlHeader.Font = ((System.Drawing.Font)(resources.GetObject("pnlHeader.Font")));
            this.pnlHeader.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlHeader.ImeMode")));
            this.pnlHeader.Location = ((System.Drawing.Point)(resources.GetObject("pnlHeader.Location")));
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlHeader.RightToLeft")));
            this.pnlHeader.Size = ((System.Drawing.Size)(resources.GetObject("pnlHeader.Size")));
            this.pnlHeader.TabIndex = ((int)(resources.GetObject("pnlHeader.TabIndex")));
            this.pnlHeader.Text = resources.GetString("pnlHeader.Text");
            this.pnlHeader.Visible = ((bool)(resources.GetObject("pnlHeader.Visible")));
            // 
            // pictureBox19
            // 
            this.pictureBox19.AccessibleDescription = ((string)(resources.GetObject("pictureBox19.AccessibleDescription")));
            this.pictureBox19.AccessibleName = ((string)(resources.GetObject("pictureBox19.AccessibleName")));
            this.pictureBox19.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBox19.Anchor")));
            this.pictureBox19.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox19.BackgroundImage")));
            this.pictureBox19.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBox19.Dock")));
            this.pictureBox19.Enabled = ((bool)(resources.GetObject("pictureBox19.Enabled")));
            this.pictureBox19.Font = ((System.Drawing.Font)(resources.GetObject("pictureBox19.Font")));
            this.pictureBox19.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox19.Image")));
            this.pictureBox19.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBox19.ImeMode")));
            this.pictureBox19.Location = ((System.Drawing.Point)(resources.GetObject("pictureBox19.Location")));
            this.pictureBox19.Name = "pictureBox19";
            this.pictureBox19.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBox19.RightToLeft")));
            this.pictureBox19.Size = ((System.Drawing.Size)(resources.GetObject("pictureBox19.Size")));
            this.pictureBox19.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBox19.SizeMode")));
            this.pictureBox19.TabIndex = ((int)(resources.GetObject("pictureBox19.TabIndex")));
            this.pictureBox19.TabStop = false;
            this.pictureBox19.Text = resources.GetString("pictureBox19.Text");
            this.pictureBox19.Visible = ((bool)(resources.GetObject("pictureBox19.Visible")));
            // 
            // ultraLabel5
            // 
            this.ultraLabel5.AccessibleDescription = ((string)(resources.GetObject("ultraLabel5.AccessibleDescription")));
            this.ultraLabel5.AccessibleName = ((string)(resources.GetObject("ultraLabel5.AccessibleName")));
            this.ultraLabel5.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ultraLabel5.Anchor")));
            this.ultraLabel5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ultraLabel5.BackgroundImage")));
            this.ultraLabel5.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ultraLabel5.Dock")));
            this.ultraLabel5.Enabled = ((bool)(resources.GetObject("ultraLabel5.Enabled")));
            this.ultraLabel5.Font = ((System.Drawing.Font)(resources.GetObject("ultraLabel5.Font")));
            this.ultraLabel5.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ultraLabel5.ImeMode")));
            this.ultraLabel5.Location = ((System.Drawing.Point)(resources.GetObject("ultraLabel5.Location")));
            this.ultraLabel5.Name = "ultraLabel5";
            this.ultraLabel5.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ultraLabel5.RightToLeft")));
            this.ultraLabel5.Size = ((System.Drawing.Size)(resources.GetObject("ultraLabel5.Size")));
            this.ultraLabel5.TabIndex = ((int)(resources.GetObject("ultraLabel5.TabIndex")));
            this.ultraLabel5.Text = resources.GetString("ultraLabel5.Text");
            this.ultraLabel5.Visible = ((bool)(resources.GetObject("ultraLabel5.Visible")));
            // 
            // splitter1
            // 
            this.splitter1.AccessibleDescription = ((string)(resources.GetObject("splitter1.AccessibleDescription")));
            this.splitter1.AccessibleName = ((string)(resources.GetObject("splitter1.AccessibleName")));
            this.splitter1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("splitter1.Anchor")));
            this.splitter1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("splitter1.BackgroundImage")));
            this.splitter1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("splitter1.Dock")));
            this.splitter1.Enabled = ((bool)(resources.GetObject("splitter1.Enabled")));
            this.splitter1.Font = ((System.Drawing.Font)(resources.GetObject("splitter1.Font")));
            this.splitter1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("splitter1.ImeMode")));
            this.splitter1.Location = ((System.Drawing.Point)(resources.GetObject("splitter1.Location")));
            this.splitter1.MinExtra = ((int)(resources.GetObject("splitter1.MinExtra")));
            this.splitter1.MinSize = ((int)(resources.GetObject("splitter1.MinSize")));
            this.splitter1.Name = "splitter1";
            this.splitter1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("splitter1.RightToLeft")));
            this.splitter1.Size = ((System.Drawing.Size)(resources.GetObject("splitter1.Size")));
            this.splitter1.TabIndex = ((int)(resources.GetObject("splitter1.TabIndex")));
            this.splitter1.TabStop = false;
            this.splitter1.Visible = ((bool)(resources.GetObject("splitter1.Visible")));
            // 
            // pnlBottom
            // 
            this.pnlBottom.AccessibleDescription = ((string)(resources.GetObject("pnlBottom.AccessibleDescription")));
            this.pnlBottom.AccessibleName = ((string)(resources.GetObject("pnlBottom.AccessibleName")));
            this.pnlBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlBottom.Anchor")));
            this.pnlBottom.AutoScroll = ((bool)(resources.GetObject("pnlBottom.AutoScroll")));
            this.pnlBottom.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlBottom.AutoScrollMargin")));
            this.pnlBottom.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlBottom.AutoScrollMinSize")));
            this.pnlBottom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlBottom.BackgroundImage")));
            this.pnlBottom.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblAppearanceDescription,
            this.lblFeatureDescriptionTitle});
            this.pnlBottom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlBottom.Dock")));
            this.pnlBottom.Enabled = ((bool)(resources.GetObject("pnlBottom.Enabled")));
            this.pnlBottom.Font = ((System.Drawing.Font)(resources.GetObject("pnlBottom.Font")));
            this.pnlBottom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlBottom.ImeMode")));
            this.pnlBottom.Location = ((System.Drawing.Point)(resources.GetObject("pnlBottom.Location")));
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlBottom.RightToLeft")));
            this.pnlBottom.Size = ((System.Drawing.Size)(resources.GetObject("pnlBottom.Size")));
            this.pnlBottom.TabIndex = ((int)(resources.GetObject("pnlBottom.TabIndex")));
            this.pnlBottom.Text = resources.GetString("pnlBottom.Text");
            this.pnlBottom.Visible = ((bool)(resources.GetObject("pnlBottom.Visible")));
            // 
            // lblAppearanceDescription
            // 
            this.lblAppearanceDescription.AccessibleDescription = ((string)(resources.GetObject("lblAppearanceDescription.AccessibleDescription")));
            this.lblAppearanceDescription.AccessibleName = ((string)(resources.GetObject("lblAppearanceDescription.AccessibleName")));
            this.lblAppearanceDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblAppearanceDescription.Anchor")));
            appearance11.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            appearance11.TextTrimming = Infragistics.Win.TextTrimming.Word;
            appearance11.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.lblAppearanceDescription.Appearance = appearance11;
            this.lblAppearanceDescription.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lblAppearanceDescription.BackgroundImage")));
            this.lblAppearanceDescription.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblAppearanceDescription.Dock")));
            this.lblAppearanceDescription.Enabled = ((bool)(resources.GetObject("lblAppearanceDescription.Enabled")));
            this.lblAppearanceDescription.Font = ((System.Drawing.Font)(resources.GetObject("lblAppearanceDescription.Font")));
            this.lblAppearanceDescription.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblAppearanceDescription.ImeMode")));
            this.lblAppearanceDescription.Location = ((System.Drawing.Point)(resources.GetObject("lblAppearanceDescription.Location")));
            this.lblAppearanceDescription.Name = "lblAppearanceDescription";
            this.lblAppearanceDescription.Padding = new System.Drawing.Size(3, 0);
            this.lblAppearanceDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblAppearanceDescription.RightToLeft")));
            this.lblAppearanceDescription.Size = ((System.Drawing.Size)(resources.GetObject("lblAppearanceDescription.Size")));
            this.lblAppearanceDescription.TabIndex = ((int)(resources.GetObject("lblAppearanceDescription.TabIndex")));
            this.lblAppearanceDescription.Text = resources.GetString("lblAppearanceDescription.Text");
            this.lblAppearanceDescription.Visible = ((bool)(resources.GetObject("lblAppearanceDescription.Visible")));
            // 
            // lblFeatureDescriptionTitle
            // 
            this.lblFeatureDescriptionTitle.AccessibleDescription = ((string)(resources.GetObject("lblFeatureDescriptionTitle.AccessibleDescription")));
            this.lblFeatureDescriptionTitle.AccessibleName = ((string)(resources.GetObject("lblFeatureDescriptionTitle.AccessibleName")));
            this.lblFeatureDescriptionTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblFeatureDescriptionTitle.Anchor")));
            appearance688.ForeColor = System.Drawing.SystemColors.ControlText;
            appearance688.TextTrimming = Infragistics.Win.TextTrimming.Word;
            appearance688.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.lblFeatureDescriptionTitle.Appearance = appearance688;
            this.lblFeatureDescriptionTitle.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lblFeatureDescriptionTitle.BackgroundImage")));
            this.lblFeatureDescriptionTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblFeatureDescriptionTitle.Dock")));
            this.lblFeatureDescriptionTitle.Enabled = ((bool)(resources.GetObject("lblFeatureDescriptionTitle.Enabled")));
            this.lblFeatureDescriptionTitle.Font = ((System.Drawing.Font)(resources.GetObject("lblFeatureDescriptionTitle.Font")));
            this.lblFeatureDescriptionTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblFeatureDescriptionTitle.ImeMode")));
            this.lblFeatureDescriptionTitle.Location = ((System.Drawing.Point)(resources.GetObject("lblFeatureDescriptionTitle.Location")));
            this.lblFeatureDescriptionTitle.Name = "lblFeatureDescriptionTitle";
            this.lblFeatureDescriptionTitle.Padding = new System.Drawing.Size(2, 0);
            this.lblFeatureDescriptionTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblFeatureDescriptionTitle.RightToLeft")));
            this.lblFeatureDescriptionTitle.Size = ((System.Drawing.Size)(resources.GetObject("lblFeatureDescriptionTitle.Size")));
            this.lblFeatureDescriptionTitle.Style = Infragistics.Win.Misc.UltraLabelExStyle.Office2003OutlookNavPaneGroupHeader;
            this.lblFeatureDescriptionTitle.TabIndex = ((int)(resources.GetObject("lblFeatureDescriptionTitle.TabIndex")));
            this.lblFeatureDescriptionTitle.Text = resources.GetString("lblFeatureDescriptionTitle.Text");
            this.lblFeatureDescriptionTitle.Visible = ((bool)(resources.GetObject("lblFeatureDescriptionTitle.Visible")));
            this.lblFeatureDescriptionTitle.WrapText = false;
            // 
            // FeaturePicker
            // 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = System.Drawing.SystemColors.Window;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.pnlRight,
            this.splitter1,
            this.pnlLeft,
            this.pnlHeader,
            this.pnlBottom});
            this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "FeaturePicker";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.TabIndex = ((int)(resources.GetObject("$this.TabIndex")));
            this.Visible = ((bool)(resources.GetObject("$this.Visible")));
            this.pnlRight.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeFeatures)).EndInit();
            this.pnlHeader.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Uses the first newly selected node. An empty selection leaves the previous description
		/// in place.
		/// </summary>
		private void treeFeatures_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
		{
			Infragistics.Win.UltraWinTree.UltraTreeNode selectedNode = null;

			if (e.NewSelections.Count > 0)
			{
				selectedNode = e.NewSelections[0];

				// Every node key must be a FeatureType name, or Enum.Parse throws.
				Object feature = Enum.Parse(typeof(FeatureType), selectedNode.Key, false);

				if (feature == null)
					return;

				lblAppearanceDescription.Text = GetDescriptionForFeature((FeatureType)feature);

				lblFeatureDescriptionTitle.Text = selectedNode.Text;
			}
		}

		/// <summary>
		/// Writes the checked node's setting to the grid. It runs for unchecking as well as
		/// checking; option cases ignore the check state, while check-box cases use it.
		/// </summary>
		private void treeFeatures_AfterCheck(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
		{
			if (IgnoreChanges)
				return;

			bool check = e.TreeNode.CheckedState == System.Windows.Forms.CheckState.Checked ? true : false;

			// Without a grid or a node key, nothing is written and the page is not marked dirty.
			if (WebGrid == null || e.TreeNode.Key == null)
				return;

			Object feature = Enum.Parse(typeof(FeatureType), e.TreeNode.Key, false);

			if (feature == null)
				return;

			switch ((FeatureType)feature)
			{
				case FeatureType.ColumnMoving_None:
					WebGrid.DisplayLayout.AllowColumnMovingDefault = AllowColumnMoving.None;
					break;
				case FeatureType.ColumnMoving_OnServer:
					WebGrid.DisplayLayout.AllowColumnMovingDefault = AllowColumnMoving.OnServer;
					break;
				case FeatureType.ColumnSizing_Fixed:
					WebGrid.DisplayLayout.AllowColSizingDefault = AllowSizing.Fixed;
					break;
				case FeatureType.ColumnSizing_Free:
					WebGrid.DisplayLayout.AllowColSizingDefault = AllowSizing.Free;
					break;
				case FeatureType.HeaderClickSortAction_Multi:
					WebGrid.DisplayLayout.HeaderClickActionDefault = HeaderClickAction.SortMulti;
					break;
				case FeatureType.HeaderClickSortAction_Single:
					WebGrid.DisplayLayout.HeaderClickActionDefault = HeaderClickAction.SortSingle;
					break;
				case FeatureType.OutlookGroupBy_Active:
					// Switching group-by off sets the Flat view. The show-box node is enabled or
					// disabled to match.
					if (check)
						WebGrid.DisplayLayout.ViewType = ViewType.OutlookGroupBy;
					else
						WebGrid.DisplayLayout.ViewType = ViewType.Flat;

					GetNodeFromFeatureType(FeatureType.OutlookGroupBy_ShowBox).Enabled = check;

					break;
				case FeatureType.OutlookGroupBy_ShowBox:
					WebGrid.DisplayLayout.GroupByBox.Hidden = !check;
					break;
				case FeatureType.RowSelectors_No:
					WebGrid.DisplayLayout.RowSelectorsDefault = RowSelectors.No;
					break;
				case FeatureType.RowSelectors_Yes:
					WebGrid.DisplayLayout.RowSelectorsDefault = RowSelectors.Yes;
					break;
				case FeatureType.RowSizing_Fixed:
					WebGrid.DisplayLayout.RowSizingDefault = AllowSizing.Fixed;
					break;
				case FeatureType.RowSizing_Free:
					WebGrid.DisplayLayout.RowSizingDefault = AllowSizing.Free;
					break;
				case FeatureType.Selection_Cell_Extended:
					WebGrid.DisplayLayout.SelectTypeCellDefault = SelectType.Extended;
					break;
				case FeatureType.Selection_Cell_None:
					WebGrid.DisplayLayout.SelectTypeCellDefault = SelectType.None;
					break;
				case FeatureType.Selection_Cell_Single:
					WebGrid.DisplayLayout.SelectTypeCellDefault = SelectType.Single;
					break;
				case FeatureType.Selection_Column_Extended:
					WebGrid.DisplayLayout.SelectTypeColDefault = SelectType.Extended;
					break;
				case FeatureType.Selection_Column_Single:
					WebGrid.DisplayLayout.SelectTypeColDefault = SelectType.Single;
					break;
				case FeatureType.Selection_Column_None:
					WebGrid.DisplayLayout.SelectTypeColDefault = SelectType.None;
					break;
				case FeatureType.Selection_Row_Extended:
					WebGrid.DisplayLayout.SelectTypeRowDefault = SelectType.Extended;
					break;
				case FeatureType.Selection_Row_None:
					WebGrid.DisplayLayout.SelectTypeRowDefault = SelectType.None;
					break;
				case FeatureType.Selection_Row_Single:
					WebGrid.DisplayLayout.SelectTypeRowDefault = SelectType.Single;
					break;
				case FeatureType.Updating_AllowAddNew_No:
					WebGrid.DisplayLayout.AllowAddNewDefault = AllowAddNew.No;
					break;
				case FeatureType.Updating_AllowAddNew_Yes:
					WebGrid.DisplayLayout.AllowAddNewDefault = AllowAddNew.Yes;
					break;
				case FeatureType.Updating_AllowDelete_No:
					WebGrid.DisplayLayout.AllowDeleteDefault = AllowDelete.No;
					break;
				case FeatureType.Updating_AllowDelete_Yes:
					WebGrid.DisplayLayout.AllowDeleteDefault = AllowDelete.Yes;
					break;
				case FeatureType.Updating_AllowUpdate_No:
					WebGrid.DisplayLayout.AllowUpdateDefault = AllowUpdate.No;
					break;
				case FeatureType.Updating_AllowUpdate_Yes:
					WebGrid.DisplayLayout.AllowUpdateDefault = AllowUpdate.Yes;
					break;
				case FeatureType.Updating_AllowUpdate_RowTemplateOnly:
					WebGrid.DisplayLayout.AllowUpdateDefault = AllowUpdate.RowTemplateOnly;
					break;
				case FeatureType.Updating_ShowAddNewBox:
					WebGrid.DisplayLayout.AddNewBox.Hidden = !check;
					// Showing the add-new box also checks AllowAddNew Yes. That check comes back
					// through this handler and sets AllowAddNewDefault.
					if (check)
						CheckNode(FeatureType.Updating_AllowAddNew_Yes);
					break;
				case FeatureType.Sorting_AllowSorting_No:
					WebGrid.DisplayLayout.AllowSortingDefault = AllowSorting.No;

					// With sorting off, header-click sorting is unavailable, so the group is
					// disabled and both of its options are unchecked.
					GetNodeFromFeatureType(FeatureType.HeaderClickSortAction).Enabled = false;

					GetNodeFromFeatureType(FeatureType.HeaderClickSortAction_Multi).CheckedState = System.Windows.Forms.CheckState.Unchecked;
					GetNodeFromFeatureType(FeatureType.HeaderClickSortAction_Single).CheckedState = System.Windows.Forms.CheckState.Unchecked;
					// Must come after the two unchecks. They come back through this handler, whose
					// Multi and Single cases set a sort action whatever the check state, so Select
					// has to be written last.
					WebGrid.DisplayLayout.HeaderClickActionDefault = HeaderClickAction.Select;
					break;
				case FeatureType.Sorting_AllowSorting_Yes:
					WebGrid.DisplayLayout.AllowSortingDefault = AllowSorting.Yes;
					GetNodeFromFeatureType(FeatureType.HeaderClickSortAction).Enabled = true;
					break;
				case FeatureType.Sorting_AllowSorting_OnClient:
					WebGrid.DisplayLayout.AllowSortingDefault = AllowSorting.OnClient;
					GetNodeFromFeatureType(FeatureType.HeaderClickSortAction).Enabled = true;
					break;

				// AJAX needs both Browser and LoadOnDemand set to Xml. XmlRender_Enable is checked
				// and its group locked so that the choice cannot be undone separately.
				case FeatureType.AJAX_Enable:
					WebGrid.Browser = BrowserLevel.Xml;
					WebGrid.DisplayLayout.LoadOnDemand = LoadOnDemand.Xml;

					GetNodeFromFeatureType(FeatureType.XmlRender_Enable).CheckedState = System.Windows.Forms.CheckState.Checked;
					GetNodeFromFeatureType(FeatureType.XmlRendering).Enabled = false;

					break;
				// Resets both settings, then unlocks the XML-rendering group and checks its
				// Disable option, which comes back here and sets Browser to Auto again.
				case FeatureType.AJAX_Disable:
					WebGrid.Browser = BrowserLevel.Auto;
					WebGrid.DisplayLayout.LoadOnDemand = LoadOnDemand.NotSet;
					GetNodeFromFeatureType(FeatureType.XmlRendering).Enabled = true;
					GetNodeFromFeatureType(FeatureType.XmlRender_Disable).CheckedState = System.Windows.Forms.CheckState.Checked;
					break;
				case FeatureType.XmlRender_Enable:
					WebGrid.Browser = BrowserLevel.Xml;
					break;
				case FeatureType.XmlRender_Disable:
					WebGrid.Browser = BrowserLevel.Auto;
					break;
				// Only enables or disables the two sub-groups; the scroll type and indicator
				// already set stay in the grid.
				case FeatureType.FixedHeaders_UseFixedHeaders:
					WebGrid.DisplayLayout.UseFixedHeaders = check;
					GetNodeFromFeatureType(FeatureType.FixedHeaders_ColumnScrollType).Enabled = check;
					GetNodeFromFeatureType(FeatureType.FixedHeaders_Indicator).Enabled = check;
					break;

				case FeatureType.FixedHeaders_ColumnScrollType_Column:
					WebGrid.DisplayLayout.FixedColumnScrollType = FixedColumnScrollType.Column;
					break;
				case FeatureType.FixedHeaders_ColumnScrollType_Delay:
					WebGrid.DisplayLayout.FixedColumnScrollType = FixedColumnScrollType.Delay;
					break;
				case FeatureType.FixedHeaders_ColumnScrollType_Pixel:
					WebGrid.DisplayLayout.FixedColumnScrollType = FixedColumnScrollType.Pixel;
					break;
					
				case FeatureType.FixedHeaders_Indicator_Button:
					WebGrid.DisplayLayout.FixedHeaderIndicatorDefault = FixedHeaderIndicator.Button;
					break;
				case FeatureType.FixedHeaders_Indicator_None:
					WebGrid.DisplayLayout.FixedHeaderIndicatorDefault = FixedHeaderIndicator.None;
					break;
				case FeatureType.FixedHeaders_Indicator_NotSet:
					WebGrid.DisplayLayout.FixedHeaderIndicatorDefault = FixedHeaderIndicator.NotSet;
					break;


			}


			// Any change made outside Initialize, including one to a node with no case above,
			// marks a hosting WebGridDesignerDialog dirty.
			Infragistics.WebUI.UltraWebGrid.Design.WebGridDesignerDialog parentForm = this.ParentForm as Infragistics.WebUI.UltraWebGrid.Design.WebGridDesignerDialog;
			if (parentForm != null)
				parentForm.InternalIsDirty = true;

			this.webControlPreviewPane1.RefreshPreview();
		}

	}
}
