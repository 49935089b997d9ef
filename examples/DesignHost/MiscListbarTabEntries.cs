using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using Infragistics.WebUI.UltraWebListbar;
using Infragistics.WebUI.UltraWebListbar.Design;
using Infragistics.WebUI.UltraWebTab;
using Infragistics.WebUI.UltraWebTab.Design;

namespace DesignHost
{
	/// <summary>
	/// What the host opens of the misc (Infragistics.WebUI.Misc.Design), listbar (Infragistics.WebUI.UltraWebListbar.Design) and tab (Infragistics.WebUI.UltraWebTab.Design) design assemblies. Their
	/// designer dialogs need a designer (DesignerBaseForm refuses a null one) and the listbar and the
	/// refresh panel are licensed: those are followed through the code, not opened here.
	/// </summary>
	public static class MiscListbarTabEntries
	{
		public static void AddTo(IDictionary<string, Action<Host>> entries)
		{
			// The listbar's groups and items page, on groups the host makes (no listbar can be made).
			entries["listbar-groups"] = host =>
			{
				Groups groups = new Groups();
				for (int g = 0; g < 2; g++)
				{
					Group group = new Group { Key = "Group" + g, Text = "Group " + g };
					groups.Add(group);
					for (int i = 0; i < 2; i++)
						group.Items.Add(new Item { Key = "Item" + g + i, Text = "Item " + i });
				}
				host.ShowDialog(Program.Window("Groups and items", new WebListbarCollectionEditor(groups)));
				host.Write("groups: " + Describe(groups));
			};
			// The listbar's Groups editor (a collection editor), on a component holding free groups.
			entries["listbar-groupseditor"] = host =>
			{
				GroupsHolder holder = host.Add(new GroupsHolder(), "Listbar1");
				holder.Groups.Add(new Group { Key = "Group0", Text = "Group 0" });
				host.EditValue(new GroupsEditor(typeof(Groups)), holder, "Groups");
				host.Write("groups: " + Describe(holder.Groups));
			};
			// The tab control's tabs page, on a tab control the host makes.
			entries["tab-collection"] = host =>
			{
				UltraWebTab tab = host.Add(new UltraWebTab { ID = "UltraWebTab1" }, "UltraWebTab1");
				tab.Tabs.Add(new Tab { Key = "Home", Text = "Home" });
				tab.Tabs.Add(new TabSeparator());
				tab.Tabs.Add(new Tab { Key = "Orders", Text = "Orders" });
				host.ShowDialog(Program.Window("Tabs", new WebTabCollectionEditor(tab)));
				List<string> keys = new List<string>();
				foreach (TabItem item in tab.Tabs)
					keys.Add(item.GetType().Name + " '" + item.Key + "'");
				host.Write("tabs: " + string.Join(", ", keys));
			};
			// The refresh panel's ID editors: they list a WebAsyncRefreshPanel's page, and no panel can
			// be made (licence), so on any other component they hand the value back unchanged.
			entries["triggerids"] = host => EditIDs(host, new Infragistics.WebUI.Misc.Design.TriggerControlIDsEditor(), "TriggerControlIDs");
			entries["refreshtargetids"] = host => EditIDs(host, new Infragistics.WebUI.Misc.Design.RefreshTargetIDsEditor(), "RefreshTargetIDs");
		}

		private static void EditIDs(Host host, UITypeEditor editor, string property)
		{
			IDsHolder holder = host.Add(new IDsHolder(), "Holder1");
			holder.Controls.Add(new System.Web.UI.WebControls.Button { ID = "Button1" });
			holder.Controls.Add(new System.Web.UI.WebControls.TextBox { ID = "TextBox1" });
			host.Write("value: '" + host.EditValue(editor, holder, property) + "'");
		}

		private static string Describe(Groups groups)
		{
			List<string> text = new List<string>();
			foreach (Group group in groups)
				text.Add("'" + group.Key + "' (" + group.Items.Count + " items)");
			return string.Join(", ", text);
		}

		/// <summary>A component with a Groups property, as the Groups editor is given one.</summary>
		public class GroupsHolder : Component
		{
			public Groups Groups { get; } = new Groups();
		}

		/// <summary>A panel with the refresh panel's two ID properties.</summary>
		public class IDsHolder : System.Web.UI.WebControls.Panel
		{
			public string TriggerControlIDs { get; set; } = "Button1";
			public string RefreshTargetIDs { get; set; } = "TextBox1";
		}
	}
}
