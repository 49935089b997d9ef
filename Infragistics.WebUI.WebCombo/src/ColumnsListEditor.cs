/*
 * Offers the non-empty keys of the edited WebCombo's columns as the editor's choices, in column
 * order, and hands back the chosen entry as a string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.UltraWebGrid;

namespace Infragistics.WebUI.WebCombo
{
	/// <summary>
	/// Drops down the keys of the combo's columns for its DataTextField and DataValueField.
	/// </summary>
	public class ColumnsListEditor : UITypeEditorListBase
	{
		protected override object[] GetListItems(ITypeDescriptorContext context, IServiceProvider provider, object value, ref object currentEntry)
		{
			// Without a context, or when the instance being edited is not a WebCombo, there is no
			// combo and null is returned in place of a list.
			WebCombo combo = context == null ? null : context.Instance as WebCombo;
			if (combo == null)
				return null;

			List<object> keys = new List<object>();
			foreach (UltraGridColumn column in combo.Columns)
			{
				// Columns whose key is empty are left out of the list.
				if (column.Key.Length > 0)
					keys.Add(column.Key);
			}
			// Reports the property's present value as the current entry.
			currentEntry = value;
			return keys.ToArray();
		}

		protected override object ValidateEditItem(ITypeDescriptorContext context, IServiceProvider provider, object value, object selectedEntry)
		{
			// A selection that is not a string gives null.
			return selectedEntry as string;
		}
	}
}
