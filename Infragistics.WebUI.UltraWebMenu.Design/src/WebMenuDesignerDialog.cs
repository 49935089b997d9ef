using System;
using System.ComponentModel;

namespace Infragistics.WebUI.UltraWebMenu.Design
{
	/// <summary>
	/// The menu's designer dialog: its item structure, styles and item bindings besides the design
	/// base's pages.
	/// </summary>
	[ToolboxItem(false)]
	public class WebMenuDesignerDialog : NavigatorDesignerDialog
	{
		private readonly Infragistics.WebUI.UltraWebNavigator.UltraWebMenu menu;
		private readonly DataBindingsEditor bindingsEditor;

		/// <summary>The layout alone, its panes on a new menu that nothing designs (the designer always hands one in).</summary>
		public WebMenuDesignerDialog()
		{
			this.bindingsEditor = this.AddPanes(new Infragistics.WebUI.UltraWebNavigator.UltraWebMenu());
		}

		/// <summary>Edits the control for its designer.</summary>
		public WebMenuDesignerDialog(Infragistics.WebUI.UltraWebNavigator.UltraWebMenu menu, UltraMenuDesigner designer)
			: base(menu, designer, "UltraWebMenu")
		{
			this.menu = menu;
			this.bindingsEditor = this.AddPanes(menu);
		}

		/// <summary>The menu's panes, each on its page; returns the bindings pane.</summary>
		private DataBindingsEditor AddPanes(Infragistics.WebUI.UltraWebNavigator.UltraWebMenu menu)
		{
			DataBindingsEditor bindings = new DataBindingsEditor(menu.Site, menu);
			// The keys are the ones the designer's verbs open the dialog on.
			this.AddPage("Menu Item Structure", new WebMenuCollectionEditor(menu, menu.Items));
			this.AddPage("Menu Styles", new WebMenuStyleCollectionEditor(menu.Styles));
			this.AddPage("Item Bindings", bindings);
			return bindings;
		}

		/// <summary>The menu has no items yet.</summary>
		protected override bool IsInitialSetup
		{
			get { return this.menu == null || this.menu.Items.Count == 0; }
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
