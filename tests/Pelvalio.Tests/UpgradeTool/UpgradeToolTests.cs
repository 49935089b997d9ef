/*
 * Tests the upgrade tool three ways: driving the window's non-public handlers through reflection,
 * calling its Main with command-line switches, and running an XML batch file. Each test writes
 * throwaway project files and site pages under a fresh temporary root, which Dispose removes along
 * with the saved settings file. Pump runs an action and spins the message loop while a timer
 * dismisses the dialogs it raises, returning their captions so a test can assert which boxes
 * appeared. Console swaps standard output around Main to capture what the tool prints.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using UpgradeTool;
using Directory = System.IO.Directory;
using File = System.IO.File;
using Xunit;

namespace Pelvalio.Tests.Upgrade
{
	/// <summary>The upgrade tool's window (driven through its own handlers, under Xvfb), command line and XML batch.</summary>
	public class UpgradeToolTests : IDisposable
	{
		/// <summary>
		/// Appended to every assembly reference the fixtures write.
		/// </summary>
		private const string Token = "Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
		/// <summary>
		/// xUnit builds one instance per test, so each test gets its own GUID-named folder and
		/// never sees another test's files.
		/// </summary>
		private readonly string root = Path.Combine(Path.GetTempPath(), "upgradetool-" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// These folders beside the test binaries are passed to the tool as its win and web
		/// assembly folders.
		/// </summary>
		private readonly string win = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "upgrade", "win");
		private readonly string web = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "upgrade", "web");
		/// <summary>
		/// Settings are saved under the application's start-up path, outside root, so Dispose
		/// deletes this file separately.
		/// </summary>
		private readonly string settingsFile = Path.Combine(Application.StartupPath, "OverrideSettings.xml");

		public UpgradeToolTests()
		{
			Directory.CreateDirectory(root);
		}

		public void Dispose()
		{
			// Attributes are reset to Normal before deleting, since a read-only file would make
			// the recursive delete throw.
			foreach (string file in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
				File.SetAttributes(file, FileAttributes.Normal);
			Directory.Delete(root, true);
			File.Delete(settingsFile);
		}

		private string Project(string name)
		{
			Directory.CreateDirectory(Path.Combine(root, name));
			string path = Path.Combine(root, name, name + ".csproj");
			// Writes a minimal MSBuild project with one old Win reference. The tests check whether
			// this text gets rewritten.
			File.WriteAllText(path,
				"<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" +
				"<Project DefaultTargets=\"Build\" xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\">\r\n" +
				"  <PropertyGroup><ProductVersion>8.0.50727</ProductVersion></PropertyGroup>\r\n" +
				"  <ItemGroup><Reference Include=\"Infragistics2.Win.v5.1, Version=5.1.20051.37, " + Token + "\"><HintPath>old\\Infragistics2.Win.v5.1.dll</HintPath></Reference></ItemGroup>\r\n" +
				"</Project>\r\n");
			return path;
		}

		private string Site(string name)
		{
			string dir = Path.Combine(root, name);
			Directory.CreateDirectory(dir);
			// A site is a folder holding one page whose Register directive names the old grid
			// assembly.
			File.WriteAllText(Path.Combine(dir, "Default.aspx"),
				"<%@ Register TagPrefix=\"igtbl\" Namespace=\"Infragistics.WebUI.UltraWebGrid\" Assembly=\"Infragistics2.WebUI.UltraWebGrid.v5.1, Version=5.1.20051.37, " + Token + "\" %>\r\n");
			return dir;
		}

		private static object Call(object target, string method, params object[] args)
		{
			// A Type passed as the target means a static call, so null is passed as the instance.
			// Otherwise the object's own type is searched, public or not.
			Type type = target as Type ?? target.GetType();
			return type.GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
				.Invoke(target is Type ? null : target, args);
		}

		private static T Field<T>(object target, string name)
		{
			// Reads a non-public instance field, such as a form's control, by name.
			return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
		}

		/// <summary>Runs start, then pumps the window's messages until done() holds; a timer closes each message box (of any thread), accepts (else closes) any other modal dialog and notes their captions.</summary>
		private static List<string> Pump(Action start, Func<bool> done)
		{
			List<string> captions = new List<string>();
			List<Form> closed = new List<Form>();
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			// OpenForms is copied first so the loop walks a fixed list. The closed list keeps a
			// dialog still open on the next tick from being handled or captioned twice.
			timer.Tick += (s, e) =>
			{
				List<Form> forms = new List<Form>();
				foreach (Form f in Application.OpenForms)
					forms.Add(f);
				foreach (Form f in forms)
				{
					// Message boxes are found by type name. Close is posted with BeginInvoke so it
					// runs on the form's own thread.
					if (f.GetType().Name.Contains("MessageBox") && !closed.Contains(f))
					{
						closed.Add(f);
						captions.Add(f.Text);
						f.BeginInvoke(new MethodInvoker(f.Close));
					}
					else if (f.Modal && f.AcceptButton != null && !closed.Contains(f))
					{
						closed.Add(f);
						captions.Add(f.Text);
						// A modal form with an accept button gets that button clicked, then is
						// closed if the click left it visible.
						f.BeginInvoke(new MethodInvoker(() => { f.AcceptButton.PerformClick(); if (f.Visible) f.Close(); }));
					}
				}
			};
			timer.Start();
			try
			{
				start();
				// Waits at most 60 seconds, sleeping 20 ms between DoEvents calls. The assert
				// after the loop fails the test if done never held.
				DateTime end = DateTime.Now.AddSeconds(60);
				while (!done() && DateTime.Now < end)
				{
					Application.DoEvents();
					Thread.Sleep(20);
				}
			}
			finally
			{
				// The timer is disposed even when start throws, so it cannot fire into a later
				// test.
				timer.Dispose();
			}
			Assert.True(done());
			return captions;
		}

		private static string Console(params string[] args)
		{
			// Output is restored in finally so that a throwing Main does not leave later tests
			// writing into this buffer.
			TextWriter old = System.Console.Out;
			StringWriter output = new StringWriter();
			System.Console.SetOut(output);
			try
			{
				// args is wrapped in an object array so Main receives one string-array argument
				// instead of the strings spread out as separate parameters.
				Call(typeof(UpgradeForm), "Main", new object[] { args });
			}
			finally
			{
				System.Console.SetOut(old);
			}
			return output.ToString();
		}

		[Fact]
		public void WindowAddsRemovesAndUpgradesRowsWithSavedSettings()
		{
			// Suppression is switched off so the run records its upgraded entries, which are read
			// back from the same report object later.
			ReportGenerator.QAReport report = UpgradeToolBase.Utility.GetReportObject();
			report.ShouldSuppressReports = false;
			string app = Project("App");
			string other = Project("Other");
			string site = Site("Site");
			UpgradeForm form = new UpgradeForm();
			form.Show();
			try
			{
				// Settings: the Win and Web folders are saved, and the window reloads them.
				Settings settings = new Settings(form);
				Field<TextBox>(settings, "WinPath").Text = win;
				Field<TextBox>(settings, "WebPath").Text = web;
				settings.Show();
				// Save_Click shows one Settings Saved box and runs synchronously inside start, so
				// done can be true at once.
				Assert.Equal(new[] { "Settings Saved" }, Pump(() => Call(settings, "Save_Click", null, EventArgs.Empty), () => true));
				UpgradeToolBase.Override loaded = UpgradeToolBase.Override.Load(settingsFile);
				Assert.Equal(win, loaded.AssemblyPaths.WinAssemblyPath);
				Assert.Equal(web, loaded.AssemblyPaths.WebAssemblyPath);
				// IsOverriding turning true shows the window picked up the saved paths.
				Assert.True(form.IsOverriding);
				settings.Close();

				// Rows: a dropped folder adds its projects; the Add tool's and Website tool's path adds one row each.
				UltraGrid grid = Field<UltraGrid>(form, "ultraGrid1");
				// The drop adds App and the path call adds Other. Removing the active first row
				// takes App out, so Site becomes the second row.
				Call(form, "ultraGrid1_DragDrop", grid, new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { Path.GetDirectoryName(app) }), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
				Call(form, "addProjectFile", other);
				grid.Rows[0].Activate();
				Call(form, "removeItem");
				Call(form, "addProjectFile", site);
				Assert.Equal(2, grid.Rows.Count);
				Assert.Equal(other, grid.Rows[0].Cells["FilePath"].Value);

				// The upgrade runs until the form's upgrading flag drops and ends in one Success
				// box. Afterwards both rows are marked, and the grid, button and toolbars are
				// enabled again.
				Assert.Equal(new[] { "Success" }, Pump(() => Call(form, "upgrade_Click", null, EventArgs.Empty), () => !Field<bool>(form, "upgrading")));
				Assert.EndsWith("-- Upgraded Successfully!", (string)grid.Rows[0].Cells["DisplayName"].Value);
				Assert.EndsWith("-- Upgraded Successfully!", (string)grid.Rows[1].Cells["DisplayName"].Value);
				Assert.True(grid.Enabled && Field<Control>(form, "upgrade").Enabled && Field<Infragistics.Win.UltraWinToolbars.UltraToolbarsManager>(form, "ultraToolbarsManager1").Enabled);
				Assert.Contains("Infragistics2.Win.v6.3, Version=6.3.20063.53", File.ReadAllText(other));
				// App was removed before the upgrade, so its file keeps the old reference.
				Assert.Contains("v5.1", File.ReadAllText(app));
				Assert.Contains("Infragistics2.WebUI.UltraWebGrid.v6.3, Version=6.3.20063.53", File.ReadAllText(Path.Combine(site, "Default.aspx")));
				// The original project file is kept as a .bkp copy in a backup folder beside it.
				Assert.True(File.Exists(Path.Combine(root, "Other", "backup", "Other.csproj.bkp")));

				// The report holds one row per upgraded entry, with Other first.
				DataTable projects = report.GetReport();
				Assert.Equal(2, projects.Rows.Count);
				Assert.Equal("Other", projects.Rows[0]["Name"]);

				// After a row, the template row's Add WebSite button still opens the folder browser and adds the folder.
				string second = Site("Second");
				// The path is preset through the browser wrapper's non-public _dialog field, and
				// Pump accepts the dialog, so the folder becomes row 2.
				Field<FolderBrowserDialog>(Field<UpgradeToolBase.FolderBrowser>(form, "WebSiteBrowser"), "_dialog").SelectedPath = second;
				Assert.Equal(new[] { "Browse For Folder" }, Pump(() => Call(form, "ultraGrid1_ClickCellButton", grid, new CellEventArgs(grid.Rows.TemplateAddRow.Cells["AddWebSite"])), () => true));
				Assert.Equal(second, grid.Rows[2].Cells["FilePath"].Value);

				// A project referencing a DLL the Win folder lacks fails, and the closing box says so.
				string broken = Project("Broken");
				File.WriteAllText(broken, File.ReadAllText(broken).Replace("Infragistics2.Win.v5.1", "Infragistics2.Win.UltraWinChart.v5.1"));
				Call(form, "addProjectFile", broken);
				Assert.Equal(new[] { "Warning" }, Pump(() => Call(form, "upgrade_Click", null, EventArgs.Empty), () => !Field<bool>(form, "upgrading")));
				// Second upgrades again successfully, while only the Broken row is marked as
				// failed, and one Warning box takes the place of Success.
				Assert.EndsWith("-- Upgraded Successfully!", (string)grid.Rows[2].Cells["DisplayName"].Value);
				Assert.EndsWith("-- Is Not Upgraded Successfully", (string)grid.Rows[3].Cells["DisplayName"].Value);
			}
			finally
			{
				form.Close();
				form.Dispose();
			}
		}

		[Fact]
		public void CommandLineUpgradesAFolderAndPrintsTheOutcome()
		{
			string app = Project("App");
			string cwd = Environment.CurrentDirectory;
			// Main runs with root as the current directory, which is restored in finally so other
			// tests keep their own.
			Environment.CurrentDirectory = root;
			try
			{
				// /d names the folder to upgrade. A win folder that does not exist prints the
				// error line, and /w alone prints text containing /windir:.
				Assert.Contains("Project(s) upgraded.", Console("/w:" + win, "/n:" + web, "/b+", "/d:" + root));
				Assert.Contains("Error upgrading project(s).", Console("/w:" + Path.Combine(root, "none"), "/n:" + web, "/b-"));
				Assert.Contains("/windir:", Console("/w:" + win));
			}
			finally
			{
				Environment.CurrentDirectory = cwd;
			}
			// The first call found App under root and rewrote its reference.
			Assert.Contains("Infragistics2.Win.v6.3, Version=6.3.20063.53", File.ReadAllText(app));
		}

		[Fact]
		public void XmlBatchUpgradesItsProjectsAndIncludedDirectoriesOnly()
		{
			string app = Project("App");
			string site = Site("Site");
			string skipped = Site("Skipped");
			string batch = Path.Combine(root, "batch.xml");
			// The batch lists App as a project and two directories, of which only the one marked
			// include yes is upgraded.
			File.WriteAllText(batch, "<Solutions><Solution name=\"S\"><Project name=\"" + app + "\"/>" +
				"<Directory include=\"yes\" path=\"" + site + "\"/><Directory include=\"no\" path=\"" + skipped + "\"/></Solution></Solutions>");
			string cwd = Environment.CurrentDirectory;
			Environment.CurrentDirectory = root;
			string output;
			try
			{
				// The batch run's output is kept for the asserts below. The second run points at
				// an XML file that does not exist and prints a not-found line.
				output = Console("/x:" + batch, "/w:" + win, "/n:" + web, "/b-");
				Assert.Contains("XML File was not found", Console("/x:" + Path.Combine(root, "none.xml"), "/w:" + win, "/n:" + web, "/b-"));
			}
			finally
			{
				Environment.CurrentDirectory = cwd;
			}
			Assert.Contains("Project upgraded.", output);
			Assert.Contains("Directory upgraded.", output);
			Assert.Contains("Infragistics2.Win.v6.3, Version=6.3.20063.53", File.ReadAllText(app));
			Assert.Contains("UltraWebGrid.v6.3", File.ReadAllText(Path.Combine(site, "Default.aspx")));
			// Skipped was listed with include no, so its page keeps the old reference.
			Assert.Contains("UltraWebGrid.v5.1", File.ReadAllText(Path.Combine(skipped, "Default.aspx")));
		}
	}
}
