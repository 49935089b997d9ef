/*
 * Tests the toolbox installer's argument parsing, its entry point, its registry check and its
 * install-folder lookup. Each test gets a new instance, so the constructor and Dispose bracket it:
 * RegFix.reg next to the running program is deleted before and after, and each registry key Seed
 * had to create is removed. Private state and methods are reached by reflection: the parsed
 * parameters, the target list and GetInstallDirectory. RunMain runs the program's entry point with
 * console output captured.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using TBUtility;
using Xunit;

namespace Pelvalio.Tests.Toolbox
{
	/// <summary>The toolbox installer's switches, its registry check and its install-folder lookup, on keys seeded here.</summary>
	public class ToolboxUtilityTests : IDisposable
	{
		private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
		/// <summary>
		/// The topmost keys Seed created, as root and path pairs, deleted on Dispose.
		/// </summary>
		private readonly List<KeyValuePair<RegistryKey, string>> created = new List<KeyValuePair<RegistryKey, string>>();
		/// <summary>
		/// The file CheckRegBadKeys writes when a package key does not match its install folder.
		/// </summary>
		private readonly string regFix = Path.Combine(Application.StartupPath, "RegFix.reg");

		public ToolboxUtilityTests()
		{
			File.Delete(regFix);
		}

		public void Dispose()
		{
			foreach (KeyValuePair<RegistryKey, string> key in created)
				key.Key.DeleteSubKeyTree(key.Value, false);
			File.Delete(regFix);
		}

		/// <summary>Sets a value under root\path; the first key that did not exist yet is deleted afterwards.</summary>
		private void Seed(RegistryKey root, string path, string name, string value)
		{
			string[] parts = path.Split('\\');
			// Finds the shortest prefix that does not exist yet, since everything below it is new
			// too. For example, after the 8.0 key was created, seeding 8.0\Packages\{…} first
			// misses at 8.0\Packages. That is not recorded because 8.0 already covers it. When
			// every prefix exists, nothing is recorded.
			for (int i = 1; i <= parts.Length; i++)
			{
				string part = string.Join("\\", parts, 0, i);
				if (root.OpenSubKey(part) == null)
				{
					if (!created.Exists(k => k.Key == root && part.StartsWith(k.Value + "\\")))
						created.Add(new KeyValuePair<RegistryKey, string>(root, part));
					break;
				}
			}
			// CreateSubKey makes every missing level in one call.
			using (RegistryKey key = root.CreateSubKey(path))
				key.SetValue(name, value);
		}

		private static StringDictionary Parameters(ToolboxUtilityManager manager)
		{
			return (StringDictionary)typeof(ToolboxUtilityManager).GetField("parameters", Private).GetValue(manager);
		}

		private static string RunMain(params string[] args)
		{
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			try
			{
				// The entry point is called with the arguments array as its single parameter.
				typeof(ToolboxUtilityManager).Assembly.EntryPoint.Invoke(null, new object[] { args });
			}
			finally
			{
				// Restored in finally so a throwing entry point does not leave the console
				// redirected.
				Console.SetOut(console);
			}
			return output.ToString();
		}

		[Fact]
		public void BadArgumentsShowTheMenuAndSilentInstallStopsAtVisualStudio()
		{
			// No arguments, an unknown switch and a bare non-version argument all print the usage
			// text.
			Assert.StartsWith("Adds all Assemblies", RunMain());
			Assert.StartsWith("Adds all Assemblies", RunMain("/x", "6.3"));
			Assert.StartsWith("Adds all Assemblies", RunMain("abc"));

			// Mono cannot ask Windows for Visual Studio: the run ends in the program's own error path, which /q keeps silent.
			Assert.Equal("Located the Registry Entry, searching for the specified version." + Environment.NewLine, RunMain("/q", "/v", "6.3"));
		}

		[Fact]
		public void SwitchesComeBeforeTheVersion()
		{
			// Switches are case-insensitive and stored in lower case. /t keeps the text after its
			// colon, and the version is stored under zenneNor.
			StringDictionary parameters = Parameters(new ToolboxUtilityManager(new[] { "/u", "/Q", "/t:8.0", "6.3" }));
			Assert.Equal("true", parameters["u"]);
			Assert.Equal("true", parameters["q"]);
			Assert.Equal("8.0", parameters["t"]);
			Assert.Equal("6.3", parameters["zenneNor"]);
			Assert.Null(parameters["v"]);

			// One argument holding a switch and a version separated by a space is split into both.
			parameters = Parameters(new ToolboxUtilityManager(new[] { "/v 5.1" }));
			Assert.Equal("true", parameters["v"]);
			Assert.Equal("5.1", parameters["zenneNor"]);
		}

		/// <summary>
		/// Each case is a comma list: no arguments, an unknown switch, a doubled letter, a repeated
		/// switch, a version before a switch, and a switch with no version.
		/// </summary>
		[Theory]
		[InlineData("")]
		[InlineData("/x,6.3")]
		[InlineData("/qq,6.3")]
		[InlineData("/q,/q,6.3")]
		[InlineData("6.3,/q")]
		[InlineData("/q,/v")]
		public void BadArgumentsThrow(string args)
		{
			Assert.Throws<ArgumentException>(() => new ToolboxUtilityManager(args.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)));
		}

		[Fact]
		public void TargetSwitchNarrowsTheRunToOneVisualStudio()
		{
			ToolboxUtilityManager manager = new ToolboxUtilityManager(new[] { "/q", "/t:7.1", "6.3" });
			// ProcessArguments fills the target list, and /t narrows it to the one IDE version
			// given.
			manager.ProcessArguments();
			Assert.Equal(new[] { "7.1" }, typeof(ToolboxUtilityManager).GetField("targets", Private).GetValue(manager));
		}

		[Fact]
		public void MismatchedToolboxPackageWritesRegFix()
		{
			Seed(Registry.LocalMachine, @"SOFTWARE\Microsoft\VisualStudio\8.0", "InstallDir", @"C:\VS8\Common7\IDE\");
			Seed(Registry.LocalMachine, @"SOFTWARE\Microsoft\VisualStudio\8.0\Packages\{36839529-3AF3-47fa-8194-F4A3FA9F0ED7}", "CodeBase", @"C:\VS8\Common7\IDE\Microsoft.VisualStudio.ToolBoxControlInstaller.dll");
			ToolboxUtilityManager manager = new ToolboxUtilityManager(new[] { "/q", "6.3" });
			manager.CheckRegBadKeys();
			// A CodeBase under the current InstallDir needs no fix, so no file is written.
			Assert.False(File.Exists(regFix));

			Seed(Registry.LocalMachine, @"SOFTWARE\Microsoft\VisualStudio\8.0\Packages\{36839529-3AF3-47fa-8194-F4A3FA9F0ED7}", "CodeBase", @"D:\Old\Common7\IDE\Microsoft.VisualStudio.ToolBoxControlInstaller.dll");
			manager.CheckRegBadKeys();
			string text = File.ReadAllText(regFix);
			Assert.Contains("\"CodeBase\"=\"file:///C:\\\\VS8\\\\Common7\\\\IDE\\\\Microsoft.VisualStudio.ToolBoxControlInstaller.dll\"", text);
			Assert.Contains("[HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\VisualStudio\\8.0\\Packages\\{36839529-3AF3-47fa-8194-F4A3FA9F0ED7}\\SatelliteDll]", text);
			Assert.Contains("\"Path\"=\"C:\\\\VS8\\\\Common7\\\\IDE\\\\\"", text);
		}

		[Theory]
		[InlineData(5.3, "7.1", 0, @"C:\NA53\CLR1\")]
		[InlineData(5.3, "8.0", 1, @"C:\NA53\CLR2\")]
		[InlineData(5.1, "8.0", 0, "")]
		[InlineData(6.3, "7", 0, @"C:\NA63\Web1\")]
		[InlineData(6.3, "8.0", 1, @"C:\NA63\Win2\")]
		public void InstallFolderComesFromTheSuiteKeys(double version, string target, int type, string expected)
		{
			Seed(Registry.ClassesRoot, @"Infragistics.NET.Advantage\Version5.3\InstallDir\CLR1.0", "", @"C:\NA53\CLR1\");
			Seed(Registry.ClassesRoot, @"Infragistics.NET.Advantage\Version5.3\InstallDir\CLR2.0", "", @"C:\NA53\CLR2\");
			Seed(Registry.ClassesRoot, @"Infragistics.NET.Advantage\Version5.1\InstallDir", "", @"C:\NA51\");
			Seed(Registry.ClassesRoot, @"Infragistics\ZenneNor\Net\Full\ASP.NET\CLR1x\Version6.3\InstallDir", "", @"C:\NA63\Web1\");
			Seed(Registry.ClassesRoot, @"Infragistics\ZenneNor\Net\Full\ASP.NET\CLR2x\Version6.3\InstallDir", "", @"C:\NA63\Web2\");
			Seed(Registry.ClassesRoot, @"Infragistics\ZenneNor\Net\Full\Winforms\CLR2x\Version6.3\InstallDir", "", @"C:\NA63\Win2\");
			// Formatted with the invariant culture so the version reads "5.3" and not "5,3".
			ToolboxUtilityManager manager = new ToolboxUtilityManager(new[] { version.ToString(System.Globalization.CultureInfo.InvariantCulture) });
			MethodInfo lookup = typeof(ToolboxUtilityManager).GetMethod("GetInstallDirectory", Private);
			// Type 0 picks the ASP.NET branch and type 1 the Winforms branch. Target "7" or "7.1"
			// picks CLR1, and "8.0" picks CLR2. For 6.3, type 1 with 8.0 gives Win2. The 5.1 key
			// has no CLR subkey, so the lookup gives "".
			Assert.Equal(expected, lookup.Invoke(manager, new object[] { version, target, type }));
		}

		[Fact]
		public void InstallFolderBefore62NeedsTheSuiteKey()
		{
			ToolboxUtilityManager manager = new ToolboxUtilityManager(new[] { "5.3" });
			MethodInfo lookup = typeof(ToolboxUtilityManager).GetMethod("GetInstallDirectory", Private);
			// No keys are seeded here, and Invoke wraps the lookup's ArgumentException in a
			// TargetInvocationException.
			Exception e = Assert.Throws<TargetInvocationException>(() => lookup.Invoke(manager, new object[] { 5.3, "7.1", 0 }));
			Assert.IsType<ArgumentException>(e.InnerException);
		}
	}
}
