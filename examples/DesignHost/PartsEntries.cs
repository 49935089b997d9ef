using System;
using System.Collections.Generic;

namespace DesignHost
{
	/// <summary>
	/// What the host opens of the small design assemblies on the design base: the combo's (021).
	/// Their designers are ControlDesigners and licensed controls refuse to be made, so what
	/// needs either stays out.
	/// </summary>
	public static class PartsEntries
	{
		public static void AddTo(IDictionary<string, Action<Host>> entries)
		{
			// 021: the columns editor with no combo (a WebCombo can't be made: licence) and the dialog's layout.
			entries["combo-columns"] = host => host.ShowDialog(Program.Window("Edit Data Structure", new Infragistics.WebUI.WebCombo.Design.WebComboCollectionEditor()));
			entries["combo-dialog"] = host => host.ShowDialog(new Infragistics.WebUI.WebCombo.Design.WebComboDesignerDialog());
		}
	}
}
