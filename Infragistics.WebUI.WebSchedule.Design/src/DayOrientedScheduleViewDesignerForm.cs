using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.WebControls;
using System.Web;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabControl;

namespace Infragistics.WebUI.WebSchedule.Design
{
	/// <summary>
	/// Build dialog for the DayOrientedScheduleView control.
	/// </summary>
	public class DayOrientedScheduleViewDesignerForm : SmartControlDesignerForm
	{
		private DayOrientedScheduleView dayorientedscheduleview;
		private UltraTreeNode featurePickerNode;

		/// <summary>
		/// Initializes a new instance of the DayOrientedScheduleViewDesignerForm class.
		/// </summary>
		public DayOrientedScheduleViewDesignerForm() : base()
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the DayOrientedScheduleViewDesignerForm class.
		/// This is the form that pops up when you hit the "build..."
		/// link in the property grid after clicking on the DayOrientedScheduleView.
		/// </summary>
		/// <param name="smartWebControl">The DayOrientedScheduleView object on which to operate.</param>
		/// <param name="smartControlDesigner">Contains the DesignTime designer surrounding the DayOrientedScheduleView control.</param>
		/// <param name="caption">Specifies the caption shown by the dialog.</param>
		public DayOrientedScheduleViewDesignerForm(DayOrientedScheduleView smartWebControl, SmartControlDesigner smartControlDesigner, string caption) : base(smartWebControl, smartControlDesigner, caption)
		{
			this.dayorientedscheduleview = smartWebControl;

			//Hook up the FeaturePicker
			DayOrientedScheduleViewFeaturePicker featurePicker = new DayOrientedScheduleViewFeaturePicker(this, smartWebControl);

			// Both this setter and the constructor argument carry the control; the base page reads
			// it back through SmartWebControl.
			featurePicker.SmartWebControl = smartWebControl;
			featurePicker.Dock = DockStyle.Fill;
			// The page key "FeaturePicker" must match the tab key selected in
			// SetTabPageFromTreeNode and the tree node key.
			featurePicker.Name = "FeaturePicker";
			featurePicker.TabIndex = 0;
			AddDesignerPage("FeaturePicker", "FeaturePicker", featurePicker);
		}

		/// <summary>
		/// This populates the tree with the feature picker, which is a special node.
		/// </summary>
		protected override void PopulateTreeWithExtendedNodes()
		{
			UltraTreeNode basicSettingsNode;

			// Assumes the base tree already holds a node keyed "Basic Settings"; if it is missing,
			// the Nodes call on the next use throws.
			basicSettingsNode = TreeView.Nodes["Basic Settings"];
			
			//Add featurePicker
			featurePickerNode = new UltraTreeNode("FeaturePicker", SR.GetString("FeaturePicker"));
			// Image index 3 refers to the tree's image list; the selected appearance reuses it so
			// the icon does not change on selection.
			featurePickerNode.Override.NodeAppearance.Image = 3;
			featurePickerNode.Override.SelectedNodeAppearance.Image = featurePickerNode.Override.NodeAppearance.Image;
			featurePickerNode.Override.NodeSpacingBefore = 8;
			featurePickerNode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
			featurePickerNode.Tag = new ExtendedNodeInfo(ExtendedNodeType.FeaturePicker, null);
			// Inserting at index 0 puts the feature picker first under Basic Settings, so it is
			// the page shown when the dialog opens.
			basicSettingsNode.Nodes.Insert(0, featurePickerNode);

			featurePickerNode.Selected = true;

			TreeView.ExpandAll();
		}

		/// <summary>
		/// This is called when the user selects a node in the tree view via a
		/// single click, which causes us to select the right tab as well.
		/// </summary>
		/// <param name="node">The tree node selected by the user.</param>
		protected override void SetTabPageFromTreeNode(UltraTreeNode node)
		{
			// Nodes whose Tag is not a NodeInfo are ignored entirely, including by the base class.
			NodeInfo ni = node.Tag as NodeInfo;

			if( ni != null )
			{
				// Extended nodes return before the base call, since the base class only knows
				// standard property page nodes. Extended types other than FeaturePicker select no
				// tab.
				if( ni is ExtendedNodeInfo )
				{
					ExtendedNodeType extendedNodeType = ((ExtendedNodeInfo)ni).ExtendedNodeType;

					switch( extendedNodeType )
					{
						case ExtendedNodeType.FeaturePicker:
							this.tabMain.Tabs["FeaturePicker"].Selected = true;
							break;
					}
					return;
				}

				base.SetTabPageFromTreeNode (node);
			}
		}

		/// <summary>
		/// Used to distinguish the feature picker node and any other extended nodes
		/// added to the tree, from the standard property page nodes.
		/// </summary>
		private enum ExtendedNodeType
		{
			FeaturePicker,
			InitDataStructure,
			EditStyles
		}

		/// <summary>
		/// This is used to distinguish feature picker node and any other extended nodes
		/// from the standard nodes, that are put in the tree via PropertyPageInfo objects.
		/// </summary>
		private class ExtendedNodeInfo : NodeInfo
		{
			private ExtendedNodeType extendedNodeType;

			/// <summary>
			/// The base is told this is a PropertyInfo node with no data; nodeData is not stored,
			/// so the extended type is the only thing kept.
			/// </summary>
			protected internal ExtendedNodeInfo(ExtendedNodeType nodeType, object nodeData) : base (NodeType.PropertyInfo, null)
			{
				this.extendedNodeType = nodeType;
			}

			protected internal ExtendedNodeType	ExtendedNodeType { get { return extendedNodeType; } }
		}
	}
}
