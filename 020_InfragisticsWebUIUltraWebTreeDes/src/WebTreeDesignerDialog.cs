using System;
using System.ComponentModel;

namespace Infragistics.WebUI.UltraWebTree.Design
{
	/// <summary>
	/// The tree's designer dialog: its node structure, styles and node bindings besides the design
	/// base's pages.
	/// </summary>
	[ToolboxItem(false)]
	public class WebTreeDesignerDialog : Infragistics.WebUI.UltraWebMenu.Design.NavigatorDesignerDialog
	{
		private readonly Infragistics.WebUI.UltraWebNavigator.UltraWebTree tree;
		private readonly DataBindingsEditor bindingsEditor;

		public WebTreeDesignerDialog() : this(null, null)
		{
		}

		/// <summary>Edits the control for its designer.</summary>
		public WebTreeDesignerDialog(Infragistics.WebUI.UltraWebNavigator.UltraWebTree tree, UltraTreeDesigner designer)
			: base(tree, designer, "UltraWebTree")
		{
			this.tree = tree;
			this.bindingsEditor = new DataBindingsEditor(tree == null ? null : tree.Site, tree);
			// The keys are the ones the designer's verbs open the dialog on.
			this.AddPage("Node Structure", new WebTreeCollectionEditor(tree, tree == null ? null : tree.Nodes));
			this.AddPage("Tree Styles", new WebTreeStyleCollectionEditor(tree == null ? null : tree.Styles));
			this.AddPage("Node Bindings", this.bindingsEditor);
		}

		/// <summary>The tree has no nodes yet.</summary>
		protected override bool IsInitialSetup
		{
			get { return this.tree == null || this.tree.Nodes.Count == 0; }
		}

		protected override void ActivateBindings(EventArgs e)
		{
			this.bindingsEditor.OnActivated(e);
		}

		protected override void ApplyBindings()
		{
			this.bindingsEditor.ApplyBindings();
		}
	}
}
