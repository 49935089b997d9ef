using System;
using System.Security.Permissions;
using Microsoft.Win32;
using System.Text.RegularExpressions;
using System.Collections;

namespace UpgradeToolBase
{
	/// <summary>
	/// Version
	/// </summary>
	public class Version
	{
		#region Members

        /// <summary>
        /// String variable to hold the install directory value for each product
        /// </summary>
		private string _path;

        /// <summary>
        /// String variable to hold the path to each specific product stored within the registry
        /// </summary>
		private string _keyName;

        /// <summary>
        /// String variable to hold the display name for each specific product stored within the registry
        /// </summary>
		private string _displayName;

        /// <summary>
        /// String variable to hold the install directory value for each product
        /// </summary>
		private string _installDir;

        /// <summary>
        /// String variable to hold the Version Id / Upgrade Id for each product
        /// </summary>
		private string _versionId;

        /// <summary>
        /// String variable to hold the WinHklm path for each product found in the registry
        /// </summary>
		private string _winHklm;

        /// <summary>
        /// String variable to hold the WebHklm path for each product found in the registry
        /// </summary>
		private string _webHklm;

        /// <summary>
        /// String variable to hold the WebDesignHklm path for each product found in the registry
        /// </summary>
		private string _webDesignHklm;

        /// <summary>
        /// String variable to hold the Namespace of the Assembly for each product 
        /// </summary>
		private string _namespace;

        /// <summary>
        /// String variable to hold the version of the Assembly for each product 
        /// </summary>
		private string _assemblyNameVersion;

        /// <summary>
        /// String variable to hold the Windows Directory path
        /// </summary>
		private string _winDir;

        /// <summary>
        /// String variable to hold the Web Directory path
        /// </summary>
		private string _webDir;

        /// <summary>
        /// String variable to hold the current Directory path
        /// </summary>
		private string _designDir;

        /// <summary>
        /// String variable to hold the Full Version string for a specific product.
        /// </summary>
		private string _FullVersion;

        /// <summary>
        /// Integer variable to hold Major value of the Version
        /// </summary>
		private int _Major;

        /// <summary>
        /// Integer variable to hold Minor value of the Version
        /// </summary>
		private int _Minor;

        /// <summary>
        /// Integer variable to hold Volume value of the Version
        /// </summary>
		private int _Volume;

        /// <summary>
        /// Integer variable to hold the Build value of the Version
        /// </summary>
		private int _Build;

		#endregion //Members

		#region #Properties (25)

        /// <summary>
        /// Property to Get And Set the Path
        /// </summary>
		public string Path
		{
			get
			{
				return this._path;
			}
			set
			{
				_path = value;
			}
		}

        /// <summary>
        /// Property to Get And Set the Keyname
        /// </summary>
		public string KeyName
		{
			get
			{
				return this._keyName;
			}
			set
			{
				_keyName = value;
			}
		}

        /// <summary>
        /// Property to Get And Set the Display Name
        /// </summary>
		public string DisplayName
		{
			get
			{
				return this._displayName;
			}
			set
			{
				_displayName = value;
			}
		}

        /// <summary>
        /// Property to Get And Set the Install Directory
        /// </summary>
		public string InstallDir
		{
			get
			{
				return this._installDir;
			}
			set
			{
				_installDir = value;
			}
		}

        /// <summary>
        /// Property to Get And Set the Version Identifier / Upgrade Identifier
        /// </summary>
		public string VersionId
		{
			get
			{
				return this._versionId;
			}
			set
			{
				_versionId = value;
			}
		}

        /// <summary>
        /// Property to Get And Set the WinHklm
        /// </summary>
		public string WinHklm
		{
			get
			{
				return this._winHklm;
			}
			set
			{
				_winHklm = value;
			}
		}

        /// <summary>
        /// Property to Get And Set the WebHklm
        /// </summary>
		public string WebHklm
		{
			get
			{
				return this._webHklm;
			}
			set
			{
				_webHklm = value;
			}
		}

        /// <summary>
        /// Property to Get And Set the WebDesignHklm
        /// </summary>
		public string WebDesignHklm
		{
			get
			{
				return this._webDesignHklm;
			}
			set
			{
				_webDesignHklm = value;
			}
		}

        /// <summary>
        /// Property to Get And Set the Namespace
        /// </summary>
		public string Namespace
		{
			get
			{
				return this._namespace;
			}
			set
			{
				_namespace = value;
			}
		}

        /// <summary>
        /// Property to Get And Set the AssemblyNameVersion
        /// </summary>
		public string AssemblyNameVersion
		{
			get
			{
				return this._assemblyNameVersion;
			}
			set
			{
				_assemblyNameVersion = value;
			}
		}

        /// <summary>
        /// Property to Get And Set the WinDir
        /// </summary>
		public string WinDir
		{
			get
			{
				return this._winDir;
			}
			set
			{
				_winDir = value;
			}
		}

        /// <summary>
        /// Property to Get And Set the WebDir
        /// </summary>
		public string WebDir
		{
			get
			{
				return this._webDir;
			}
			set
			{
				_webDir = value;
			}
		}

        /// <summary>
        /// Property to Get And Set the DesignDir
        /// </summary>
		public string DesignDir
		{
			get
			{
				return this._designDir;
			}
			set
			{
				_designDir = value;
			}
		}

        /// <summary>
        /// Property to Get And Set the FullVersion
        /// </summary>
		public string FullVersion
		{
			get
			{
				return this._FullVersion;
			}
			set
			{
				this._FullVersion = value;
			}
		}

		#endregion //Properties

		#region #Methods (5)	

		// Public Methods (4) 
        /// <summary>
        /// Method to set the Version Information
        /// </summary>
        /// <param name="major">Major Id</param>
        /// <param name="minor">Minor Id</param>
        /// <param name="volume">Volume Id</param>
        /// <param name="build">Build Id</param>
		public void SetVersionInfo(int major, int minor, 
			int volume, int build)
		{
			_Major = major; 
			_Minor = minor;
			_Volume = volume;
			_Build = build;
		}

        /// <summary>
        /// Method to Set Version Information
        /// </summary>
        /// <param name="versionAsString">Version represented in a string format</param>
		public void SetVersionInfo(string versionAsString)
		{
			// A null string leaves every field, VersionId and AssemblyNameVersion unchanged.
			if( versionAsString != null )
			{
				// Each part is parsed on its own, so a bad part only keeps its earlier value and
				// the other parts are still read.
				string[] tokens = versionAsString.Split('.');
				try
				{
					if( tokens.Length > 0 )
						_Major = Int32.Parse(tokens[0]);
				}
				catch
				{}
				try
				{
					if( tokens.Length > 1 )
						_Minor = Int32.Parse(tokens[1]);
				}
				catch
				{}

                try
                {
                    if (tokens.Length > 2)
                    {
                        // The third part is both the Volume and the VersionId; for example,
                        // "5.2.20052.1000" gives Major 5, Minor 2, Volume and VersionId 20052, and
                        // Build 1000.
                        _Volume = Int32.Parse(tokens[2]);
                        int buildVersionId = Int32.Parse(tokens[2]);

                        // Converting the parsed number back to text drops leading zeros and
                        // spaces, so VersionId always holds plain digits.
                        VersionId = buildVersionId.ToString();
                    }
                }
                catch
                {}

				try
				{
					if( tokens.Length > 3)
						_Build = Int32.Parse(tokens[3]);
				}
				catch
				{}

				// The label uses only Major and Minor, so in the example above it is "v5.2".
				this.AssemblyNameVersion = "v" + _Major + "." + _Minor;
			}
		}

        /// <summary>
        /// Method to check if it is Web Chart Consolidation
        /// </summary>
        /// <returns>True/False</returns>
        public bool WebChartConsolidation
		{
			get
			{
				// The VersionId checks below compare strings, not numbers; ordering checks such as
				// >= and < work as numeric order only while every ID has the same number of
				// digits.
				return this._versionId != null && 
					this._versionId.CompareTo("20051") == 0;
			}
		}

        /// <summary>
        /// Method to check if it is Web Chart Consolidation 2
        /// </summary>
        /// <returns>True/False</returns>
        public bool WebChartConsolidation2
        {
            get
            {
                return this._versionId != null
                    && this._versionId.CompareTo("20052") >= 0;
            }
        }

        /// <summary>
        /// Method to check if it is 2005 Volume 3
        /// </summary>
        /// <returns>True/False</returns>
        public bool Is20053
        {
            get
            {
                return this._versionId != null
                    && this._versionId.CompareTo("20053") >= 0;
            }
        }

        /// <summary>
        /// Property to check if it is Framework 1.1
        /// </summary>
        /// <returns>True/False</returns>
        public bool Framework11
        {
            get
            {
                // These checks look at the runtime the tool runs on, not at the product version.
                return ((Environment.Version.Major == 1) && (Environment.Version.Minor == 1));
            }
        }

        /// <summary>
        /// Property to check if it is 2005 Framework
        /// </summary>
        /// <returns>True/False</returns>
        public bool Framework20
        {
            get
            {
                return ((Environment.Version.Major == 2) && (Environment.Version.Minor == 0));
            }
        }


        /// <summary>
        /// Property to return RegexOptions specific to the selected target 
        /// framework.
        /// </summary>
        public RegexOptions FXVariantRegexOptions
        {
            get
            {
                // The CultureInvariant option is added only when running on runtime 1.1.
                if (Framework11)
                {
                    // Treat this as case-insensitive and culture-invariant on FX 1.1
                    return RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;
                }

                // Treat this as case-insensitive on FX 2.0
                return RegexOptions.IgnoreCase;
            }
        }

        /// <summary>
        /// True only when VersionId is exactly "20042".
        /// </summary>
        public bool Is20042
        {
            get
            {
                return (_versionId != null && _versionId.CompareTo("20042") == 0);
            }
        }

        /// <summary>
        /// True when VersionId sorts before "20042" as a string; a null VersionId gives false.
        /// </summary>
        public bool IsPre20042
        {
            get
            {
                return (_versionId != null && _versionId.CompareTo("20042") < 0);
            }
        }

        public bool Is20041
        {
            get
            {
                return (_versionId != null && _versionId.CompareTo("20041") == 0);
            }
        }

        public bool Is20033
        {
            get
            {
                return (_versionId != null && _versionId.CompareTo("20033") == 0);
            }
        }

        /// <summary>
        /// Property to get the assembly version label of the chart product
        /// </summary>
        public string ChartAssemblyNameVersion
        {
            get
            {
                // The checks below give fixed labels for three known older IDs; any other ID falls
                // back to the "v" + Major + "." + Minor label.
                if (Is20042)
                    return "v4.1";
                if (Is20041)
                    return "v4";
                if (Is20033)
                    return "v3";

                return AssemblyNameVersion;
            }
        }

        /// <summary>
        /// Property to get the assembly version label of the grid product
        /// </summary>
        public string GridAssemblyNameVersion
        {
            get
            {
                if (Is20042)
                    return "v3.1";
                if (Is20041)
                    return "v3";
                if (Is20033)
                    return "v2";

                return AssemblyNameVersion;
            }
        }

        /// <summary>
        /// Property to get the assembly version label of the toolbar product
        /// </summary>
        public string ToolbarAssemblyNameVersion
        {
            get
            {
                if (Is20042)
                    return "v2.2";
                if (Is20041)
                    return "v2.1";
                if (Is20033)
                    return "v2";

                return AssemblyNameVersion;
            }
        }

        /// <summary>
        /// Property to get the install directories of the older versions
        /// </summary>
        public string[] OldVersionDirs
        {
            get
            {
                // The starting size of 25 is only a capacity hint; the list grows if more folders
                // are added.
                ArrayList dirs = new ArrayList(25);

                // Only IDs "20041" and "20033" have folder lists; any other ID, including null,
                // gives an empty array and never null.
                switch (VersionId)
                {
                    case "20041":
                        // These entries start from InstallDir, so an unset InstallDir gives
                        // relative paths such as "\UltraWebChart\v4.00".
                        dirs.Add(InstallDir + @"\UltraWebChart\v4.00");
                        dirs.Add(InstallDir + @"\UltraWebGrid\v3.00");
                        dirs.Add(InstallDir + @"\UltraWebListBar\v2.1");
                        dirs.Add(InstallDir + @"\UltraWebNavigator\v3.1");
                        dirs.Add(InstallDir + @"\UltraWebTab\v2.1");
                        dirs.Add(InstallDir + @"\UltraWebToolbar\v2.1");
                        dirs.Add(InstallDir + @"\WebDataInput\v1.00");
                        dirs.Add(InstallDir + @"\WebNavBar\v3.00");
                        dirs.Add(InstallDir + @"\WebSchedule\v1.1");
                        // These shared-component folders are fixed absolute paths that do not
                        // depend on InstallDir.
                        dirs.Add(@"C:\Program Files\Common Files\Infragistics\Web\Design\v1.00");
                        dirs.Add(@"C:\Program Files\Common Files\Infragistics\Web\Shared\v2.00");
                        dirs.Add(InstallDir + @"\UltraWinChart\v4.00");
                        dirs.Add(InstallDir + @"\UltraWinEditors\v3.1");
                        dirs.Add(InstallDir + @"\UltraWinExplorerBar\v3.1");
                        dirs.Add(InstallDir + @"\UltraWinGrid\v3.1");
                        dirs.Add(InstallDir + @"\UltraWinListBar\v3.1");
                        dirs.Add(InstallDir + @"\UltraWinMisc\v3.1");
                        dirs.Add(InstallDir + @"\UltraWinSchedule\v3.1");
                        dirs.Add(InstallDir + @"\UltraWinToolbars\v3.1");
                        dirs.Add(InstallDir + @"\UltraWinTree\v3.1");
                        dirs.Add(@"C:\Program Files\Common Files\Infragistics\Win\v3.1");
                        dirs.Add(@"C:\Program Files\Common Files\Infragistics\Shared\v3.1");
                        break;

                    case "20033":
                        dirs.Add(InstallDir + @"\UltraWebBars\v2.00");
                        dirs.Add(InstallDir + @"\UltraWebChart\v3.00");
                        dirs.Add(InstallDir + @"\UltraWebGrid\v2.1");
                        dirs.Add(InstallDir + @"\UltraWebNavigator\v3.00");
                        dirs.Add(InstallDir + @"\WebSchedule\v1.00");
                        dirs.Add(@"C:\Program Files\Common Files\Infragistics\Web\v3.00");
                        dirs.Add(InstallDir + @"\UltraWinChart\v3.00");
                        dirs.Add(InstallDir + @"\UltraWinEditors\v3.00");
                        dirs.Add(InstallDir + @"\UltraWinExplorerBar\v3.00");
                        dirs.Add(InstallDir + @"\UltraWinGrid\v3.00");
                        dirs.Add(InstallDir + @"\UltraWinListBar\v3.00");
                        dirs.Add(InstallDir + @"\UltraWinMisc\v3.00");
                        dirs.Add(InstallDir + @"\UltraWinSchedule\v3.00");
                        dirs.Add(InstallDir + @"\UltraWinToolbars\v3.00");
                        dirs.Add(InstallDir + @"\UltraWinTree\v3.00");
                        dirs.Add(@"C:\Program Files\Common Files\Infragistics\Win\v3.00");
                        dirs.Add(@"C:\Program Files\Common Files\Infragistics\Shared\v3.00");
                        break;
                }

                string[] result = new string[dirs.Count];
                dirs.CopyTo(result);
                return result;
            }
        }

		#endregion //Methods

        #region Constructors

        /// <summary>
        /// Creates a version with the given path
        /// </summary>
        public Version(string path)
        {
            // Only the path is set; VersionId and the other values stay null until they are set or
            // parsed.
            _path = path;
        }

        public Version()
        {
            
        }
        #endregion 
	}
}
