using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// A property editor that drops down a list of the items a derived editor supplies.
	/// </summary>
	public abstract class UITypeEditorListBase : UITypeEditor
	{
		/// <summary>The editor drops down.</summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		/// <summary>
		/// The items to list; <paramref name="currentEntry"/> may be set to the item shown selected.
		/// </summary>
		protected abstract object[] GetListItems(ITypeDescriptorContext context, IServiceProvider provider, object value, ref object currentEntry);

		/// <summary>The value the chosen item stands for.</summary>
		protected abstract object ValidateEditItem(ITypeDescriptorContext context, IServiceProvider provider, object value, object selectedEntry);

		/// <summary>Drops down the list and returns the value of the chosen item.</summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService service = provider == null ? null : provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
			if (service == null)
				return value;

			object current = value;
			object[] items = GetListItems(context, provider, value, ref current);
			if (items == null)
				return value;

			ListBox list = new ListBox();
			list.BorderStyle = BorderStyle.None;
			list.Items.AddRange(items);
			if (current != null)
				list.SelectedItem = current;
			list.Height = Math.Min(Math.Max(items.Length, 1), 10) * list.ItemHeight + 4;
			list.Click += delegate { service.CloseDropDown(); };
			service.DropDownControl(list);

			if (list.SelectedItem == null)
				return value;
			return ValidateEditItem(context, provider, value, list.SelectedItem);
		}
	}
}
