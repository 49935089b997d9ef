// Plays Visual Studio's part for the upgrade add-in: opens a solution on the stand-in
// (stubs/VisualStudio), connects the add-in, asks for its command's status and runs it; the
// Operator picks a version in the add-in's dialog, presses Upgrade and answers the message boxes.
using System;
using System.IO;
using System.Windows.Forms;
using EnvDTE;
using Extensibility;
using UpgradeUtility_PlugIn2;
using VisualStudio;

namespace AddInHost
{
	public static class Program
	{
		public const string CommandName = "UpgradeUtility_PlugIn2.Connect.UpgradeUtility_PlugIn2";

		/// <summary>AddInHost &lt;solution folder or .sln&gt; [version] [seconds before Upgrade is pressed]</summary>
		[STAThread]
		public static int Main(string[] args)
		{
			if (args.Length == 0)
			{
				Console.WriteLine("AddInHost <solution folder or .sln> [version, e.g. \"2006 Volume 3 (CLR2.0)\"] [seconds]");
				return 2;
			}
			string solution = args[0];
			if (Directory.Exists(solution))
				solution = Directory.GetFiles(solution, "*.sln")[0];

			Dte dte = new Dte(null);
			dte.Solution.Open(solution);
			Console.WriteLine("Solution {0}: {1} project(s)", dte.Solution.FullName, dte.Solution.Projects.Count);

			Operator op = new Operator(args.Length > 1 && args[1].Length > 0 ? args[1] : null, args.Length > 2 ? int.Parse(args[2]) : 2);
			op.Start();
			bool handled = Run(dte);
			Console.WriteLine("Handled: {0}", handled);
			return handled ? 0 : 1;
		}

		/// <summary>Connects the add-in as a first load does, then runs its command from the Tools menu.</summary>
		public static bool Run(Dte dte)
		{
			Connect connect = new Connect();
			Array custom = new object[0];
			connect.OnConnection(dte, ext_ConnectMode.ext_cm_UISetup, new HostAddIn(typeof(Connect).FullName), ref custom);
			connect.OnStartupComplete(ref custom);
			Microsoft.VisualStudio.CommandBars.CommandBar menuBar = ((Microsoft.VisualStudio.CommandBars.CommandBars)dte.CommandBars)["MenuBar"];
			Microsoft.VisualStudio.CommandBars.CommandBarPopup tools = (Microsoft.VisualStudio.CommandBars.CommandBarPopup)menuBar.Controls["Tools"];
			MenuButton button = (MenuButton)tools.Controls[1];
			Console.WriteLine("Tools menu: {0} -> {1}", button.Caption, button.Command.Name);

			vsCommandStatus status = vsCommandStatus.vsCommandStatusUnsupported;
			object text = null;
			connect.QueryStatus(button.Command.Name, vsCommandStatusTextWanted.vsCommandStatusTextWantedNone, ref status, ref text);
			Console.WriteLine("Status: {0}", status);
			if ((status & vsCommandStatus.vsCommandStatusEnabled) == 0)
				return false;

			object varIn = null, varOut = null;
			bool handled = false;
			connect.Exec(button.Command.Name, vsCommandExecOption.vsCommandExecOptionDoDefault, ref varIn, ref varOut, ref handled);
			connect.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
			return handled;
		}
	}
}
