/*
 * Checks the two schedule database providers. Constructing either one without a licence throws a
 * LicenseException whose message names the data provider. The OleDb provider's private static
 * default connection string, read by reflection, takes its folder from a registry value.
 */
using System.ComponentModel;
using System.Reflection;
using Infragistics.WebUI.Data;
using Microsoft.Win32;
using Xunit;

namespace Pelvalio.Tests.WebScheduleData
{
	/// <summary>The schedule's database providers.</summary>
	public class ProviderTests
	{
		[Fact]
		public void ProvidersRefuseWithoutALicence()
		{
			// Assert.Throws hands back the exception, so the message can be checked. The expected
			// text is the data provider's name, which differs from the constructed class's name,
			// so only containment is asserted.
			Assert.Contains("WebScheduleOleDbDataProvider", Assert.Throws<LicenseException>(() => new WebScheduleOleDbProvider()).Message);
			Assert.Contains("WebScheduleSqlClientDataProvider", Assert.Throws<LicenseException>(() => new WebScheduleSqlClientProvider()).Message);
		}

		// The Access file's folder comes from the WebDataDir key (HKCR, then HKCU); the file is named after the schema version.
		[Fact]
		public void OleDbDefaultPointsAtTheRegisteredDataFolder()
		{
			const string key = @"Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR2x\Version6.3\WebDataDir";
			// Removing the HKCR key first leaves the HKCU value set below as the one read. Passing
			// false makes a missing key no error.
			Registry.ClassesRoot.DeleteSubKeyTree(key, false);
			using (RegistryKey dataDir = Registry.CurrentUser.CreateSubKey(key))
				dataDir.SetValue(null, "/srv/schedule/");
			try
			{
				// The property is static and non-public, so it is found with these binding flags
				// and read with a null target.
				string connection = (string)typeof(WebScheduleOleDbProvider).GetProperty("defaultConnectionString", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
				// The expected data source is the registered folder with the file name appended.
				// The folder already ends in a slash.
				Assert.Contains("Data Source=\"/srv/schedule/WebSchedule1.mdb\";", connection);
				Assert.Contains("Provider=\"Microsoft.Jet.OLEDB.4.0\"", connection);
			}
			finally
			{
				// Runs in finally so the HKCU key does not outlive a failing assertion and leak
				// into other tests.
				Registry.CurrentUser.DeleteSubKeyTree(key, false);
			}
		}
	}
}
