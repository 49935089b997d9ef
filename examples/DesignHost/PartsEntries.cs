using System;
using System.Collections.Generic;

namespace DesignHost
{
	/// <summary>
	/// What the host opens of the small design assemblies on the design base: the combo's (Infragistics.WebUI.WebCombo.Design) and the HTML editor's (Infragistics.WebUI.WebHtmlEditor.Design).
	/// Their designers are ControlDesigners and licensed controls refuse to be made, so what
	/// needs either stays out.
	/// </summary>
	public static class PartsEntries
	{
		public static void AddTo(IDictionary<string, Action<Host>> entries)
		{
			// Infragistics.WebUI.WebCombo.Design: the columns editor with no combo (a WebCombo can't be made: licence) and the dialog's layout.
			entries["combo-columns"] = host => host.ShowDialog(Program.Window("Edit Data Structure", new Infragistics.WebUI.WebCombo.Design.WebComboCollectionEditor()));
			entries["combo-dialog"] = host => host.ShowDialog(new Infragistics.WebUI.WebCombo.Design.WebComboDesignerDialog());
			// Infragistics.WebUI.WebHtmlEditor.Design: the editor's Quick Design, the property builder, on a sited editor.
			entries["htmleditor"] = host =>
			{
				Infragistics.WebUI.WebHtmlEditor.WebHtmlEditor editor = host.Add(new Infragistics.WebUI.WebHtmlEditor.WebHtmlEditor { ID = "WebHtmlEditor1" }, "WebHtmlEditor1");
				host.Write("changed a value: " + new Infragistics.WebUI.WebHtmlEditor.Design.PropertyBuilder().EditComponent(editor));
			};
		}
	}
}
