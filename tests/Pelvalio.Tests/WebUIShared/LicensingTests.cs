/*
 * Checks licence validation. A component whose constructor calls LicenseManager.Validate under a
 * provider attribute must throw a LicenseException naming its type when no key is installed. The
 * provider called directly returns null instead of throwing when exceptions are not allowed.
 */
using System;
using System.ComponentModel;
using Infragistics.WebUI.Shared;
using Xunit;

namespace Pelvalio.Tests.WebUIShared
{
	/// <summary>The licence check as every licensed control makes it, through LicenseManager.Validate.</summary>
	public class LicensingTests
	{
		/// <summary>
		/// Supplies the product list a licence is checked against; the name given to the attribute
		/// appears in the exception message.
		/// </summary>
		private sealed class TestLicenseAttribute : UltraLicenseAttributeBase
		{
			public TestLicenseAttribute(string name) : base(name) { }

			public override UltraProductInfoBase[] LicensedWithProducts
			{
				get
				{
					return new UltraProductInfoBase[]
					{
						new UltraProductInfo("Test suite", "Infragistics\\NetAdvantage\\CLR2x", "9102", Guid.Empty, true, ProductType.RuntimeLicense, 6, 3),
						new UltraProductInfo("Test suite", "Infragistics\\NetAdvantage\\Net\\Full\\ASP.NET\\CLR2x", "9402", Guid.Empty, true, ProductType.AspNet, 6, 3),
					};
				}
			}
		}

		[LicenseProvider(typeof(UltraLicenseProvider)), TestLicense("Licensed")]
		private sealed class LicensedComponent : Component, IUltraLicensedComponent
		{
			private readonly UltraLicense license;

			public LicensedComponent()
			{
				// Validate throws when no licence can be granted, so the field is set only when
				// the check passes.
				this.license = LicenseManager.Validate(typeof(LicensedComponent), this) as UltraLicense;
			}

			UltraLicense IUltraLicensedComponent.License { get { return this.license; } }
		}

		[Fact]
		public void A_component_without_an_installed_key_refuses_to_construct()
		{
			LicenseException e = Assert.Throws<LicenseException>(() => new LicensedComponent());
			Assert.Equal(typeof(LicensedComponent), e.LicensedType);
			Assert.Contains("Licensed", e.Message);
		}

		[Fact]
		public void The_provider_returns_no_licence_when_exceptions_are_not_allowed()
		{
			UltraLicenseProvider provider = new UltraLicenseProvider();
			// The last argument allows exceptions. With false the provider returns null; with
			// true, on the next line, a type lacking the attribute throws.
			Assert.Null(provider.GetLicense(LicenseManager.CurrentContext, typeof(LicensedComponent), null, false));
			// A type without the attribute is refused too.
			Assert.Throws<LicenseException>(() => provider.GetLicense(LicenseManager.CurrentContext, typeof(object), null, true));
		}
	}
}
