/*
 * Builds, once per AppDomain, the product entries whose installed keys can license components
 * marked with this attribute, and gives them to the licensing base class. The static constructor
 * parses the version constant, derives a two-digit suffix from its major and minor numbers and
 * appends it to each product code prefix. Each title has two entries that differ only in registry
 * path and GUID. The CLR2x GUIDs match the protected constants of UltraLicenseAttributeBase.
 */
using System;
using System.Runtime.InteropServices;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Misc;

namespace Infragistics.WebUI.Shared
{
    #region public class UltraLicenseAttribute

	/// <summary>
	/// UltraLicenseAttribute
	/// </summary>
    [AttributeUsage( AttributeTargets.Class )]
    internal sealed class UltraLicenseAttribute : UltraLicenseAttributeBase
    {
        #region Static Fields
    
        private static readonly UltraProductInfoBase[] products;

		#endregion // Static Fields

		#region Static Constructor

        /// <summary>
        /// Runs before the type is first used. A malformed version string or a part above 255 fails
        /// here, and every later access to the type then throws TypeInitializationException.
        /// </summary>
        static UltraLicenseAttribute()
        {
            // With "6.3.20063.53" this gives Major 6 and Minor 3; the build and revision parts are
            // not used.
            Version ver = new Version( System.ThisAssembly.InformationalVersion );
            // Convert.ToByte throws OverflowException above 255; the product entries take the
            // version as bytes.
            byte major = Convert.ToByte( ver.Major );
            byte minor = Convert.ToByte( ver.Minor );

            // With major 6 and minor 3 this is 6*3 + 3 - 19 = 2.
            int f = ( major * 3 ) + minor - 19;
            // The "00" format pads to at least two digits, so 2 becomes "02" and the codes read
            // "9102", "9202" and so on. A result of 100 or more gives three digits, and a negative
            // one keeps its minus sign, as in "-01".
            string lastTwo = f.ToString( "00" );
			
            // Entries come in pairs per title, with the CLR1x path first, and both entries of a
            // pair share their code and version.
            products = new UltraProductInfoBase[]
            {
                // NetAdvantage Enterprise
                new UltraProductInfo( SR.GetString("SoftwareTitle_NAE"), 
                    "Infragistics\\NetAdvantage\\CLR1x", 
                    "91" + lastTwo,
                    new Guid("{59498524-BF64-427E-AD92-D00FEBB0BD9B}"),
                    true, 
                    ProductType.RuntimeLicense,
                    major,
                    minor ),

                new UltraProductInfo( SR.GetString("SoftwareTitle_NAE"), 
                    "Infragistics\\NetAdvantage\\CLR2x", 
                    "91" + lastTwo,
                    new Guid("{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}"),
                    true, 
                    ProductType.RuntimeLicense,
                    major,
                    minor ),
                    
                // NetAdvantage for .Net
                new UltraProductInfo( SR.GetString("SoftwareTitle_NA4DN"),
                    "Infragistics\\NetAdvantage\\Net\\CLR1x", 
                    "92" + lastTwo,
                    new Guid("{89F69E68-BB6E-443A-83B8-F156E92DE48E}"),
                    true, 
                    ProductType.RuntimeLicense,
                    major,
                    minor ),
                    
                new UltraProductInfo( SR.GetString("SoftwareTitle_NA4DN"),
                    "Infragistics\\NetAdvantage\\Net\\CLR2x", 
                    "92" + lastTwo,
                    new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"),
                    true, 
                    ProductType.RuntimeLicense,
                    major,
                    minor ),

                // NetAdvantage for .Net Full
				new UltraProductInfo( SR.GetString("SoftwareTitle_NA4DN_FULL"), 
                    "Infragistics\\NetAdvantage\\Net\\Full\\CLR1x", 
                    "93" + lastTwo,
                    new Guid("{5DCCC87E-2C89-4F10-941F-C8A793C9E39E}"),
                    true, 
                    ProductType.RuntimeLicense,
                    major,
                    minor ),

				new UltraProductInfo( SR.GetString("SoftwareTitle_NA4DN_FULL"), 
                    "Infragistics\\NetAdvantage\\Net\\Full\\CLR2x", 
                    "93" + lastTwo,
                    new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"),
                    true, 
                    ProductType.RuntimeLicense,
                    major,
                    minor ),

                 //asp.net dll name contains version for adjusting trial periods
				new UltraProductInfo( SR.GetString("SoftwareTitle_NA4ASPDOTNET"), 
                    "Infragistics\\NetAdvantage\\Net\\Full\\ASP.NET\\CLR1x",
                    "94" + lastTwo,
                    new Guid("{98043980-9B21-402D-BC3C-BF30A86DEA31}"),
                    true, 
                    ProductType.RuntimeLicense,
                    major,
                    minor ),

				new UltraProductInfo( SR.GetString("SoftwareTitle_NA4ASPDOTNET"), 
                    "Infragistics\\NetAdvantage\\Net\\Full\\ASP.NET\\CLR2x",
                    "94" + lastTwo,
                    new Guid("{97A06D93-5B3B-47F6-9574-8E468CD26A79}"),
                    true, 
                    ProductType.RuntimeLicense,
                    major,
                    minor ),

			};

        }

		#endregion // Static Constructor	
    
        #region Infrastructure

        /// <summary>
        /// UltraLicenseAttribute Constructor.
        /// </summary>
        internal UltraLicenseAttribute( string componentName ) : base( componentName )
        {
        }
        
        #endregion // Infrastructure

        #region UltraLicenseAttributeBase Overrides

        /// <summary>
        /// Returns the build info.
        /// </summary>
        public override UltraProductInfoBase[] LicensedWithProducts 
        {
            // Returns the static array itself, not a copy, so every instance and caller sees the
            // same entries.
            get { return products; }
        }    

        #endregion // UltraLicenseAttributeBase Overrides
    }
	
	#endregion // public class UltraLicenseAttribute
    
}

namespace System
{
	/// <summary>
	/// The version of this assembly, which the licence attribute reads.
	/// </summary>
	internal static class ThisAssembly
	{
		/// <summary>
		/// Sole input of the version arithmetic above. Changing it changes the major and minor
		/// bytes of every entry and the suffix of every product code.
		/// </summary>
		internal const string InformationalVersion = "6.3.20063.53";
	}
}
