namespace Infragistics.WebUI.UltraWebNavigator
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using Infragistics.WebUI.Shared;

	/// <summary>
	/// Drops down the CSS classes of the menu's or tree's <b>Styles</b> for a class property of
	/// the control, one of its items or nodes, or a level.
	/// </summary>
	public class ClassUIEditor : UITypeEditorListBase
	{
		/// <summary>The class names of the styles of the control the edited object belongs to.</summary>
		protected override object[] GetListItems(ITypeDescriptorContext context, IServiceProvider provider, object value, ref object currentEntry)
		{
			Styles styles = StylesOf(context == null ? null : context.Instance);
			if (styles == null)
				return null;
			ArrayList names = new ArrayList();
			foreach (Style style in styles)
				if (!string.IsNullOrEmpty(style.CssClass) && !names.Contains(style.CssClass))
					names.Add(style.CssClass);
			return names.ToArray();
		}

		/// <summary>The chosen class name.</summary>
		protected override object ValidateEditItem(ITypeDescriptorContext context, IServiceProvider provider, object value, object selectedEntry)
		{
			return selectedEntry as string;
		}

		internal static Styles StylesOf(object instance)
		{
			if (instance is UltraWebMenu)
				return ((UltraWebMenu)instance).Styles;
			if (instance is UltraWebTree)
				return ((UltraWebTree)instance).Styles;
			Item item = instance as Item;
			if (item != null && item.Menu != null)
				return item.Menu.Styles;
			Node node = instance as Node;
			if (node != null)
			{
				while (node.Parent != null)
					node = node.Parent;
				Nodes roots = node.parentList as Nodes;
				if (roots != null && roots.Tree != null)
					return roots.Tree.Styles;
			}
			return null;
		}
	}
}
