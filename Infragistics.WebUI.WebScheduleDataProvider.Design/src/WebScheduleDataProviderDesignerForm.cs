using System.Collections.Generic;

using Infragistics.WebUI.Design;
using Infragistics.WebUI.WebControls;

using Infragistics.Win.UltraWinTree;

namespace Infragistics.WebUI.WebScheduleDataProvider.Design
{
	/// <summary>
	/// inherits from SmartControlDesignerForm and extends/overrides the abstract functionality 
	/// so that we can adapt to our own requirements (primarly to add a FeaturePicker TreeView node)
	/// </summary>
    public class WebScheduleDataProviderDesignerForm : Infragistics.WebUI.Design.SmartControlDesignerForm
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public WebScheduleDataProviderDesignerForm()
            : base()
        {
        }

        /// <summary>
        /// call the base class constructor then add a new "FeaturePicker" page
        /// </summary>
        /// <param name="smartDataProvider">the webControl</param>
        /// <param name="smartControlDesigner">the Designer for the webControl</param>
        /// <param name="caption">string used as the Title</param>
        public WebScheduleDataProviderDesignerForm(SmartWebControl smartDataProvider,
            SmartControlDesigner smartControlDesigner, string caption)
            : base(smartDataProvider, smartControlDesigner, caption)
        {
            // add FeaturePicker page
            WebScheduleInfoFeaturePicker featurePicker = new WebScheduleInfoFeaturePicker(this, smartDataProvider);
            featurePicker.SmartWebControl = smartDataProvider;
            featurePicker.Dock = System.Windows.Forms.DockStyle.Fill;
            // The page name, the tab key used later to select it, and the tab index all come from
            // the same enum value, so SetTabPageFromTreeNode can find this page by
            // ExtendedNodeType.FeaturePicker.ToString().
            featurePicker.Name = ExtendedNodeType.FeaturePicker.ToString();
            featurePicker.TabIndex = (int)ExtendedNodeType.FeaturePicker;
            this.AddDesignerPage(ExtendedNodeType.FeaturePicker.ToString(), ExtendedNodeType.FeaturePicker.ToString(), featurePicker);
        }

		/// <summary>
		/// populate tree with our new "FeaturePicker" node
		/// </summary>
        protected override void PopulateTreeWithExtendedNodes()
        {
            // remove the Presets node 
            UltraTreeNode presetsNode = this.TreeView.Nodes["Basic Settings"].Nodes["Presets"];
            // The child is removed before its parent, and the lookups are by literal node keys, so
            // both nodes must exist in the base tree or the indexer access fails.
            presetsNode.Remove();
            // remmove the "Basic Settings" node
            UltraTreeNode basicSettingsNode = this.TreeView.Nodes["Basic Settings"];
            basicSettingsNode.Remove();
            // add the FeaturePicker node first, selected
            UltraTreeNode featurePickerNode = new UltraTreeNode(ExtendedNodeType.FeaturePicker.ToString(), ExtendedNodeType.FeaturePicker.ToString());
            featurePickerNode.Tag = new ExtendedNodeInfo(ExtendedNodeType.FeaturePicker, null);
            this.TreeView.Nodes.Insert(0, featurePickerNode);
            featurePickerNode.Selected = true;
            // expand all
            this.TreeView.ExpandAll();
        }

		/// <summary>
		/// Show the the specified tabPage based on the specified node.
		/// specifically we are matching up the tree node with out FeaturePicker page
		/// </summary>
		/// <param name="node">node in tree to select</param>
        protected override void SetTabPageFromTreeNode(UltraTreeNode node)
        {
            // Extended nodes only ever select the feature picker tab. Ordinary NodeInfo goes to
            // the base class, and a node whose Tag is not a NodeInfo selects nothing.
            NodeInfo nodeInfo = node.Tag as NodeInfo;
            if (nodeInfo != null)
            {
                ExtendedNodeInfo extendedNodeInfo = nodeInfo as ExtendedNodeInfo;
                if (extendedNodeInfo != null)
                {
                    ExtendedNodeType extendedType = extendedNodeInfo.ExtendedNodeType;
                    // Only FeaturePicker has a tab here; InitDataStructure and EditStyles fall
                    // through without changing the selection.
                    switch (extendedType)
                    {
                        case ExtendedNodeType.FeaturePicker:
                            {
                                tabMain.Tabs[ExtendedNodeType.FeaturePicker.ToString()].Selected = true;
                                return;
                            }
                    }
                }
                else
                {
                    base.SetTabPageFromTreeNode(node);
                }
            }
        }

        #region ExtendedNodeInfo
        /// <summary>
        /// Tags tree nodes that belong to this form rather than the base; the base type is set to
        /// Invalid, and nodeData is not passed on.
        /// </summary>
        private class ExtendedNodeInfo : DesignerBaseForm.NodeInfo
        {
            private ExtendedNodeType extendedNodeType = ExtendedNodeType.FeaturePicker;

            protected internal ExtendedNodeInfo(ExtendedNodeType nodeType, object nodeData)
                : base(DesignerBaseForm.NodeType.Invalid, null)
            {
                this.extendedNodeType = nodeType;
            }

            protected internal ExtendedNodeType ExtendedNodeType { get { return this.extendedNodeType; } }
        }

        private enum ExtendedNodeType
        {
            FeaturePicker = 0,
            InitDataStructure = 1,
            EditStyles = 2
        }
        #endregion ExtendedNodeInfo
    }
}
