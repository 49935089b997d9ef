/*
 * Builds, once per process, the list of product entries that a licensed component class may be
 * licensed with, and hands that same array to every attribute instance through
 * LicensedWithProducts. The static constructor parses the assembly version, derives a two-digit
 * release index from its major and minor parts, and appends it to each entry's two-digit prefix.
 */
using System;

namespace Infragistics.WebUI.Shared
{
	[AttributeUsage(AttributeTargets.Class)]
	internal sealed class UltraLicenseAttribute : UltraLicenseAttributeBase
	{
		/// <summary>
		/// Shared by every instance; the static constructor fills it before any instance can read
		/// it.
		/// </summary>
		private static readonly UltraProductInfoBase[] products;

		static UltraLicenseAttribute()
		{
			System.Version version = new System.Version( Utilities.AssemblyVersion );

			// convert major and minor version to byte values
			byte major = (byte)version.Major;
			byte minor = (byte)version.Minor;
			
			// calculate the current release index
			int monthsPastYearEnd = major * 3 + minor - 19;
			string releaseIndex = monthsPastYearEnd.ToString("00");

			// Eight entries, two for each prefix 91 to 94 (one per registry-path variant), all
			// built with the same major and minor bytes.
			products = new UltraProductInfoBase[]
				{
					// Ent CLR1x
					new UltraProductInfo("NetAdvantage Enterprise",
						@"Infragistics\NetAdvantage\CLR1x", "91" + releaseIndex, EntGuid, true, ProductType.AspNet, major, minor ),

					// Ent CLR2x
					new UltraProductInfo("NetAdvantage Enterprise",
						@"Infragistics\NetAdvantage\CLR2x", "91" + releaseIndex, EntGuid, true, ProductType.AspNet, major, minor ),
					
					// Ind CLR1x
					new UltraProductInfo("NetAdvantage for .Net Platform",
						@"Infragistics\NetAdvantage\Net\CLR1x", "92" + releaseIndex, IndGuid, true, ProductType.AspNet, major, minor ),
					
					// Ind CLR2x
					new UltraProductInfo("NetAdvantage for .Net Platform",
						@"Infragistics\NetAdvantage\Net\CLR2x", "92" + releaseIndex, IndGuid, true, ProductType.AspNet, major, minor ),
					
					// Std CLR1x
					new UltraProductInfo("NetAdvantage for .Net (Full)",
						@"Infragistics\NetAdvantage\Net\Full\CLR1x", "93" + releaseIndex, StdGuid, true, ProductType.AspNet, major, minor ),
					
					// Std CLR2x
					new UltraProductInfo("NetAdvantage for .Net (Full)",
						@"Infragistics\NetAdvantage\Net\Full\CLR2x", "93" + releaseIndex, StdGuid, true, ProductType.AspNet, major, minor ),

					// Std+ CLR1x
					new UltraProductInfo("NetAdvantage for ASP.NET",
						@"Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR1x", "94" + releaseIndex, StdPlusGuid, true, ProductType.AspNet, major, minor ),
					
					// Std+ CLR2x
					new UltraProductInfo("NetAdvantage for ASP.NET",
						@"Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR2x", "94" + releaseIndex, StdPlusGuid, true, ProductType.AspNet, major, minor ),					
				};
		}

		internal UltraLicenseAttribute(string componentName) : base(componentName)
		{
		}

		public override UltraProductInfoBase[] LicensedWithProducts
		{
			get
			{
				// Returns the shared array itself, so changing one of its elements changes it for
				// every instance.
				return products;
			}
		}
	}		
}
