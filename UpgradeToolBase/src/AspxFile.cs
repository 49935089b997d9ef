/*
 * Upgrades ASP.NET pages and the web.config files beside them by rewriting each Register directive
 * to the assembly name and version found through the registry browser. UpgradeCLR2 takes a root
 * folder, and TraverseDirectory walks it, pointing FileName at each page, control, master, skin or
 * web.config file before calling Upgrade, and strips matching lines from .licx files. Upgrade
 * loads the text, updates the folder's web.config, rewrites the directives in memory and then
 * saves once. State carried between calls on one instance is wc, backedUpConfigs, bSuccess and the
 * read-only choice held in Utility.OverwriteReadOnly.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Diagnostics;
using ReportGenerator;
using System.Globalization;
using System.Reflection;

namespace UpgradeToolBase
{
	/// <summary>
	/// Summary description for AspxFile.
	/// </summary>
	public class AspxFile
	{
        private int _ProjID;
        public int ProjID
        {
            get { return _ProjID;  }
            set { _ProjID = value;  }
        }

        private string _FileName;
		public string FileName
		{
			get {return _FileName;}
			set {_FileName = value;}
		}

	    private ReportGenerator.QAReport _report = Utility.GetReportObject();
		public ReportGenerator.QAReport report
		{
			get {return _report;}
			set {_report = value;}
		}

		private string _fileContent;

		public string fileContent
		{
			get {return _fileContent;}
			set {_fileContent = value;}
		}

		private bool _AddToConfig = false;
		public bool AddToConfig
		{
			get {return _AddToConfig;}
			set {_AddToConfig = value;}
		}

		private bool _AddAsmToConfig = false;
		public bool AddAsmToConfig
		{
			get {return _AddAsmToConfig;}
			set {_AddAsmToConfig = value;}
		}

        private bool _AddWebUIShared = false;
        public bool AddWebUIShared
        {
            get { return _AddWebUIShared; }
            set { _AddWebUIShared = value; }
        }

        /// <summary>
        /// Set by Load and reused by Save, so the file is written back in the encoding it was read
        /// in.
        /// </summary>
        public System.Text.Encoding _fileEncoding = null;
        public System.Text.Encoding fileEncoding
        {
            get { return _fileEncoding; }
            set { _fileEncoding = value; }
        }

		/// <summary>
		/// Kept between Upgrade calls so that pages under one config's folder share it; Upgrade
		/// replaces it for pages outside that folder.
		/// </summary>
		public WebConfig _wc = new WebConfig();
		public WebConfig wc
		{
			get {return _wc;}
			set {_wc = value;}
		}

		private RegBrowser _rb = Utility.GetRegBrowser();
		public RegBrowser rb
		{
			get {return _rb;}
		}
 
		private FileLogger _logger = Utility.GetLogger();
		public FileLogger logger
		{
			set {_logger = value;}
		}

		/// <summary>
		/// Save sets this; it is false after a read-only file was left unwritten, and Upgrade
		/// copies only a true value to Utility.bSuccess.
		/// </summary>
		public bool bSuccess = true;
		/// <summary>
		/// Full paths of configs this instance has already backed up, so later pages in the same
		/// folder do not back up an edited copy.
		/// </summary>
		private System.Collections.ArrayList backedUpConfigs = new System.Collections.ArrayList();

		public AspxFile()
		{
			_logger = Utility.GetLogger();
			_rb = Utility.GetRegBrowser();
		}

		/// <summary>
		/// FileName must be set before the call; the flags are stored in fields because
		/// UpdateRegisterDirective reads them from there.
		/// </summary>
		public void Upgrade(bool backup, bool AddToConfig, bool AddAsmToConfig, bool AddWebUIShared)
		{
			report = Utility.GetReportObject();
			this.AddToConfig = AddToConfig;
			this.AddAsmToConfig = AddAsmToConfig;
            this.AddWebUIShared = AddWebUIShared;

			// A missing file is only reported: nothing is loaded, no config is touched and nothing
			// is saved.
			if (!System.IO.File.Exists(FileName))
			{
				report.AddReportData(ProjID, FileName, "File does not exists", false, ReportDataType.Aspx);
				return;
			}
			Load();
			// A config loaded for an earlier page applies only to pages in its own folder or below it.
			string pageFolder = Path.GetDirectoryName(Path.GetFullPath(FileName)) + Path.DirectorySeparatorChar;
			// For example, with config C:\Site\web.config, page C:\site\admin\a.aspx gives
			// "c:\site\admin\", which starts with "c:\site\", so the config is kept, while
			// C:\Site2\b.aspx does not match because of the trailing separator.
			if (wc.filename.Length > 0 && !pageFolder.ToLower().StartsWith((Path.GetDirectoryName(wc.filename) + Path.DirectorySeparatorChar).ToLower()))
			{
				wc = new WebConfig();
			}
			wc.report = report;
			wc.AddRegTag = AddToConfig;
			wc.ProjID = _ProjID;


			FileInfo fi = new FileInfo(FileName);

            // find "Web.Config" in the same directory and update it accordingly
			// according to the tags that we found in the aspx file.
            DirectoryInfo di = new DirectoryInfo( fi.DirectoryName );
            // Only the page's own folder is searched; the lowercase comparison matches any casing
            // of the name.
            FileInfo[] fis = di.GetFiles();
            foreach(FileInfo finfo in fis)
            {
                if( finfo.Name.ToLower() == "web.config" )
                {
                    wc.LoadWebConfig( finfo.FullName );
                    wc.UpdateConfig();

					wc.AddRegTag = AddToConfig;
					// The shared assembly is added only for that upgrade version and only when the
					// caller asks for it.
					if (_rb.UpgradeVersion.Is20053)
					{
                        if(AddWebUIShared)
						{
							wc.AddAssembly("Infragistics.WebUI.Shared.v5.3");
						}
					}

					// The config is backed up once, before its first save, so the backup holds the original.
					if (!backedUpConfigs.Contains( finfo.FullName ))
					{
						Utility.Backup( finfo.FullName, backup, _logger );
						backedUpConfigs.Add( finfo.FullName );
					}
					wc.SaveWebConfig( finfo.FullName );
				}
			}

			Regex regRegister = new Regex(Utility.RegisterTagPattern, RegexOptions.IgnoreCase);

			// A file that is not upgradable keeps its directives and is not saved.
			if(Utility.IsFileUpgradable(fi))
			{
				MatchCollection mcRegister = regRegister.Matches(fileContent);
				foreach(Match m in mcRegister)
				{

					// need to do this first!
					// Check for Chart. If its a chart throw it away.
					string s = m.Value.ToString();
					// Chart directives are removed from fileContent inside the check and are then
					// skipped.
					if(IsChartConsolidation(s))
					{
						continue;
					}

					Regex regAssembly;
					Regex regNamespace;
					Regex regTagPrefix;

					// The capture stops at the first comma, space or quote, so Assembly="Foo.Bar,
					// Version=1.0" matches as Assembly="Foo.Bar.
					regAssembly = new Regex(@"Assembly=""([^,\s""]+)", _rb.UpgradeVersion.FXVariantRegexOptions);
					regNamespace = new Regex(@"Namespace=""([^""]+)""", _rb.UpgradeVersion.FXVariantRegexOptions);
					regTagPrefix = new Regex(@"TagPrefix=""([^""]+)""", _rb.UpgradeVersion.FXVariantRegexOptions);

					Match mAssembly = regAssembly.Match(m.Value.ToString());
					Match mNamespace = regNamespace.Match(m.Value.ToString());
					Match mTagPrefix = regTagPrefix.Match(m.Value.ToString());

					// The +2 skips the equals sign and quote: in Assembly="Foo.Bar the "=" is at
					// 8, the name starts at 10, and the length 17 leaves the 7 characters Foo.Bar.
					int iAssemblyNameStart = mAssembly.Value.ToString().IndexOf("=")+2;
					int iValueLength = mAssembly.Value.ToString().Length;
					
					string OldName = mAssembly.Value.ToString().Substring(iAssemblyNameStart,iValueLength-iAssemblyNameStart);

					XmlNode node = _rb.FindAssemblyNode(OldName.ToLower());

					if(node == null)
					{
						// The directive is left as it was when the registry has no entry for its
						// assembly.
						report.AddReportData(ProjID, FileName, OldName + " : No such assembly exists", false, ReportDataType.Aspx);
					}
					else
					{
						UpdateRegisterDirective(node, mTagPrefix, mNamespace, m.Value.ToString(), OldName, wc.filename);
					}
				}
				// The page is saved once after all directives have been handled, even if none
				// matched.
				Save(backup);
			}
			if (bSuccess)
			{
				Utility.bSuccess = true;
			}
		}

		/// <summary>
		/// Here FileName holds a root folder, and TraverseDirectory overwrites it with each file it
		/// upgrades.
		/// </summary>
		public void UpgradeCLR2(bool backup, bool AddToConfig, bool AddAsmToConfig, bool WebUIShared)
		{
			report = Utility.GetReportObject();
			report.AddReportData(_ProjID, FileName, null, true, ReportDataType.Project);

			DirectoryInfo di = new DirectoryInfo(FileName);
			FileInfo[] fis = di.GetFiles();

			AddWebUIShared = WebUIShared;

			// The exclusion list is checked for the root folder only, not for each subfolder.
			if(!ExclusionList.isInList(FileName))
			{
				TraverseDirectory(FileName, backup, AddToConfig, AddAsmToConfig, WebUIShared);
			}

			if (bSuccess)
			{
				Utility.bSuccess = true;
			}
		}

		/// <summary>
		/// Reads the file with the current ANSI code page. If that code page is not supported it
		/// falls back to UTF-8, and on any other error to ASCII; a byte-order mark overrides it.
		/// Save writes with the encoding the file was read in.
		/// </summary>
		private void Load()
		{			
			try
			{
				fileEncoding = System.Text.Encoding.GetEncoding( System.Globalization.CultureInfo.CurrentCulture.TextInfo.ANSICodePage );
			}
			catch ( System.NotSupportedException )
			{
				fileEncoding = System.Text.Encoding.UTF8;
			}
			catch ( System.Exception )
			{
				fileEncoding = System.Text.Encoding.ASCII;
			}

			// The reader can detect a byte-order mark, so CurrentEncoding is read after ReadToEnd,
			// once that detection has run.
			StreamReader sr = new StreamReader(FileName, fileEncoding);
			fileContent = sr.ReadToEnd();
			fileEncoding = sr.CurrentEncoding;
			sr.Close();
		}

		private void Save(bool backup)
		{
			try
			{
				bool WriteFile = false;
			
				// A read-only file is written only after the user agrees, or when "yes to all" was
				// chosen earlier.
				if (Utility.IsFileReadOnly(FileName))
				{
					FileAttributes att = System.IO.File.GetAttributes(FileName);
					if (Utility.OverwriteReadOnly == OverwriteReadOnly.NotSet)
					{
						ReadOnly dlg = new ReadOnly(FileName);
						DialogResult res = dlg.ShowDialog();
                        switch (res)
                        {
                            // OK writes this file only, Yes writes it and sets yes-to-all, No
                            // skips it, and Cancel or closing the dialog skips it and sets
                            // no-to-all.
                            case System.Windows.Forms.DialogResult.OK:
                                WriteFile = true;
                                System.IO.File.SetAttributes(FileName, att & (~FileAttributes.ReadOnly));
                            break;
                            case System.Windows.Forms.DialogResult.Yes:
                                WriteFile = true;
                                System.IO.File.SetAttributes(FileName, att & (~FileAttributes.ReadOnly));
                                Utility.OverwriteReadOnly = OverwriteReadOnly.YesToAll;
                                break;
                            case System.Windows.Forms.DialogResult.No:
                                WriteFile = false;
                            break;
                            case System.Windows.Forms.DialogResult.Cancel:
                            case System.Windows.Forms.DialogResult.None:
                                WriteFile = false;
                                Utility.OverwriteReadOnly = OverwriteReadOnly.NoToAll;
                            break;
                            default:
                                break;
                        }
						
					}
					else if (Utility.OverwriteReadOnly == OverwriteReadOnly.YesToAll)
					{
						// After yes-to-all the read-only flag is cleared without asking again;
						// after no-to-all WriteFile stays false.
						System.IO.File.SetAttributes(FileName, att & (~FileAttributes.ReadOnly));
					}
				
				}
				else
				{
					WriteFile = true;
				}

				if (WriteFile || Utility.OverwriteReadOnly == OverwriteReadOnly.YesToAll)
				{
					// The original is backed up just before it is overwritten.
					Utility.Backup(FileName, backup, _logger );
				
					StreamWriter sw = new StreamWriter(FileName, false, fileEncoding);
					sw.Write(fileContent);
					sw.Flush();
					sw.Close();
					bSuccess = true;
				}
				else
				{
					report.UpdateData(ProjID, FileName, "File Is Read Only", false);
					bSuccess = false;
				}
			}
			catch (Exception e)
			{
				// Errors are reported and shown, but bSuccess is left unchanged.
				report.UpdateData(ProjID, FileName, e.Message, false);
				MessageBox.Show(e.Message + ": " + FileName, "ERROR!", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private bool IsChartConsolidation(string s)
		{
			bool bChartConsolidation = false;
			if (_rb.UpgradeVersion.VersionId == "20051")
			{
				if ( s.ToLower().IndexOf("infragistics.ultrachart.core") > -1 ||
					s.ToLower().IndexOf("infragistics.ultrachart.data") > -1 ||
					s.ToLower().IndexOf("infragistics.ultrachart.render") > -1 ||
					s.ToLower().IndexOf("infragistics.ultrachart.resources.appearance") > -1 )
				{
					// The directive text itself is the pattern, and it is removed wherever it
					// occurs in the page.
					fileContent = Regex.Replace(fileContent, s, "",RegexOptions.IgnoreCase);
					bChartConsolidation = true;
				}
			}

			// This check runs as well as the one above, so both may match the same directive.
			if(_rb.UpgradeVersion.WebChartConsolidation2)
			{
				// this is for all major versions. April+.
				if ( s.ToLower().IndexOf("infragistics.ultrachart.core") > -1 ||
					s.ToLower().IndexOf("infragistics.ultrachart.render") > -1)
				{
					fileContent = Regex.Replace(fileContent, s, "",RegexOptions.IgnoreCase);
					bChartConsolidation = true;
				}
			}
			return bChartConsolidation;
		}

		private void UpdateRegisterDirective(XmlNode node, Match tagPrefixMatch, Match namespaceMatch, string s, string oldName, string WebConfigName)
		{
			// The third child of the registry node holds a file path whose version info supplies
			// the new assembly name and version.
			FileVersionInfo v = FileVersionInfo.GetVersionInfo(node.ChildNodes[2].InnerText);

			// InternalName loses its last four characters, so "Foo.dll" becomes "Foo"; the tag
			// prefix and namespace attributes are copied exactly as matched.
			string newReg = "<%@ Register " + tagPrefixMatch.Value.ToString() + " " + namespaceMatch.Value.ToString() + " Assembly=\"" + v.InternalName.Substring(0, v.InternalName.Length - 4 ) + ", Version=" + v.ProductVersion + ", Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb\" %>";
			if (!AddToConfig)
			{
				// Without AddToConfig the directive is rewritten in place in the page.
				fileContent = Regex.Replace(fileContent, s, newReg, RegexOptions.IgnoreCase);
			}
			else if (AddToConfig && wc.WebConfigXml != null)
			{
				// "TagPrefix=" and "Namespace=" with the opening quote are both 11 characters, so
				// TagPrefix="ab" gives ab" after Substring(11) and ab after the last character is
				// dropped.
				wc.AddRegisterDirective(v.InternalName.Substring(0, v.InternalName.Length - 4), 
					tagPrefixMatch.Value.Substring(11).Substring(0, tagPrefixMatch.Value.Substring(11).Length - 1), 
					namespaceMatch.Value.Substring(11).Substring(0, namespaceMatch.Value.Substring(11).Length - 1));
				// When the directive moves into the config, it is removed from the page.
				fileContent = Regex.Replace(fileContent, s, "", RegexOptions.IgnoreCase);
				if (!WebConfigName.Equals(""))
				{
					wc.SaveWebConfig(WebConfigName);
				}
			}
			// The assembly is added only when it is not already in the config, a config is loaded
			// and AddAsmToConfig is set.
			if (!wc.AssemblyInConfig(v.InternalName.Substring(0, v.InternalName.Length - 4)) && wc.WebConfigXml != null && AddAsmToConfig)
			{
				wc.AddAssembly(v.InternalName.Substring(0, v.InternalName.Length - 4));
				if (!WebConfigName.Equals(""))
				{
					wc.SaveWebConfig(WebConfigName);
				}
			}
			report.AddReportData(ProjID, FileName, oldName + " : Register directive Upgraded in .ASPX file", true, ReportDataType.Aspx);
		}

		private string BuildRegisterTag(string tagprefix, string nmspace, string assemblyname, string version)
		{
			// The tag prefix is inserted as given, so the caller passes the whole attribute; the
			// namespace and assembly are quoted here, and the tag ends with CRLF.
			return "<%@ Register " + 
				tagprefix + 
				" Namespace=\"" + 
				nmspace + "\" Assembly=\"" +
				assemblyname +  
				", Version=" + 
				version + 
				", Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb\" %>\r\n";
		}

		// this function might be useful later.
		private string GetPublicKeyToken(byte[] publicKeyToken)
		{
			// Each byte becomes two lowercase hex digits, so { 0x0A, 0xFF } gives "0aff".
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < publicKeyToken.Length; i++)
			{
				sb.Append(string.Format("{0:x2}", publicKeyToken[i]));
			}
			return sb.ToString();
		}

		public void TraverseDirectory(string path, bool backup, bool AddToConfig, bool AddAsmToConfig, bool WebUIShared)
		{
			DirectoryInfo di = new DirectoryInfo(path);
			FileInfo[] fis = di.GetFiles();

			// Files in a folder named "backup" in any casing are skipped, but its subfolders are
			// still walked.
			if ( di.Name.ToLower() != "backup" )
			{			
				foreach(FileInfo f in fis)
				{
					string extension = f.Extension.ToLower();
					if ((extension == ".aspx") ||
						(extension == ".ascx") ||
						(f.Name.ToLower() == "web.config") ||
						(extension == ".master") ||
						(extension == ".skin"))
					{
						_FileName = f.FullName;
						// Clearing the attributes removes the read-only flag, so Save does not ask
						// about these files.
						f.Attributes = FileAttributes.Normal;
						Upgrade(backup, AddToConfig, AddAsmToConfig, WebUIShared);
					}

                    // if it's a .licx file, go through and remove all infragistics line.
                    if(f.Extension.ToLower() == ".licx")
                    {
                        ClearLicx(f.FullName);
                    }

				}
			}
			string[] dirs;
			// Subfolders are handled after the current folder's files, depth first.
			dirs = System.IO.Directory.GetDirectories(path);
			foreach (string dir in dirs)
			{
				TraverseDirectory(dir, backup, AddToConfig, AddAsmToConfig, WebUIShared);
			}
		}

        public void ClearLicx(string filename)
        {
            StreamReader sr = new StreamReader(filename, Encoding.Default);
            string temp = sr.ReadLine();
            StringBuilder sb = new StringBuilder();

            while(temp != null)
            {
                // Each line containing this name in any casing is dropped; every kept line is
                // rewritten with CRLF, including the last.
                if(temp.ToLower().IndexOf("infragistics") == -1)
                {
                    sb.Append(temp + "\r\n");
                }

                temp = sr.ReadLine();
            }
            // The encoding is taken after reading, so a byte-order mark found by the reader is
            // kept when writing back.
            Encoding encoding = sr.CurrentEncoding;
            sr.Close();
            
            StreamWriter sw = new StreamWriter(filename, false, encoding);
            sw.Write(sb.ToString());
            sw.Close();
        }

	} // end AspxFile
}
