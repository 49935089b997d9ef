/*
 * Finds installed component library versions in the registry and builds an in-memory XML catalog
 * of the assemblies for one chosen version. GetVersions, CreateCommandLineVersion or
 * CreateOverrideVersion produce Version records, and the caller assigns one to UpgradeVersion.
 * CreateXml or CreateXmlWithOverrride then scans that version's folders, and AddAssemblyNode
 * appends one Assembly element per matching DLL to the shared assemblyList document.
 * FindAssemblyNode queries that document by reference name and builds it lazily with CreateXml if
 * none exists yet. Every instance method reads UpgradeVersion, so it must be set before any of
 * them runs.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using Microsoft.Win32;

namespace UpgradeToolBase
{
	public class RegBrowser
	{
		/// <summary>
		/// Catalog document shared by the builders, AddAssemblyNode and FindAssemblyNode. It is
		/// null until CreateXml or CreateXmlWithOverrride runs, and each later call replaces it.
		/// </summary>
		private XmlDocument assemblyList;
		/// <summary>
		/// Opened read-only when the object is constructed; OpenSubKey yields null when the key is
		/// absent.
		/// </summary>
		private RegistryKey Key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\.NETFramework\AssemblyFolders",false);

		private Version _version;
		/// <summary>
		/// The version every instance method works against. Assign it before calling CreateXml,
		/// FindAssemblyNode or the directory scans, because they dereference it without a null
		/// check.
		/// </summary>
		public Version UpgradeVersion
		{
			get
			{
				return _version;
			}
			set
			{
				_version = value;
			}
		}

		internal RegBrowser()
		{
		}

		/// <summary>
		/// Builds the list from two registry layouts under HKEY_CLASSES_ROOT: first a per-version
		/// key whose subkeys are named like Version4.2, then a tree split by product area and CLR
		/// folder. Entries from the first layout come first in the returned array, and an empty
		/// array comes back when neither key exists.
		/// </summary>
		public static Version[] GetVersions()
		{
			// first look for .NET version
			RegistryKey oKey;
			ArrayList oList = new ArrayList();
			string[] oKeyNames;
			Version v;
			RegistryKey version, installKey;
			
			oKey= Registry.ClassesRoot.OpenSubKey("Infragistics.NET.Advantage");
			if(oKey!=null)
			{
				oKeyNames = oKey.GetSubKeyNames();
				foreach(string currentVersion in oKeyNames)
				{	
					// Keeps subkeys whose lowercased name starts with version, that sort at or
					// after Version4.2 by culture-aware comparison, and that have an InstallDir
					// subkey. The Substring offsets below assume that shape: Substring(7) is 4.2,
					// Substring(7,1) is 4 and Substring(9,1) is 2.
					if(currentVersion.ToLower().StartsWith("version") && string.Compare(currentVersion, "Version4.2")>=0 && oKey.OpenSubKey(currentVersion+"\\InstallDir")!=null)
					{
						version = oKey.OpenSubKey(currentVersion);
						string[] installationKeys = version.OpenSubKey("InstallDir").GetSubKeyNames();
						// When InstallDir has child keys, one Version is produced per child and
						// the child's name appears in the display name. Otherwise a single Version
						// is read from InstallDir's default value.
						if(installationKeys.Length > 0)
						{
							foreach(string installKeyName in installationKeys)
							{
								v = new Version(oKey.Name + "\\" + currentVersion);
								v.KeyName = currentVersion;

								string installType = installKeyName;
								// A child named clr1.0 (any case) is labelled CLR1.x; any other
								// child name is shown as it stands.
								if(installType.ToLower() == "clr1.0")
									installType = "CLR1.x";

								installKey = version.OpenSubKey("InstallDir").OpenSubKey(installKeyName);
								// GetValue(null) reads the key's default value. The directory
								// fields below append to it directly, so it is expected to end
								// with a backslash.
								v.InstallDir = (string)installKey.GetValue(null);
								// For Version4.2 this gives VersionId 20042, DisplayName 2004
								// Volume 2 followed by the install type in parentheses, and
								// AssemblyNameVersion v4.2.
								v.VersionId = "200" + currentVersion.Substring(7).Replace(".", "");
								v.DisplayName = "200" + currentVersion.Substring(7,1) + " Volume " + currentVersion.Substring(9,1) + " (" + installType + ")";
								v.Namespace = "Infragistics200" + currentVersion.Substring(7,1) + "Volume" + currentVersion.Substring(9,1);
								v.AssemblyNameVersion = "v" + currentVersion.Substring(7);

								v.WinHklm		= "hklm\\Infragistics.WinAssemblies." + v.VersionId;
								v.WebHklm		= "hklm\\Infragistics.WebAssemblies." + v.VersionId;
								v.WebDesignHklm	= "hklm\\Infragistics.WebAssemblies.Design." + v.VersionId;

								// Only a clr2.0 child gets the .CLR20 suffix on all three HKLM key
								// names, matching what CreateVersion does for CLR2.0.
								if(installKeyName.ToLower() == "clr2.0")
								{
									v.WinHklm = v.WinHklm + ".CLR20";
									v.WebHklm = v.WebHklm + ".CLR20";
									v.WebDesignHklm = v.WebDesignHklm + ".CLR20";
								}


								v.WinDir = v.InstallDir + "windows forms\\bin";
								v.WebDir = v.InstallDir + "asp.net\\bin";
								v.DesignDir = v.InstallDir + "asp.net\\bin\\design";
								oList.Add(v);
							}
						}
						else
						{
							// With no per-CLR children the fields are the same as above, except
							// that the display name has no install type and no .CLR20 suffix is
							// added.
							v = new Version(oKey.Name + "\\" + currentVersion);
							v.KeyName = currentVersion;
							v.InstallDir = (string)version.OpenSubKey("InstallDir").GetValue(null);
							v.VersionId = "200" + currentVersion.Substring(7).Replace(".", "");
							v.DisplayName = "200" + currentVersion.Substring(7,1) + " Volume " + currentVersion.Substring(9,1);
							v.Namespace = "Infragistics200" + currentVersion.Substring(7,1) + "Volume" + currentVersion.Substring(9,1);
							v.AssemblyNameVersion = "v" + currentVersion.Substring(7);
							v.WinHklm = "hklm\\Infragistics.WinAssemblies." + v.VersionId;
							v.WebHklm = "hklm\\Infragistics.WebAssemblies." + v.VersionId;
							v.WebDesignHklm = "hklm\\Infragistics.WebAssemblies.Design." + v.VersionId;
							v.WinDir = v.InstallDir + "windows forms\\bin";
							v.WebDir = v.InstallDir + "asp.net\\bin";
							v.DesignDir = v.InstallDir + "asp.net\\bin\\design";
							oList.Add(v);
						}

					}
				}
			}

			// Add NetAdvantage
			oKey = Registry.ClassesRoot.OpenSubKey(@"Infragistics\NetAdvantage\Net\Full");
			// Second-layout entries are collected separately so that Winforms entries can be
			// merged into ASP.NET entries with the same display name before all of them are
			// appended to oList.
			ArrayList winList = new ArrayList();
			if(oKey!=null)
			{
				object[] displayNameParts;
				oKey = Registry.ClassesRoot.OpenSubKey(@"Infragistics\NetAdvantage\Net\Full");
				if(oKey!=null)
				{
					RegistryKey aspKey = oKey.OpenSubKey("ASP.NET");
					if(aspKey!=null)
					{
						string[] clrKeys = aspKey.GetSubKeyNames();
						foreach(string clrKey in clrKeys)
						{
							string installType = "CLR1.x";
							// A folder named clr2x (any case) is labelled CLR2.0, which also makes
							// CreateVersion add the .CLR20 suffix; every other folder is labelled
							// CLR1.x.
							if(clrKey.ToLower() == "clr2x")
								installType = "CLR2.0";

							RegistryKey clrKeyKey = aspKey.OpenSubKey(clrKey);
							string[] keys = clrKeyKey.GetSubKeyNames();
							foreach(string keyname in keys)
							{
								// Subkeys without an InstallDir child are skipped.
								RegistryKey installDir = clrKeyKey.OpenSubKey(keyname + @"\InstallDir");
								if(installDir != null)
								{
									string installPath = (string)installDir.GetValue(null);
									winList.Add(CreateVersion(clrKeyKey.Name, keyname, installPath, installType));
								}
							}
						}
					}
					aspKey = null;

					RegistryKey presentationKey = oKey.OpenSubKey("Winforms");
					if(presentationKey!=null)
					{
						string[] clrKeys = presentationKey.GetSubKeyNames();
						foreach(string clrKey in clrKeys)
						{
							RegistryKey clrKeyKey = presentationKey.OpenSubKey(clrKey);
							string[] keys = clrKeyKey.GetSubKeyNames();
							string installType = "CLR1.x";
							if(clrKey.ToLower() == "clr2x")
								installType = "CLR2.0";

							foreach(string keyname in keys)
							{
								RegistryKey installDir = clrKeyKey.OpenSubKey(keyname + @"\InstallDir");
								if(installDir != null)
								{
									string installPath = (string)installDir.GetValue(null);

									bool found = false;

									// Rebuilds the display name CreateVersion would give to find
									// an ASP.NET entry for the same release and CLR. For example,
									// Version4.2 under clr2x gives 2004 Volume 2 (CLR2.0).
									displayNameParts = new object[] { "200", keyname.Substring(7,1), " Volume ", keyname.Substring(9,1), " (", installType, ")" };
									string displayName = string.Concat(displayNameParts);
									foreach(Version winVersion in winList)
									{
										if(winVersion.DisplayName == displayName)
										{
											// A match only has its WinDir pointed at this install
											// path. A release found only under Winforms becomes a
											// new entry.
											winVersion.WinDir = installPath + "windows forms\\bin";
											found = true;
											break;
										}
									}
									if(!found)
										winList.Add(CreateVersion(clrKeyKey.Name, keyname, installPath, installType));
								}
							}
						}
					}
					
					// Appended after all first-layout entries, with ASP.NET-derived ones first in
					// registry order.
					foreach(Version winVersion in winList)
						oList.Add(winVersion);
				}
				Version[] returnArray = new Version[(uint)oList.Count];
				oList.CopyTo(returnArray);
				return returnArray;
			}

			Version[] returnArray2 = new Version[(uint)oList.Count];
			oList.CopyTo(returnArray2);
			return returnArray2;
		}

		/// <summary>
		/// Shared builder for second-layout entries. keyName must have the Version4.2 shape,
		/// because the fixed Substring offsets throw ArgumentOutOfRangeException on shorter names.
		/// clrVersion is the display label, and only CLR2.0 (any case) adds the .CLR20 suffix.
		/// </summary>
		static Version CreateVersion(string parentName, string keyName, string installDir, string clrVersion)
		{
			Version v = new Version();
			v = new Version(parentName + "\\" + keyName);
			v.KeyName = keyName;
			v.InstallDir = installDir;
			v.VersionId = "200" + keyName.Substring(7).Replace(".", "");
			v.DisplayName = "200" + keyName.Substring(7,1) + " Volume " + keyName.Substring(9,1) + " (" + clrVersion + ")";
			v.Namespace = "Infragistics200" + keyName.Substring(7,1) + "Volume" + keyName.Substring(9,1);
			v.AssemblyNameVersion = "v" + keyName.Substring(7);
			v.WinHklm = "hklm\\Infragistics.WinAssemblies." + v.VersionId;
			v.WebHklm = "hklm\\Infragistics.WebAssemblies." + v.VersionId;
			v.WebDesignHklm = "hklm\\Infragistics.WebAssemblies.Design." + v.VersionId;
			v.WinDir = v.InstallDir + "windows forms\\bin";
			v.WebDir = v.InstallDir + "asp.net\\bin";
			v.DesignDir = v.InstallDir + "asp.net\\bin\\design";
			if(clrVersion.ToLower() == "clr2.0")
			{
				v.WinHklm = v.WinHklm + ".CLR20";
				v.WebHklm = v.WebHklm + ".CLR20";
				v.WebDesignHklm = v.WebDesignHklm + ".CLR20";
			}
			return v;
		}

		/// <summary>
		/// Creates a Version object from the values supplied from the command line
		/// </summary>
		/// <param name="installDir">The install directory for Netadvantage</param>
		/// <param name="versionId">The version id for Netadvantage e.g 20043</param>
		/// <param name="assemblyNameVersion">The assembly name version number e.g Infragistics.Win.v2004.3 would be assemblyNameVersion 2004.3</param>
		public static Version CreateCommandLineVersion(string installDir, string versionId, string assemblyNameVersion)
		{
			// Trims the inputs and guarantees a trailing backslash on InstallDir so the subfolder
			// paths join correctly; for example, C:\X becomes C:\X\ and WinDir becomes
			// C:\X\windows forms\bin. The namespace takes characters 3 and 4 of the untrimmed
			// versionId, so 20043 gives a namespace ending in 2004Volume3, and versionId needs at
			// least five characters. DisplayName is not set here.
			Version v = new Version(installDir);
			v.InstallDir = installDir.Trim().EndsWith("\\") ? installDir.Trim() : installDir.Trim() + "\\";
			v.VersionId		= versionId.Trim();
			v.AssemblyNameVersion = "v" + assemblyNameVersion.Trim();
			v.Namespace = "Infragistics" + "200" + versionId.Substring(3,1) + 
				"Volume" + versionId.Substring(4,1);

			v.WinHklm = "hklm\\Infragistics.WinAssemblies." + v.VersionId;
			v.WebHklm = "hklm\\Infragistics.WebAssemblies." + v.VersionId;
			v.WebDesignHklm = "hklm\\Infragistics.WebAssemblies.Design." + v.VersionId;
			
			v.WinDir		= v.InstallDir + "windows forms\\bin";
			v.WebDir		= v.InstallDir + "asp.net\\bin";
			v.DesignDir		= v.InstallDir + "asp.net\\bin\\design";
			return v;
		}

		public static Version CreateOverrideVersion(string WinAsmDir, string WebAsmDir)
		{
			// Used when assembly folders are given directly. Only the Win and Web folders and a
			// fixed namespace are set. The HKLM keys are empty strings, so catalog entries built
			// from this version carry an empty AssemblyFolderKey. DesignDir is not assigned here.
			Version v = new Version();
			v.WinDir		= WinAsmDir;
			v.WebDir		= WebAsmDir;
			v.Namespace = "InfragisticsNetAdvantage";

			v.WinHklm		= "";
			v.WebHklm		= "";
			v.WebDesignHklm = "";
			return v;
		}

		/// <summary>
		/// Both of these helpers just read UpgradeVersion, so they throw if it is unset.
		/// </summary>
		private string GetLatestNAInstallFolder()
		{
			return UpgradeVersion.InstallDir;
		}

		private string GetLatestVersion()
		{
			return UpgradeVersion.VersionId;
		}

		/// <summary>
		/// When pre20042 is true, scans targetDirectory itself and tags every match with the Win
		/// HKLM key. Otherwise targetDirectory is only checked for existence, and the version's
		/// WinDir, WebDir and DesignDir are scanned, each tagged with its own HKLM key. Missing
		/// subfolders are skipped silently.
		/// </summary>
		public void FindInDirectory(string targetDirectory, string searchPattern, bool pre20042)
		{
			if(!System.IO.Directory.Exists(targetDirectory))
			{
				// A missing directory is reported and nothing is added; CreateXml then moves on to
				// its next directory.
				MessageBox.Show(null, "Directory does not exist: \n" + targetDirectory , "Error", MessageBoxButtons.OK);
				return;
			}

			try
			{
				string latestVersion = GetLatestVersion();

				if(pre20042)
				{
					string[] fileNames = System.IO.Directory.GetFiles(targetDirectory, searchPattern);
					foreach(string fileName in fileNames)
						AddAssemblyNode(fileName, UpgradeVersion.WinHklm, latestVersion);
				}
				else
				{
					if(System.IO.Directory.Exists(UpgradeVersion.WinDir))
					{
						string[] fileNames = System.IO.Directory.GetFiles(UpgradeVersion.WinDir, searchPattern);
						foreach(string fileName in fileNames)
							AddAssemblyNode(fileName, UpgradeVersion.WinHklm, latestVersion);
					}
					if(System.IO.Directory.Exists(UpgradeVersion.WebDir))
					{
						string[] fileNames = System.IO.Directory.GetFiles(UpgradeVersion.WebDir, searchPattern);
						foreach(string fileName in fileNames)
							AddAssemblyNode(fileName, UpgradeVersion.WebHklm, latestVersion);
					}
					if(System.IO.Directory.Exists(UpgradeVersion.DesignDir))
					{
						string[] fileNames = System.IO.Directory.GetFiles(UpgradeVersion.DesignDir, searchPattern);
						foreach(string fileName in fileNames)
							AddAssemblyNode(fileName, UpgradeVersion.WebDesignHklm, latestVersion);
					}
				}
			}
			catch
			{
				// Any exception from a scan or from AddAssemblyNode, such as having no catalog
				// document yet, is reported as a broken installation and stops the remaining
				// folders. Entries already appended stay in the document.
				MessageBox.Show("NetAdvantage " + UpgradeVersion.DisplayName + " is not properly installed on your machine...");
			}
		}

		/// <summary>
		/// Same three-folder scan as the non-pre20042 branch of FindInDirectory, but without the
		/// root directory check; pre20042 is not read.
		/// </summary>
		public void FindInDirectoryOverride(string searchPattern, bool pre20042)
		{
			try
			{
				string latestVersion	= GetLatestVersion();

				if(System.IO.Directory.Exists(UpgradeVersion.WinDir))
				{
					string[] fileNames = System.IO.Directory.GetFiles(UpgradeVersion.WinDir, searchPattern);
					foreach(string fileName in fileNames)
						AddAssemblyNode(fileName, UpgradeVersion.WinHklm, latestVersion);
				}
				if(System.IO.Directory.Exists(UpgradeVersion.WebDir))
				{
					string[] fileNames = System.IO.Directory.GetFiles(UpgradeVersion.WebDir, searchPattern);
					foreach(string fileName in fileNames)
						AddAssemblyNode(fileName, UpgradeVersion.WebHklm, latestVersion);
				}
				if(System.IO.Directory.Exists(UpgradeVersion.DesignDir))
				{
					string[] fileNames = System.IO.Directory.GetFiles(UpgradeVersion.DesignDir, searchPattern);
					foreach(string fileName in fileNames)
						AddAssemblyNode(fileName, UpgradeVersion.WebDesignHklm, latestVersion);
				}
			}
			catch
			{
				MessageBox.Show("NetAdvantage " + UpgradeVersion.DisplayName + " is not properly installed on your machine...");
			}
		}

		/// <summary>
		/// Appends one Assembly element under the root's Assemblies element. The file name must
		/// contain .dll (case-sensitive), because Name is the text before its first occurrence; for
		/// example, Foo.Win.v4.2.dll gives Name Foo.Win.v4.2 and SearchName foo.win.v4.2. HintPath
		/// holds the full path and AssemblyFolderKey the given hklm string. Name must stay the
		/// first child, because FindAssemblyNode reads FirstChild.
		/// </summary>
		public void AddAssemblyNode(string assembly, string hklm, string latestVersion)
		{
			FileInfo fi			= new FileInfo(assembly);
			XmlDocument doc		= Document;

			XmlNamespaceManager mapping = new XmlNamespaceManager(doc.NameTable);
			mapping.AddNamespace("ns1", "ns://devcenter.infragistics.com");

			// The root element is named after UpgradeVersion.Namespace, so the version must not
			// change between building the document and adding to it, or this lookup returns null.
			XmlNode assembliesNode	= doc.SelectSingleNode("/ns1:" + UpgradeVersion.Namespace + "/ns1:Assemblies", mapping);
			XmlElement assemb	= doc.CreateElement("ns1", "Assembly", "ns://devcenter.infragistics.com");
			assembliesNode.AppendChild(assemb);

			XmlElement name			= assemblyList.CreateElement("Name", "ns://devcenter.infragistics.com");
			assemb.AppendChild(name);
			XmlText nametext		= assemblyList.CreateTextNode(fi.Name.Substring(0, fi.Name.IndexOf(".dll")));
			name.AppendChild(nametext);

			XmlElement SearchName	= assemblyList.CreateElement("SearchName", "ns://devcenter.infragistics.com");
			assemb.AppendChild(SearchName);
			XmlText searchnametext	= assemblyList.CreateTextNode(fi.Name.Substring(0, fi.Name.IndexOf(".dll")).ToLower());
			SearchName.AppendChild(searchnametext);

			XmlElement hintpath		= assemblyList.CreateElement("HintPath", "ns://devcenter.infragistics.com");
			assemb.AppendChild(hintpath);
			XmlText hinttext		= assemblyList.CreateTextNode(fi.FullName);
			hintpath.AppendChild(hinttext);

			XmlElement akey			= assemblyList.CreateElement("AssemblyFolderKey", "ns://devcenter.infragistics.com");
			assemb.AppendChild(akey);
			XmlText keytext			= assemblyList.CreateTextNode(hklm);
			akey.AppendChild(keytext);
		}

		/// <summary>
		/// Starts a new catalog, discarding any previous one, with root UpgradeVersion.Namespace
		/// and an empty Assemblies child in the shared namespace. The root must exist before
		/// scanning, because AddAssemblyNode finds Assemblies through it.
		/// </summary>
		public void CreateXml()
		{		
			assemblyList = new XmlDocument();
			
			assemblyList.CreateXmlDeclaration("1.0", "utf-8","no");
			XmlElement root = assemblyList.CreateElement(UpgradeVersion.Namespace, "ns://devcenter.infragistics.com");
			assemblyList.AppendChild(root);

			Key.GetSubKeyNames();
			string latestVersion = GetLatestVersion();
			
			XmlElement assemblies = assemblyList.CreateElement("Assemblies", "ns://devcenter.infragistics.com");
			root.AppendChild(assemblies);

			// Older releases are scanned directory by directory from OldVersionDirs with a single
			// HKLM key; newer ones are scanned from the subfolders of the install folder.
			if(UpgradeVersion.IsPre20042)
			{
				string[] targetDirs = UpgradeVersion.OldVersionDirs;
				foreach(string targetDir in targetDirs)
				{
					this.FindInDirectory(targetDir, "Infragistics*.dll", true);
				}
			}
			else
			{
				FindInDirectory(GetLatestNAInstallFolder(), "Infragistics*.dll", false);
			}
		}

		/// <summary>
		/// Same document setup as CreateXml, but it scans only the folders held in UpgradeVersion,
		/// as built by CreateOverrideVersion.
		/// </summary>
		public void CreateXmlWithOverrride()
		{		
			assemblyList = new XmlDocument();
			
			assemblyList.CreateXmlDeclaration("1.0", "utf-8","no");
			XmlElement root = assemblyList.CreateElement(UpgradeVersion.Namespace, "ns://devcenter.infragistics.com");
			assemblyList.AppendChild(root);
			XmlElement assemblies = assemblyList.CreateElement("Assemblies", "ns://devcenter.infragistics.com");
			root.AppendChild(assemblies);
			this.FindInDirectoryOverride("Infragistics*.dll", false);
		}

		/// <summary>
		/// Returns the catalog Assembly element for a referenced assembly name, or null. The name
		/// is reduced to a base name without its .v version part, in two spellings: one with the
		/// 2-prefixed product name and one without. Candidates are those whose SearchName starts
		/// with either spelling. A candidate matches when its base before .v has the same length
		/// and text, and when both names or neither contain design.
		/// </summary>
		public XmlNode FindAssemblyNode(string assemblyName)
		{
			if(assemblyList == null)
				CreateXml();
			XmlDocument doc = assemblyList;
			XmlNamespaceManager mapping = new XmlNamespaceManager(doc.NameTable);
			mapping.AddNamespace("ns1", "ns://devcenter.infragistics.com");
			XmlNodeList xn = null;

			int length = 0;
			int length2 = 0;
			string searchName = assemblyName.ToLower();
			string origSearchName = assemblyName.ToLower();

			// Check if version needs to be stripped off because this is explicitly for the U/G to find
			string[] parseForVersion = assemblyName.ToLower().Split(',')[0].Split('.');
			string replacementVersion = "";
			try{int versionNumber = int.Parse(parseForVersion[parseForVersion.Length-1]);}
			catch{replacementVersion = parseForVersion[parseForVersion.Length-1];}


			// When the name contains the 2-prefixed form, origSearchName is cut at .v and
			// searchName is rebuilt without that form by dropping the first 13 characters. The
			// name must contain .v here, or Substring throws.
			if ((assemblyName.ToLower().IndexOf("infragistics2")) > -1)
			{
				// Have to do this because dll might have been compiled with the wrong name in which case a version might have been stripped
				origSearchName = origSearchName.Substring(0, origSearchName.IndexOf(".v"));
				// Get the dll name from the dll name which might or might not have a version number that matches what was in the dll name
				string temp = searchName.Substring(13);
				searchName = "infragistics" + temp.Substring(0, temp.IndexOf(".v"));
			}
			else
			{
				// Otherwise the 2-prefixed spelling is derived by the same 13-character cut, and
				// the .v positions of both spellings are recorded for truncation below.
				origSearchName = "infragistics2." + searchName.Substring(13);
				length = searchName.ToLower().IndexOf(".v");
				length2 = origSearchName.ToLower().IndexOf(".v");
			}
			
			// length is still 0 after the first branch, so only the second branch truncates here.
			// A name without .v (IndexOf returns -1) keeps its full lengths, which must then equal
			// the candidate's .v position.
			if(length > 0)
			{
				searchName = searchName.Substring(0, length);
				origSearchName = origSearchName.Substring(0, length2);
			}
			else
			{
				length = searchName.Length;
				length2 = origSearchName.Length;
			}
			xn = doc.SelectNodes(string.Format("/ns1:" + UpgradeVersion.Namespace + "/ns1:Assemblies/ns1:Assembly[starts-with(ns1:SearchName,'{0}') or starts-with(ns1:SearchName,'{1}')]", searchName, origSearchName), mapping);

			XmlNode matchingNode = null;
			// The first candidate in document order that passes is returned, so catalog order
			// decides ties.
			foreach(XmlNode child in xn)
			{
				// FirstChild is the Name element written by AddAssemblyNode; every catalog name is
				// expected to contain .v for the Substring below.
				string candidateName = child.FirstChild.InnerText;
				int iv = candidateName.IndexOf(".v");

				string b = candidateName.Substring(0, iv).ToLower();
				if(iv == length || iv == length2)
				{
					if(assemblyName.ToLower().IndexOf("design") < 0 && candidateName.ToLower().IndexOf("design") < 0)
					{
						if(b.ToLower() == searchName || b.ToLower() == origSearchName)
						{
							if(replacementVersion.Length > 0 && candidateName.ToLower().IndexOf(replacementVersion) == -1)
								continue;
							matchingNode = child;
							break;
						}
					}
					else if(assemblyName.ToLower().IndexOf("design") > 0 && candidateName.ToLower().IndexOf("design") > 0)
					{
						if(b.ToLower() == searchName || b.ToLower() == origSearchName)
						{
							matchingNode = child;
							break;
						}
					}
				}
			}

			return matchingNode;
		}

		/// <summary>
		/// Same object as assemblyList, and null until a catalog has been built.
		/// </summary>
		public XmlDocument Document
		{
			get{return assemblyList;}
		}
	}
}
