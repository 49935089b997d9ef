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

		public WebMenuDesignerDialog() : this(null, null)
		{
		}

		/// <summary>Edits the control for its designer.</summary>
		public WebMenuDesignerDialog(Infragistics.WebUI.UltraWebNavigator.UltraWebMenu menu, UltraMenuDesigner designer)
			: base(menu, designer, "UltraWebMenu")
		{
			this.menu = menu;
			this.bindingsEditor = new DataBindingsEditor(menu == null ? null : menu.Site, menu);
			// The keys are the ones the designer's verbs open the dialog on.
			this.AddPage("Menu Item Structure", new WebMenuCollectionEditor(menu, menu == null ? null : menu.Items));
			this.AddPage("Menu Styles", new WebMenuStyleCollectionEditor(menu == null ? null : menu.Styles));
			this.AddPage("Item Bindings", this.bindingsEditor);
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
