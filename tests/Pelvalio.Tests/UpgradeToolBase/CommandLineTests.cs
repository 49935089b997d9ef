/*
 * Runs the upgrade command line end to end on a throwaway folder under the temp path. Each test
 * writes projects, pages, config and licence files, then calls Run, which parses the switches,
 * asserts the parse succeeded and returns the exit code of a CommandLine rooted at that folder.
 * The test then reads the files back. The win and web folders beside the test binary hold the
 * new-version DLLs that upgraded references are expected to point into. The constructor creates
 * Site and Legacy before each test, and Dispose removes the whole tree afterwards.
 */
using System;
using System.IO;
using System.Linq;
using UpgradeToolBase;
using Directory = System.IO.Directory;
using File = System.IO.File;
using Xunit;

namespace Pelvalio.Tests.Upgrade
{
	/// <summary>The upgrade library's command line on a folder made here, against the suite DLLs under upgrade/.</summary>
	public class CommandLineTests : IDisposable
	{
		/// <summary>
		/// Culture and key-token pair that both the old and the upgraded references carry.
		/// Assertions append it so they check that the upgrade changes the name and version but
		/// keeps this part.
		/// </summary>
		private const string Token = "Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
		/// <summary>
		/// xUnit builds a new instance for each test, so every test gets its own uniquely named
		/// folder and no files are shared between tests.
		/// </summary>
		private readonly string root = Path.Combine(Path.GetTempPath(), "upgrade-" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// Passed as /w: and /n:. Upgraded HintPaths are asserted to be full paths into these two
		/// folders.
		/// </summary>
		private readonly string win = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "upgrade", "win");
		private readonly string web = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "upgrade", "web");

		public CommandLineTests()
		{
			Directory.CreateDirectory(Path.Combine(root, "Site"));
			Directory.CreateDirectory(Path.Combine(root, "Legacy"));
		}

		public void Dispose()
		{
			// File attributes are reset to Normal before the recursive delete, because
			// Directory.Delete fails on a read-only file.
			foreach (string file in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
				File.SetAttributes(file, FileAttributes.Normal);
			Directory.Delete(root, true);
		}

		private string Write(string relativePath, string text)
		{
			// Forward slashes in relativePath are kept by Path.Combine and accepted by Windows.
			// The parent folder must already exist, which is why the constructor or the test
			// creates it first.
			string path = Path.Combine(root, relativePath);
			File.WriteAllText(path, text);
			return path;
		}

		private int Run(params string[] switches)
		{
			CommandLineArguments args = new CommandLineArguments();
			// Asserting the parse separately makes a mistyped switch fail here rather than show up
			// as a wrong exit code.
			Assert.True(Utilities.Utility.ParseCommandLineArguments(switches, args));
			return new CommandLine(true, root).processCommandLine(args);
		}

		[Fact]
		public void UpgradesProjectsPagesConfigAndLicensesOfAFolder()
		{
			// Project in the MSBuild format of ProductVersion 8.0 with an old v5.1 grid reference
			// and HintPath, two content pages and an embedded licx resource.
			string project = Write("Site/Site.csproj",
				"<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" +
				"<Project DefaultTargets=\"Build\" xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\">\r\n" +
				"  <PropertyGroup><ProductVersion>8.0.50727</ProductVersion></PropertyGroup>\r\n" +
				"  <ItemGroup>\r\n" +
				"    <Reference Include=\"System\" />\r\n" +
				"    <Reference Include=\"Infragistics2.WebUI.UltraWebGrid.v5.1, Version=5.1.20051.37, " + Token + "\"><HintPath>old\\Infragistics2.WebUI.UltraWebGrid.v5.1.dll</HintPath></Reference>\r\n" +
				"  </ItemGroup>\r\n" +
				"  <ItemGroup>\r\n" +
				"    <Content Include=\"Default.aspx\" />\r\n" +
				"    <Content Include=\"Orders.aspx\" />\r\n" +
				"    <Compile Include=\"Default.aspx.cs\" />\r\n" +
				"    <EmbeddedResource Include=\"licenses.licx\" />\r\n" +
				"  </ItemGroup>\r\n" +
				"</Project>\r\n");
			string page = Write("Site/Default.aspx",
				"<%@ Page Language=\"C#\" %>\r\n" +
				"<%@ Register TagPrefix=\"igtbl\" Namespace=\"Infragistics.WebUI.UltraWebGrid\" Assembly=\"Infragistics2.WebUI.UltraWebGrid.v5.1, Version=5.1.20051.37, " + Token + "\" %>\r\n" +
				"<html><body><igtbl:UltraWebGrid ID=\"Grid\" runat=\"server\" /></body></html>\r\n");
			// A second page with the same Register directive. The /a check at 104 relies on two
			// pages naming one assembly while web.config still gets a single entry.
			File.Copy(page, Path.Combine(root, "Site", "Orders.aspx"));
			string config = Write("Site/web.config",
				"<?xml version=\"1.0\"?>\r\n<configuration><system.web><compilation><assemblies>" +
				"<add assembly=\"Infragistics2.WebUI.Shared.v5.1, Version=5.1.20051.37, " + Token + "\" />" +
				"</assemblies></compilation></system.web></configuration>\r\n");
			string licx = Write("Site/licenses.licx", "Infragistics.WebUI.UltraWebGrid.UltraWebGrid, Infragistics2.WebUI.UltraWebGrid.v5.1\r\nOther.Control, Other\r\n");
			// Older attribute-style project (ProductVersion 7.10). Its Reference name lacks the
			// "2" suffix, which the upgraded name at 109 gains along with v6.3.
			string legacy = Write("Legacy/Legacy.csproj",
				"<VisualStudioProject>\r\n" +
				"    <CSHARP ProjectType=\"Local\" ProductVersion=\"7.10.3077\" SchemaVersion=\"2.0\">\r\n" +
				"        <Build>\r\n" +
				"            <References>\r\n" +
				"                <Reference Name=\"Infragistics.Win.v5.1\" AssemblyName=\"Infragistics.Win.v5.1\" HintPath=\"old\\Infragistics.Win.v5.1.dll\" />\r\n" +
				"            </References>\r\n" +
				"        </Build>\r\n" +
				"        <Files>\r\n" +
				"            <Include>\r\n" +
				"                <File RelPath=\"Form1.cs\" SubType=\"Form\" BuildAction=\"Compile\" />\r\n" +
				"            </Include>\r\n" +
				"        </Files>\r\n" +
				"    </CSHARP>\r\n" +
				"</VisualStudioProject>\r\n");
			string original = File.ReadAllText(project);

			// /b+ produces the backup folder read at 99 and 105, /a adds page assemblies to
			// web.config, and /d names the folder to search.
			Assert.Equal(0, Run("/w:" + win, "/n:" + web, "/b+", "/a", "/d:" + root));

			string upgraded = File.ReadAllText(project);
			// The upgraded reference gets the new version and processorArchitecture=MSIL, and
			// keeps the culture and token.
			Assert.Contains("Include=\"Infragistics2.WebUI.UltraWebGrid.v6.3, Version=6.3.20063.53, " + Token + ", processorArchitecture=MSIL\"", upgraded);
			Assert.Contains(Path.Combine(web, "Infragistics2.WebUI.UltraWebGrid.v6.3.dll"), upgraded);
			Assert.Contains("<SpecificVersion>False</SpecificVersion>", upgraded);
			Assert.DoesNotContain("v5.1", upgraded);
			// The backup holds the project text exactly as it was before the run.
			Assert.Equal(original, File.ReadAllText(Path.Combine(root, "Site", "backup", "Site.csproj.bkp")));

			Assert.Contains("Assembly=\"Infragistics2.WebUI.UltraWebGrid.v6.3, Version=6.3.20063.53, " + Token + "\"", File.ReadAllText(page));
			Assert.Contains("Infragistics2.WebUI.Shared.v6.3, Version=6.3.20063.53", File.ReadAllText(config));
			// /a: the grid both pages register is added to web.config once.
			Assert.Single(System.Text.RegularExpressions.Regex.Matches(File.ReadAllText(config), "assembly=\"Infragistics2.WebUI.UltraWebGrid.v6.3, Version=6.3.20063.53"));
			Assert.Contains("v5.1", File.ReadAllText(Path.Combine(root, "Site", "backup", "web.config.bkp")));
			Assert.Equal("Other.Control, Other\r\n", File.ReadAllText(licx));

			string legacyText = File.ReadAllText(legacy);
			Assert.Contains("Name=\"Infragistics2.Win.v6.3\"", legacyText);
			Assert.Contains("AssemblyName=\"Infragistics2.Win.v6.3\"", legacyText);
			Assert.Contains(Path.Combine(win, "Infragistics2.Win.v6.3.dll"), legacyText);
			Assert.True(File.Exists(Path.Combine(root, "ProjectUpgradeLog.txt")));
		}

		[Fact]
		public void PagesAndConfigKeepTheirEncodingAndADirectiveWithoutAVersionIsUpgraded()
		{
			// UTF8Encoding(true) writes the three-byte BOM, so the test can check that rewritten
			// files keep both the preamble and their non-ASCII text.
			System.Text.Encoding bom = new System.Text.UTF8Encoding(true);
			string page = Path.Combine(root, "Site", "Default.aspx");
			File.WriteAllText(page,
				"<%@ Register TagPrefix=\"igtbl\" Namespace=\"Infragistics.WebUI.UltraWebGrid\" Assembly=\"Infragistics2.WebUI.UltraWebGrid.v5.1\" %>\r\n" +
				"<html><body>Caf\u00e9 \u20ac</body></html>\r\n", bom);
			string config = Path.Combine(root, "Site", "web.config");
			File.WriteAllText(config, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<configuration><appSettings><add key=\"Owner\" value=\"Ren\u00e9e\" /></appSettings></configuration>\r\n", bom);

			Assert.Equal(0, Run("/w:" + win, "/n:" + web, "/b-", "/d:" + root));

			byte[] bytes = File.ReadAllBytes(page);
			Assert.Equal(bom.GetPreamble(), bytes.Take(3));
			// Decodes only the bytes after the three-byte preamble, so the text compared holds no
			// BOM character.
			string text = bom.GetString(bytes, 3, bytes.Length - 3);
			Assert.Contains("Caf\u00e9 \u20ac", text);
			Assert.Contains("Assembly=\"Infragistics2.WebUI.UltraWebGrid.v6.3, Version=6.3.20063.53, " + Token + "\"", text);
			Assert.Contains("Ren\u00e9e", File.ReadAllText(config));
			Assert.Equal(bom.GetPreamble(), File.ReadAllBytes(config).Take(3));
		}

		[Fact]
		public void AFolderWithoutItsOwnConfigKeepsItsDirectivesOutOfAnotherFoldersConfig()
		{
			// Only A gets a web.config. Its page's directive goes into that config (155), while
			// B's page, whose folder has no config, is left untouched (156).
			Directory.CreateDirectory(Path.Combine(root, "Site", "A"));
			Directory.CreateDirectory(Path.Combine(root, "Site", "B"));
			Write("Site/Site.csproj",
				"<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" +
				"<Project xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\">\r\n" +
				"  <PropertyGroup><ProductVersion>8.0.50727</ProductVersion></PropertyGroup>\r\n" +
				"  <ItemGroup><Content Include=\"A\\a.aspx\" /><Content Include=\"B\\b.aspx\" /></ItemGroup>\r\n" +
				"</Project>\r\n");
			string directive = "<%@ Register TagPrefix=\"igtbl\" Namespace=\"Infragistics.WebUI.UltraWebGrid\" Assembly=\"Infragistics2.WebUI.UltraWebGrid.v5.1\" %>\r\n";
			Write("Site/A/a.aspx", directive);
			string page = Write("Site/B/b.aspx", directive);
			string config = Write("Site/A/web.config", "<?xml version=\"1.0\"?>\r\n<configuration><system.web><pages><controls /></pages></system.web></configuration>\r\n");

			Assert.Equal(0, Run("/w:" + win, "/n:" + web, "/b-", "/r", "/d:" + root));

			Assert.Contains("tagPrefix=\"igtbl\"", File.ReadAllText(config));
			Assert.Equal(directive, File.ReadAllText(page));
		}

		[Fact]
		public void TheSharedAssemblyIsAddedAfterAnotherAndAMissingOneIsLeftOut()
		{
			// Empty assemblies and controls sections. After the run the test drives WebConfig
			// directly on this file.
			string config = Write("Site/web.config", "<?xml version=\"1.0\"?>\r\n<configuration><system.web><compilation><assemblies /></compilation><pages><controls /></pages></system.web></configuration>\r\n");
			Assert.Equal(0, Run("/w:" + win, "/n:" + web, "/b-", "/d:" + root));

			// ShouldSuppressReports keeps this direct use from writing a report.
			WebConfig wc = new WebConfig(config, new ReportGenerator.QAReport { ShouldSuppressReports = true });
			wc.UpdateConfig();
			// Old v5.1 names are passed in, and 173 and 174 show they are written out as v6.3
			// entries.
			wc.AddAssembly("Infragistics2.WebUI.UltraWebGrid.v5.1");
			wc.AddAssembly("Infragistics2.WebUI.Shared.v5.1");
			// An assembly absent from the win and web folders leaves no trace in the saved config
			// (175).
			wc.AddRegisterDirective("Infragistics2.WebUI.Missing.v6.3", "igm", "Infragistics.WebUI.Missing");
			wc.SaveWebConfig(config);

			string text = File.ReadAllText(config);
			Assert.Contains("assembly=\"Infragistics2.WebUI.UltraWebGrid.v6.3, Version=6.3.20063.53", text);
			Assert.Contains("assembly=\"Infragistics2.WebUI.Shared.v6.3, Version=6.3.20063.53", text);
			Assert.DoesNotContain("Missing", text);
		}

		[Fact]
		public void ATextReportWritesTheTableItIsGiven()
		{
			// Base path Report with number 1 gives the file Report_1.txt that is read at 189.
			ReportGenerator.QAReport report = new ReportGenerator.QAReport(Path.Combine(root, "Report"), 1, ReportType.CommDelimitedText);
			System.Data.DataTable table = new System.Data.DataTable("Extra");
			table.Columns.Add("File");
			table.Columns.Add("Note");
			table.Rows.Add("Default.aspx", "kept");

			report.Write(table);

			// No header row is written, and each value is followed by a comma, including the last
			// one in the row.
			Assert.Equal("Default.aspx,kept," + Environment.NewLine, File.ReadAllText(Path.Combine(root, "Report_1.txt")));
		}

		[Fact]
		public void RefusesMissingFoldersAndProjects()
		{
			// Each call names exactly one nonexistent path: the win folder, the web folder, the
			// directory to search, then the project. Each call returns 1.
			Assert.Equal(1, Run("/w:" + Path.Combine(root, "none"), "/n:" + web, "/b-"));
			Assert.Equal(1, Run("/w:" + win, "/n:" + Path.Combine(root, "none"), "/b-"));
			Assert.Equal(1, Run("/w:" + win, "/n:" + web, "/b-", "/d:" + Path.Combine(root, "none")));
			Assert.Equal(1, Run("/w:" + win, "/n:" + web, "/b-", "/p:" + Path.Combine(root, "none.csproj")));
		}

		[Fact]
		public void InvalidDirectoryHandlerDecidesWhetherTheRunGoesOn()
		{
			CommandLineArguments args = new CommandLineArguments();
			Utilities.Utility.ParseCommandLineArguments(new[] { "/windir:" + Path.Combine(root, "none"), "/webdir:" + web, "/backup:-", "/directory:" + Path.Combine(root, "Site") }, args);
			CommandLine commandLine = new CommandLine(true, root);
			// Starts at Web so that reading Win afterwards proves the handler ran and reported the
			// missing win folder.
			NADirectoryType asked = NADirectoryType.Web;
			commandLine.RequestInvalidDirectoryAction += (sender, e) => { asked = e.DirectoryType; e.Cancel = true; };
			// With the handler setting Cancel, the run over Site still returns 0.
			Assert.Equal(0, commandLine.processCommandLine(args));
			Assert.Equal(NADirectoryType.Win, asked);
		}
	}
}
