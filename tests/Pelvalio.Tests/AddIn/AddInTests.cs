/*
 * These tests copy the sample solution into a fresh temporary folder, add the upgrade DLLs under
 * its suite folder and point a Classes Root registry key at that folder; Dispose removes both
 * again. Each test may first change the copy by adding projects, rewriting Sample.sln, marking
 * files read-only or deleting DLL folders. It then runs the add-in's command through a new Dte,
 * with the operator answering. Finally it checks the operator's recorded messages and dialog and
 * the files on disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using AddInHost;
using Microsoft.Win32;
using VisualStudio;
using Xunit;

namespace Pelvalio.Tests.AddIn
{
	/// <summary>
	/// The add-in's command run as Visual Studio runs it (examples/AddInHost) on a copy of the host's
	/// sample solution: two projects and a web site, upgraded to the suite DLLs under upgrade/,
	/// installed where the registry says.
	/// </summary>
	public class AddInTests : IDisposable
	{
		/// <summary>
		/// The registry key created under HKEY_CLASSES_ROOT in the constructor and deleted with its
		/// whole tree in Dispose.
		/// </summary>
		private const string VersionKey = "Infragistics.NET.Advantage";
		/// <summary>
		/// A new GUID per test instance keeps each test's copy of the sample in its own folder.
		/// </summary>
		private readonly string root = Path.Combine(Path.GetTempPath(), "addin-" + Guid.NewGuid().ToString("N"));
		private readonly string suite;
		/// <summary>
		/// Started and stopped around each run; the tests read its Messages and Dialog and set
		/// Cancel before a run.
		/// </summary>
		private readonly Operator user = new Operator(null, 0);
		/// <summary>
		/// Replaced on every Run, so state checked after a run, such as checked-out items, belongs
		/// to that run's Dte only.
		/// </summary>
		private Dte dte;

		public AddInTests()
		{
			string bin = AppDomain.CurrentDomain.BaseDirectory;
			Copy(Path.Combine(bin, "addin-sample"), root);
			suite = Path.Combine(root, "suite");
			Copy(Path.Combine(bin, "upgrade", "win"), Path.Combine(suite, "windows forms", "bin"));
			Copy(Path.Combine(bin, "upgrade", "web"), Path.Combine(suite, "asp.net", "bin"));
			// Sets the key's default value to the suite folder with a trailing separator.
			using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(VersionKey + @"\Version6.3\InstallDir\CLR2.0"))
				key.SetValue(null, suite + Path.DirectorySeparatorChar);
		}

		public void Dispose()
		{
			// With false, a key that is already gone raises no exception.
			Registry.ClassesRoot.DeleteSubKeyTree(VersionKey, false);
			// Clears read-only flags, such as the one set in the read-only test, because
			// Directory.Delete stops on a read-only file.
			foreach (string file in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
				File.SetAttributes(file, FileAttributes.Normal);
			Directory.Delete(root, true);
		}

		/// <summary>
		/// Copies a folder tree recursively; File.Copy without overwrite throws if a target file
		/// already exists.
		/// </summary>
		private static void Copy(string from, string to)
		{
			Directory.CreateDirectory(to);
			foreach (string dir in Directory.GetDirectories(from))
				Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
			foreach (string file in Directory.GetFiles(from))
				File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
		}

		/// <summary>
		/// Sample paths are written with backslashes, so "WinApp\\WinApp.csproj" becomes
		/// root/WinApp/WinApp.csproj on any platform.
		/// </summary>
		private string At(string relative) => Path.Combine(root, relative.Replace('\\', Path.DirectorySeparatorChar));

		/// <summary>Adds a project to the sample solution.</summary>
		private void AddProject(string name, string references)
		{
			Directory.CreateDirectory(At(name));
			File.WriteAllText(At(name + "\\" + name + ".csproj"),
				"<Project xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\"><ItemGroup>" + references +
				"</ItemGroup><ItemGroup><Compile Include=\"Class1.cs\" /><EmbeddedResource Include=\"licenses.licx\" /></ItemGroup></Project>");
			File.AppendAllText(At("Sample.sln"), "Project(\"{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}\") = \"" + name + "\", \"" + name + "\\" + name + ".csproj\", \"{" + Guid.NewGuid() + "}\"\r\nEndProject\r\n");
		}

		/// <summary>Opens the solution, connects the add-in and runs its command; the operator answers.</summary>
		private void Run(params string[] boundFiles)
		{
			dte = new Dte(null);
			dte.Solution.Open(At("Sample.sln"));
			// The bound paths are made absolute under root before being passed to
			// BindToSourceControl.
			dte.BindToSourceControl(boundFiles.Select(At).ToArray());
			user.Start();
			// The operator must be running before the command, which shows dialogs and messages;
			// the command itself must report true even when the upgrade fails or is cancelled.
			Assert.True(Program.Run(dte));
			user.Stop();
		}

		private string Read(string relative) => File.ReadAllText(At(relative));

		[Fact]
		public void UpgradesTheSolutionsProjectsAndWebSiteAndReopensIt()
		{
			Run();

			Assert.Equal(new[] { "Upgrade Successful" }, user.Messages);
			Assert.Contains("Include=\"Infragistics2.Win.UltraWinGrid.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb, processorArchitecture=MSIL\"", Read("WinApp\\WinApp.csproj"));
			Assert.DoesNotContain("v5.1", Read("WinApp\\WinApp.csproj"));
			Assert.Contains("AssemblyName=\"Infragistics2.WebUI.Shared.v6.3\"", Read("Legacy\\Legacy.csproj"));
			Assert.Contains("Assembly=\"Infragistics2.WebUI.UltraWebGrid.v6.3, Version=6.3.20063.53", Read("Legacy\\Default.aspx"));
			Assert.Contains("Assembly=\"Infragistics2.WebUI.UltraWebGrid.v6.3, Version=6.3.20063.53", Read("Site\\Default.aspx"));
			Assert.Contains("Infragistics2.WebUI.Shared.v6.3, Version=6.3.20063.53", Read("Site\\web.config"));
			// The upgraded licx may begin with a byte order mark, so only that is trimmed before
			// comparing with empty.
			Assert.Equal(string.Empty, Read("WinApp\\Properties\\licenses.licx").Trim('\uFEFF'));
			Assert.True(File.Exists(At("WinApp\\backup\\WinApp.csproj.bkp")));
			Assert.True(File.Exists(At("ProjectUpgradeLog.txt")));
			Assert.EndsWith("Success\r\n", Read("UpgradeAddInLog.txt"));
			Assert.True(dte.Solution.IsOpen);
			Assert.Equal(At("Sample.sln"), dte.Solution.FullName);
			Assert.Equal(3, dte.Solution.Projects.Count);
		}

		[Fact]
		public void ScanKeepsSuiteProjectsAndListsTheFilesToCheckOut()
		{
			AddProject("Plain", "<Reference Include=\"System\" />");
			AddProject("Foreign", "<Reference Include=\"Infragistics2.Win.v5.1, Version=5.1.20051.37, Culture=neutral, PublicKeyToken=0123456789abcdef\" />");
			AddProject("Unsigned", "<Reference Include=\"Infragistics2.Shared.v5.1\" />");
			// Cancelling the dialog leaves every file unchanged and shows no message, as the last
			// two asserts check.
			user.Cancel = true;
			Run();

			List<string> projects = user.Dialog.ProjectList.Cast<object>().Select(p => p is VSLangProj80.VSProject2 v ? "win " + v.Project.Name : "web " + ((EnvDTE.Project)p).UniqueName).ToList();
			// Plain has no suite reference and Foreign's carries a different public key token, so
			// neither is listed; Unsigned, with no token, is listed after the sample's three
			// entries.
			Assert.Equal(new[] { "win WinApp", "web " + Path.Combine("Legacy", "Legacy.csproj"), "web " + At("Site\\"), "win Unsigned" }, projects);
			string[] files = { "WinApp\\WinApp.csproj", "WinApp\\Properties\\licenses.licx", "Legacy\\Legacy.csproj", "Legacy\\Default.aspx", "Legacy\\licenses.licx",
				"Site\\licenses.licx", "Site\\web.config", "Site\\Default.aspx", "Unsigned\\Unsigned.csproj", "Unsigned\\licenses.licx" };
			Assert.Equal(files.Select(At), user.Dialog.FilesToBeCheckedOut.Cast<string>());
			Assert.Empty(user.Messages);
			Assert.Contains("v5.1", Read("WinApp\\WinApp.csproj"));
		}

		[Fact]
		public void SolutionWithoutSuiteReferencesGetsNoDialog()
		{
			// Overwriting Sample.sln with only its header removes the sample's projects, so only
			// Plain is opened.
			File.WriteAllText(At("Sample.sln"), "Microsoft Visual Studio Solution File, Format Version 9.00\r\n");
			AddProject("Plain", "<Reference Include=\"System\" />");
			Run();

			Assert.Null(user.Dialog);
			Assert.Equal(new[] { "No Upgradable Projects" }, user.Messages);
		}

		[Fact]
		public void ChecksOutBoundFilesAndStopsAtReadOnlyFilesOutsideSourceControl()
		{
			// Both bound files are checked out and upgraded in the first run.
			Run("WinApp\\WinApp.csproj", "Site\\web.config");
			Assert.Equal(new[] { "Upgrade Successful" }, user.Messages);
			Assert.True(dte.SourceControl.IsItemCheckedOut(At("WinApp\\WinApp.csproj")));
			Assert.Contains("v6.3", Read("Site\\web.config"));

			// Restoring the backup makes WinApp need upgrading again; read-only and not bound in
			// this run's Dte, it cannot be written, so the run reports an error, keeps v5.1 and
			// leaves the solution open.
			File.WriteAllText(At("WinApp\\WinApp.csproj"), Read("WinApp\\backup\\WinApp.csproj.bkp"));
			File.SetAttributes(At("WinApp\\WinApp.csproj"), FileAttributes.ReadOnly);
			user.Messages.Clear();
			Run();
			Assert.Equal(new[] { "Upgrade Error" }, user.Messages);
			Assert.Contains("v5.1", Read("WinApp\\WinApp.csproj"));
			Assert.True(dte.Solution.IsOpen);
		}

		[Fact]
		public void MissingDllFolderStopsOnlyASolutionThatNeedsIt()
		{
			// Removes WinApp's Project line and the EndProject line after it, so no remaining
			// project needs the windows forms DLLs.
			File.WriteAllText(At("Sample.sln"), Regex.Replace(Read("Sample.sln"), "Project[^\n]*\"WinApp\"[^\n]*\n[^\n]*\n", string.Empty));
			Directory.Delete(Path.Combine(suite, "windows forms"), true);
			Run();
			Assert.Equal(new[] { "Upgrade Successful" }, user.Messages);
			Assert.Contains("v6.3", Read("Legacy\\Legacy.csproj"));

			Directory.Delete(Path.Combine(suite, "asp.net"), true);
			// Restoring the site page from its backup makes it need the now deleted asp.net DLLs,
			// so the run stops with its first message and the page keeps v5.1.
			File.WriteAllText(At("Site\\Default.aspx"), Read("Site\\backup\\Default.aspx.bkp"));
			user.Messages.Clear();
			Run();
			Assert.Equal("Assemblies Not Found", user.Messages[0]);
			Assert.Contains("v5.1", Read("Site\\Default.aspx"));
		}
	}
}
