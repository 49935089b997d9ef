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

		/// <summary>The layout alone, its panes on a new tree that nothing designs (the designer always hands one in).</summary>
		public WebTreeDesignerDialog()
		{
			this.bindingsEditor = this.AddPanes(new Infragistics.WebUI.UltraWebNavigator.UltraWebTree());
		}

		/// <summary>Edits the control for its designer.</summary>
		public WebTreeDesignerDialog(Infragistics.WebUI.UltraWebNavigator.UltraWebTree tree, UltraTreeDesigner designer)
			: base(tree, designer, "UltraWebTree")
		{
			this.tree = tree;
			this.bindingsEditor = this.AddPanes(tree);
		}

		/// <summary>The tree's panes, each on its page; returns the bindings pane.</summary>
		private DataBindingsEditor AddPanes(Infragistics.WebUI.UltraWebNavigator.UltraWebTree tree)
		{
			DataBindingsEditor bindings = new DataBindingsEditor(tree.Site, tree);
			// The keys are the ones the designer's verbs open the dialog on.
			this.AddPage("Node Structure", new WebTreeCollectionEditor(tree, tree.Nodes));
			this.AddPage("Tree Styles", new WebTreeStyleCollectionEditor(tree.Styles));
			this.AddPage("Node Bindings", bindings);
			return bindings;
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
