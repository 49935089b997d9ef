/*
 * Holds the user's override settings for an upgrade and stores them as XML. The settings are a
 * target framework and version or a pair of Windows and web assembly folders, plus flags for
 * config and hint path updates. Load and Save wrap XmlSerializer around a file or a stream, and
 * the Validate methods check the version or path input. SetDefault clears everything and raises
 * IsReset. The nested setting objects start with empty strings, so validation and serialization
 * find them present.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace UpgradeToolBase
{
	// Class definition to store the override information.
	public class Override
	{
		/// <summary>
		/// Left uninitialized, so a new instance starts as OverrideType.Path, the enum's zero
		/// value, until SetDefault sets None.
		/// </summary>
		private OverrideType _OverrideBy;
		private OverrideByVersion _OverrideVersion = new OverrideByVersion();
		private OverrideAssemblyPaths _AssemblyPaths = new OverrideAssemblyPaths();
		private bool _UpdateAssemblyInConfig = false;
		private bool _UpdateRegTagInConfig = false;
		private bool _AddWebUIShared = false;
		private bool _DontUpdateHintPath = false;
		
		private bool _IsReset = false;

		public Override ()
		{
		}

		[XmlElementAttribute]
		public OverrideByVersion OverrideVersion
		{
			get
			{
				return _OverrideVersion;
			}
			set
			{
				_OverrideVersion = value;
			}
		}

		[XmlElementAttribute]
		public OverrideAssemblyPaths AssemblyPaths
		{
			get
			{
				return _AssemblyPaths;
			}
			set
			{
				_AssemblyPaths = value;
			}
		}

		[XmlElementAttribute]
		public bool UpdateAssemblyInConfig
		{
			get
			{
				return _UpdateAssemblyInConfig;
			}
			set
			{
				_UpdateAssemblyInConfig = value;
			}
		}

		[XmlElementAttribute]
		public bool UpdateRegTagInConfig
		{
			get
			{
				return _UpdateRegTagInConfig;
			}
			set
			{
				_UpdateRegTagInConfig = value;
			}
		}

		[XmlElementAttribute]
		public bool AddWebUIShared
		{
			get
			{
				return _AddWebUIShared;
			}
			set
			{
				_AddWebUIShared = value;
			}
		}

		[XmlElementAttribute]
		public bool DontUpdateHintPath
		{
			get
			{
				return _DontUpdateHintPath;
			}
			set
			{
				_DontUpdateHintPath = value;
			}
		}

		[XmlElementAttribute]
		public OverrideType OverrideBy
		{
			get
			{
				return _OverrideBy;
			}
			set
			{
				_OverrideBy = value;
			}
		}

		/// <summary>
		/// Excluded from XML, so a freshly loaded instance reports false until SetDefault or a
		/// caller sets it.
		/// </summary>
		[XmlIgnoreAttribute]
		public bool IsReset
		{
			get
			{
				return _IsReset;
			}
			set
			{
				_IsReset = value;
			}
		}

		/// <summary>
		/// True only when framework and version are non-empty and the version has at least 11
		/// characters; a 10-character version fails.
		/// </summary>
		public bool ValidateVersionInput()
		{
			return !OverrideVersion.Framework.Equals("") && 
				   !OverrideVersion.Version.Equals("") && 
				   !(OverrideVersion.Version.Length < 11);
		}

		/// <summary>
		/// If both paths are set, both folders must exist and each must hold at least one
		/// Infragistics*.dll. If both are empty, the result is true, meaning no path override. If
		/// exactly one is set, or a folder is missing, the result is false.
		/// </summary>
		public bool ValidatePathInput()
		{
			bool bResult = false;
			if(AssemblyPaths.WebAssemblyPath.Length > 0 && AssemblyPaths.WinAssemblyPath.Length > 0)
			{
				DirectoryInfo WinDir = new DirectoryInfo(AssemblyPaths.WinAssemblyPath);
				DirectoryInfo WebDir = new DirectoryInfo(AssemblyPaths.WebAssemblyPath);
				if(WinDir.Exists && WebDir.Exists)
				{
					FileInfo[] WinFiles = WinDir.GetFiles("Infragistics*.dll");
					FileInfo[] WebFiles = WebDir.GetFiles("Infragistics*.dll");
					bResult = WinDir != null && WebDir != null && WinFiles.Length > 0 && WebFiles.Length > 0;
				}
			}
			else if(AssemblyPaths.WebAssemblyPath.Equals("") && AssemblyPaths.WinAssemblyPath.Equals(""))
				bResult = true;

			return bResult;
		}

		//Deserializes XML data into object
		public static Override Load(string filename)
		{
			// Both file-name overloads, Load and Save, open the file, delegate to the reader or
			// writer overload, and then close it.
			Override ov = null;
			StreamReader reader = new StreamReader(filename);
			ov = Load(reader);
			reader.Close();
			return ov;
		}

		public static Override Load(TextReader reader)
		{
			XmlSerializer sz = new XmlSerializer(typeof(Override));
			return (Override)sz.Deserialize(reader);
		}

		//Serializes data into XML to be stored.
		public void Save(string filename)
		{
			// StreamWriter(filename) replaces any existing contents, and closing it after
			// serialization flushes the XML to disk.
			StreamWriter sw = new StreamWriter(filename);
			Save(sw);
			sw.Close();
		}
		public void Save(StreamWriter sw)
		{
			XmlSerializer sz = new XmlSerializer(typeof(Override));
			sz.Serialize(sw, this);
		}

		public void SetDefault()
		{
			_OverrideBy = OverrideType.None;
			// The existing child objects are cleared in place rather than replaced, so references
			// held elsewhere also see the reset.
			_AssemblyPaths.WebAssemblyPath = "";
			_AssemblyPaths.WinAssemblyPath = "";
			_OverrideVersion.Framework = "";
			_OverrideVersion.Version = "";
			_UpdateAssemblyInConfig = false;        
			_UpdateRegTagInConfig = false;        
			_AddWebUIShared = false;
			_DontUpdateHintPath = false;
			_IsReset = true;
		}
		/// <summary>
		/// XmlSerializer writes enum members by name, so renaming one breaks loading of saved
		/// files, while renumbering does not.
		/// </summary>
		public enum OverrideType
		{
			Path = 0,
			Version = 1,
			None = 2
		}
	}

	public class OverrideByVersion
	{
		private string _Framework = "";
		private string _Version = "";

		public OverrideByVersion()
		{
		}

		[XmlElementAttribute]
		public string Framework
		{
			get
			{
				return _Framework;
			}
			set
			{
				_Framework = value;
			}
		}

		[XmlElementAttribute]
		public string Version
		{
			get
			{
				return _Version;
			}
			set
			{
				_Version = value;
			}
		}
	}

	public class OverrideAssemblyPaths
	{
		private string _WinAssemblyPath = "";
		private string _WebAssemblyPath = "";
		public OverrideAssemblyPaths()
		{
		}

		[XmlElementAttribute]
		public string WinAssemblyPath
		{
			get
			{
				return _WinAssemblyPath;
			}
			set
			{
				_WinAssemblyPath = value;
			}
		}

		[XmlElementAttribute]
		public string WebAssemblyPath
		{
			get
			{
				return _WebAssemblyPath;
			}
			set
			{
				_WebAssemblyPath = value;
			}
		}
	}
}
