using System.ComponentModel;
using Infragistics.WebUI.Data;
using Xunit;

namespace Pelvalio.Tests.WebScheduleData
{
	/// <summary>The schedule's database providers.</summary>
	public class ProviderTests
	{
		[Fact]
		public void ProvidersRefuseWithoutALicence()
		{
			Assert.Contains("WebScheduleOleDbDataProvider", Assert.Throws<LicenseException>(() => new WebScheduleOleDbProvider()).Message);
			Assert.Contains("WebScheduleSqlClientDataProvider", Assert.Throws<LicenseException>(() => new WebScheduleSqlClientProvider()).Message);
		}
	}
}
