using Xunit;

namespace Pelvalio.Tests
{
	/// <summary>The switch forms the upgrade tools hand the parser.</summary>
	public class ParserTests
	{
		private static bool Parse(out global::UpgradeToolBase.CommandLineArguments args, params string[] switches)
		{
			args = new global::UpgradeToolBase.CommandLineArguments();
			return Utilities.Utility.ParseCommandLineArguments(switches, args);
		}

		[Fact]
		public void ShortAndLongFormsFillTheFields()
		{
			global::UpgradeToolBase.CommandLineArguments args;
			Assert.True(Parse(out args, "/w:C:\\win", "/webdir:/home/web", "/b+", "/proj:a.csproj", "/p:b.vbproj", "/addasmtoconfig:-", "/s"));
			Assert.Equal("C:\\win", args.WinDllDirectory);
			Assert.Equal("/home/web", args.WebDllDirectory);
			Assert.True(args.Backup);
			Assert.Equal(new[] { "a.csproj", "b.vbproj" }, args.ProjList);
			Assert.False(args.Assemblies);
			Assert.True(args.webuishared);
			Assert.Null(args.Directory);

			Assert.True(Parse(out args, "/w:a", "/n:b", "/backup:-"));
			Assert.False(args.Backup);
			Assert.Empty(args.ProjList);
		}

		[Fact]
		public void WrongSwitchesAreRefused()
		{
			global::UpgradeToolBase.CommandLineArguments args;
			Assert.False(Parse(out args, "/w:a", "/n:b"));
			Assert.False(Parse(out args, "/w:a", "/n:b", "/b", "/d:x", "/d:y"));
			Assert.False(Parse(out args, "/w:a", "/n:b", "/b", "/p:x", "/p:x"));
			Assert.False(Parse(out args, "/w:a", "/n:b", "/b", "/z:x"));
			Assert.False(Parse(out args, "/w:a", "/n:b", "/b:maybe"));
			Assert.False(Parse(out args, "/w:a", "/n:b", "/b", "loose"));
		}
	}
}
