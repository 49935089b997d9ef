// Plays Visual Studio's designer for the suite's design-time dialogs and editors: given a name, it
// creates the dialog or editor the way the designer would, with the component being designed sited
// in a Host that offers the designer's services, and opens it. It never creates a ControlDesigner
// (Mono's web designers throw when constructed). Usage: DesignHost <name> [seconds]; with seconds,
// every open window is closed after that time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DesignHost
{
	public static class Program
	{
		/// <summary>What the host opens, by name: each entry opens its dialog or editor on a new host.</summary>
		public static readonly SortedDictionary<string, Action<Host>> Entries = new SortedDictionary<string, Action<Host>>(StringComparer.OrdinalIgnoreCase)
		{
			// Infragistics.WebUI.Shared: the About box of a component (no licensed component can be made: it shows unlicensed).
			["about"] = host => host.ShowDialog(new Infragistics.WebUI.Shared.AboutDialog(null)),
			// Infragistics.WebUI.Shared: the object tree and property grid of the designers' "All Objects" page, on a sited web control.
			["properties"] = host =>
			{
				System.Web.UI.WebControls.Panel panel = host.Add(new System.Web.UI.WebControls.Panel { ID = "Panel1" }, "Panel1");
				host.ShowDialog(Window("Properties", new Infragistics.Shared.UltraObjectPropertiesPage(panel)));
			},
			// The suite's controls (stubs/Infragistics.Win) together in one window.
			["controls"] = host => host.ShowDialog(new ControlsWindow(host)),
			// Infragistics.UltraChart.Design: the chart wizard's step tree, and the composite chart pane on a chart the host makes.
			["whereami"] = host => host.ShowDialog(Chart.Steps(host)),
			["compositechart"] = host => host.ShowDialog(Chart.Pane(host)),
			// Infragistics.WebUI.UltraWebCalcManager.Design: the formula editor that the Discount text box's CalcSettings.Formula names, and the function builder it opens.
			["formula"] = Calc.EditFormula,
			["function"] = Calc.BuildFunction,
		};

		[STAThread]
		public static int Main(string[] args)
		{
			Action<Host> entry;
			DesignBaseEntries.AddTo(Entries);
			ScheduleDesignEntries.AddTo(Entries);
			GridDesignEntries.AddTo(Entries);
			NavigatorEntries.AddTo(Entries);
			PartsEntries.AddTo(Entries);
			MiscListbarTabEntries.AddTo(Entries);
			if (args.Length == 0 || !Entries.TryGetValue(args[0], out entry))
			{
				Console.WriteLine("Usage: DesignHost <name> [seconds]");
				Console.WriteLine("Names: " + string.Join(", ", Entries.Keys));
				return 1;
			}
			Application.EnableVisualStyles();
			int seconds;
			if (args.Length > 1 && int.TryParse(args[1], out seconds))
				CloseAfter(seconds);
			entry(new Host());
			return 0;
		}

		/// <summary>A dialog holding a designer page, the way a designer shows a UserControl.</summary>
		public static Form Window(string text, Control page)
		{
			Form form = new Form { Text = text, ClientSize = new System.Drawing.Size(640, 480), StartPosition = FormStartPosition.CenterScreen };
			page.Dock = DockStyle.Fill;
			form.Controls.Add(page);
			return form;
		}

		private static void CloseAfter(int seconds)
		{
			Timer timer = new Timer { Interval = Math.Max(1, seconds) * 1000 };
			timer.Tick += (s, e) =>
			{
				// A modal dialog closes as Cancel, as its close box does.
				foreach (Form form in Application.OpenForms.Cast<Form>().Reverse().ToList())
					if (form.Modal)
						form.DialogResult = DialogResult.Cancel;
					else
						form.Close();
			};
			timer.Start();
		}
	}
}
