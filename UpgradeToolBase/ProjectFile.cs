/*
 * Upgrades one project file's references to newer assemblies found through a registry browser,
 * then upgrades the page, user control, master page, skin and license files the project lists.
 * Upgrade drives the work. LoadProject reads the file, adds an XML declaration on disk when none
 * exists, masks every ampersand, parses the text into _XmlDoc and an XPath navigator, and sets the
 * project type. For VS2002/VS2003 projects, _TempProject is a small template that GetSourceFiles
 * and GetProjectReferences fill with copies; for VS2005 projects it is the parsed file itself.
 * References are edited in _TempProject, SaveProjFile writes it back, and AspxFile and LicxFile
 * then handle the dependent files, with results going to a shared QAReport, logger and success
 * flags.
 */
using System;
using System.Data;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Text.RegularExpressions;
using System.Collections;
using System.Text;
using System.Diagnostics;
using ReportGenerator;

namespace UpgradeToolBase
{ 
	/// <summary>
	/// Holds the state of one project through a single LoadProject and Upgrade pass; most fields
	/// are filled by LoadProject and read by the later steps.
	/// </summary>
	public class ProjectFile
	{
		#region Private Members
		/// <summary>
		/// Token that replaces every '&amp;' before parsing and is turned back into '&amp;' in
		/// SaveProjFile for VS2002/VS2003 projects, so any text that already contains it would also
		/// become '&amp;' on save.
		/// </summary>
		internal const string AmpReplacement = "123THISISANAMP123";
		private int _ID;
		private string _FileName;
		private string _FilePath;
		/// <summary>
		/// Read-only XPath view of the masked content, used by SetProjectType to detect the format.
		/// </summary>
		private XPathDocument _ProjectDocument;
		/// <summary>
		/// The document that is actually edited and saved: the filled template for VS2002/VS2003,
		/// or the whole project for VS2005.
		/// </summary>
		private XmlDocument _TempProject; 
		private XPathNavigator _ProjectNavigator;
        public Encoding _fileEncoding;
        /// <summary>
        /// Raw project text; for VS2002/VS2003 the rebuilt References and Include sections are
        /// spliced into this text before it is written.
        /// </summary>
        private string _fileContent;
		private ProjectType _projecttype;
		private bool _AddWebUIShared;
		/// <summary>
		/// DOM of the masked content, the source of the Reference, File, Folder and
		/// EmbeddedResource elements.
		/// </summary>
		private XmlDocument _XmlDoc;
		/// <summary>
		/// Initialised from Utility when the object is built; Upgrade fetches the report and logger
		/// again after loading.
		/// </summary>
		public QAReport _report = Utility.GetReportObject();
		private RegBrowser _rb = Utility.GetRegBrowser();
		private FileLogger _logger = Utility.GetLogger();
		/// <summary>
		/// Skeleton for VS2002/VS2003 projects: empty References and Include elements that are
		/// filled with copies, whose OuterXml later replaces the matching sections of the raw text.
		/// </summary>
		private string _ReferenceDocCLR1 = "<?xml version=\"1.0\" encoding=\"Windows-1252\"?><VisualStudioProject><CSHARP><References></References><Files><Include></Include></Files></CSHARP></VisualStudioProject>";
		public bool bSuccess;
		/// <summary>
		/// Matches a comma-separated segment that contains the fixed prefix, an optional "2", any
		/// text, then ".v" and a digit; getAssemblyNameCLR2 uses it to pick the assembly name out
		/// of an Include string.
		/// </summary>
		private Regex AssemblyNamePattern = new Regex("Infragistics2?(.*).v\\d",RegexOptions.IgnoreCase);
		/// <summary>
		/// Matches "Version", an optional '=', and a digit-dot-digit run at each end, as in "
		/// Version=7.1.20071.40".
		/// </summary>
		private Regex AssemblyVersionPattern = new Regex("Version=?[0-9].?[0-9].+[0-9].?[0-9]",RegexOptions.IgnoreCase);
		/// <summary>
		/// Matches a whole self-closing File element whose RelPath holds one of the listed
		/// characters, such as &amp;, &lt;, &gt;, #, ? or :, followed by a BuildAction attribute.
		/// </summary>
		private Regex FileNodeInvalidXml = new Regex("<\\s*file(\\s*)relpath\\s*=\\s*\"(.*(&|/|<|>|\\||#|\\|:|\\?).*)\"\\s*buildaction\\s+=\\s+\".*\"(\\s*)/\\>", RegexOptions.IgnoreCase);
		/// <summary>
		/// Filled by IgnoreInvalidXml with the relpath text of each matched File element.
		/// </summary>
		private ArrayList InvalidFileNames = new ArrayList();
		private XmlNamespaceManager nsmgr;
		/// <summary>
		/// Namespace manager for the MSBuild query in GetProjectReferences, built on _TempProject's
		/// name table.
		/// </summary>
		private XmlNamespaceManager _context;

		#endregion

		#region Public Members
		public int ID
		{
			get {return _ID;}
			set {_ID = value;}
		}

		public string FileName
		{
			get {return _FileName;}
			set {_FileName = value;}
		}

		public string FilePath
		{
			get {return _FilePath;}
			set {_FilePath = value;}
		}

		public XPathDocument ProjectDocument
		{
			get {return _ProjectDocument;}
			set {_ProjectDocument = value;}
		}

		public XmlDocument TempProject
		{
			get {return _TempProject;}
			set {_TempProject = value;}
		}

		public XPathNavigator ProjectNavigator
		{
			get {return _ProjectNavigator;}
			set {_ProjectNavigator = value;}
		}
		private QAReport report
		{
			get {return _report;}
			set {_report = value;}
		}
        private Encoding fileEncoding
		{
			get { return _fileEncoding;}
			set {_fileEncoding = value;}
		}
		public string fileContent
		{
			get {return _fileContent;}
			set {_fileContent = value;}
		}
		public ProjectType projecttype
		{
			get {return _projecttype;}
			set {_projecttype = value;}
		}

		public bool AddWebUIShared
		{
			get {return _AddWebUIShared;}
			set{_AddWebUIShared = value;}
		}

		public XmlDocument XmlDoc
		{
			get {return _XmlDoc;}
			set {_XmlDoc = value;}
		}

		#endregion
		#region Constructor
		public ProjectFile()
		{
		}
		#endregion

		#region Upgrade Function
		/// <summary>
		/// Upgrade returns at once when FileName does not exist, without touching bSuccess.
		/// Otherwise it loads the project, rewrites matching references, saves the project, and
		/// only then upgrades the dependent page files and the license file.
		/// </summary>
		public void Upgrade(bool backup, bool AddToConfig, bool AddAsmToConfig, bool AddWebUIShared, bool dontUpdateHintPath)
		{
			//*******Checking if valid filename has been entered
			if(!System.IO.File.Exists(FileName)) 
			{
				return;
			}
			// Reset at the start so this run's result reflects only failures found in this pass.
			bSuccess = true;
			//*******Backup the file
			Utility.Backup(this._FileName,backup,_logger);
			//*******Create a report data and log
			LoadProject(_FileName);
			this.report = Utility.GetReportObject();
			report.AddReportData(ID,FileName,null,true,ReportDataType.Project);
			this._logger = Utility.GetLogger();
			//*******Set Web.Ui.Shared Flag if this is CLR2 upgrade
			this.AddWebUIShared = AddWebUIShared;
			//*******Get the references from the project file
			GetSourceFiles();
			// These nodes belong to _TempProject, so edits made through them end up in the
			// document that SaveProjFile writes.
			XmlNodeList nList = GetProjectReferences();
			//*******Update each reference
			for(int i = 0; i < nList.Count; i ++) 
			{
				string assemblyname = "";
				XmlNode NewNode = null;
				XmlNode node = nList[i];
				// VS2002/VS2003 Reference elements keep the assembly name in a Name attribute. The
				// check below is case-insensitive, so only names containing the prefix are looked
				// up.
				if( projecttype == ProjectType.VS2003||projecttype == ProjectType.VS2002)
				{
					//Conditional to Check if the Dll name has the Infragistics string
					if(node.Attributes["Name"].Value.ToLower().IndexOf("infragistics") > -1) 
					{
						assemblyname = node.Attributes["Name"].Value.ToString();
						NewNode = _rb.FindAssemblyNode(assemblyname.ToLower());
						// Chart assemblies that were merged into another assembly are removed from
						// the project by IsChartConsolidation instead of being updated.
						if(!IsChartConsolidation(node,assemblyname))
							UpdateReferences(node, NewNode, assemblyname, dontUpdateHintPath);
					
					}
				}
					//Process for CLR 2 Upgrade
				else if (projecttype == ProjectType.VS2005)
				{
					// The VS2005 Include value is a comma-separated identity string. A null result
					// means no segment matched the pattern, and the reference is left untouched.
					assemblyname = getAssemblyNameCLR2(node.Attributes["Include"].Value.ToString());
					if(assemblyname != null)
					{
						NewNode = _rb.FindAssemblyNode(assemblyname.ToLower());
						if(!IsChartConsolidation(node,assemblyname))
							UpgradeReferencesCLR2(node, NewNode, assemblyname, dontUpdateHintPath);
					}

				}
			}
			//*******Save the Project File
			SaveProjFile(backup,report);

			// Collects the relative paths of the page-type files that are upgraded one by one
			// below.
			ArrayList filelist = new ArrayList();
			if( projecttype == ProjectType.VS2003||projecttype == ProjectType.VS2002)
			{
				// Keeps entries that contain ".aspx" or ".ascx" but not ".aspx." or ".ascx.", so
				// "Default.aspx" is kept and "Default.aspx.cs" is skipped.
				nList = this._TempProject.SelectNodes("//File [(contains(@RelPath,'.aspx') and not(contains(@RelPath,'.aspx.')))"
					+ " or"
					+ "(contains(@RelPath,'.ascx') and not(contains(@RelPath,'.ascx.')))"
					+ " ]");
				foreach(XmlNode fileitem in nList)
				{
					string filename = fileitem.Attributes["RelPath"].Value.ToString();
					filelist.Add(filename);
				}
			}
			else
			{
				// Takes the node after the first child as the Project element, which relies on the
				// XML declaration that LoadProject ensures sits first.
				XmlNode projectNode = this._TempProject.FirstChild.NextSibling;
				foreach (XmlNode e in projectNode.ChildNodes)
				{
					if (e.Name == "ItemGroup")
					{
						foreach(XmlNode child in e.ChildNodes)
						{
							XmlAttribute att;
							att = child.Attributes["Include"];
							if(att != null)
							{
								string filename = att.Value;
								// Because && binds tighter than ||, the test is: aspx without
								// "aspx.", or ascx without "ascx.", or any name that contains
								// ".master" or ".skin", with no exclusion for those last two.
								if(filename.IndexOf(".aspx") > -1 && filename.IndexOf(".aspx.") < 0
									|| (filename.IndexOf(".ascx") > -1 && filename.IndexOf(".ascx.") < 0
									|| filename.IndexOf(".master") > -1 || filename.IndexOf(".skin") > -1))
								{
									filelist.Add(filename);
								}
							}
						}
					}
				}
			}
			{
				// One AspxFile instance is reused for every page; only its FileName changes
				// between iterations.
				AspxFile aspxfile;		
				aspxfile = new AspxFile();
				aspxfile.ProjID = this.ID;
				{
					FileInfo f = null;
					foreach (string filepath in filelist) 
					{
						f = new FileInfo(this.FileName);
						// Page paths are relative to the project folder and are joined with a
						// backslash.
						aspxfile.FileName = f.DirectoryName + "\\" + filepath;
						aspxfile.Upgrade(backup,AddToConfig,AddAsmToConfig,AddWebUIShared);
						// A failed page marks the whole project as failed, but the loop still goes
						// on to the remaining pages.
						if (!aspxfile.bSuccess) 
						{
							this.bSuccess = false;
						}
					}
					// The license file is processed after all pages, whatever their outcome.
					ClearLicxFile(report,backup);
					//*******Set the global project variable to have failed value
					if(!bSuccess)
					{
						// The global flag is only ever cleared here and never set back to true.
						Utility.bSuccess = false;
					}
				}
			}
		}


		#endregion
		#region Project Functions
		/// <summary>
		/// For VS2005 projects, this uses the first EmbeddedResource whose Include contains
		/// ".licx". Other project types assume licenses.licx sits next to the project. If no licx
		/// is found, the path stays empty and the upgrade is skipped. Errors are reported and shown
		/// in a message box, not rethrown.
		/// </summary>
		private void ClearLicxFile(QAReport report, bool backup)
		{
			//the licx is inside of project node for class project 
			//for both project types
			FileInfo f = new FileInfo(this.FileName);
			string licxfile = "";
			if(this._projecttype == ProjectType.VS2005)
			{
				XmlNodeList embeddednodelist = _XmlDoc.GetElementsByTagName("EmbeddedResource");
				foreach (XmlNode node in embeddednodelist)
				{
					if(node.Attributes["Include"] != null)
					{
						string nodevalue = node.Attributes["Include"].Value;
						if (nodevalue.IndexOf(".licx") != -1)
						{
							licxfile = f.Directory + "\\" + nodevalue;
							break;
						}
					}

				}
			}
			else
			{
				licxfile = f.DirectoryName + "\\licenses.licx";
			}
			try
			{
				LicxFile licenseFile = new LicxFile();
				licenseFile.FileName = licxfile;
				licenseFile.ProjID = this.ID;
				if (licxfile.Length > 0) licenseFile.Upgrade(backup);
			} 
			catch (Exception x) 
			{
				report.UpdateData(ID,licxfile,x.Message,false);
				MessageBox.Show(x.Message + ": " + licxfile,"ERROR!",MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}
		/// <summary>
		/// Appends each byte as lowercase hex with no zero padding, so {0x1F, 0xA0} gives "1fa0"
		/// and {0x05} gives "5".
		/// </summary>
		private string GetPublicKeyToken(byte[] publicKeyToken)
		{
			StringBuilder HexPKT = new StringBuilder();
			for(int i = 0; i < publicKeyToken.Length; i ++)
				HexPKT.Append(string.Format("{0:x}",publicKeyToken[i]));
			return HexPKT.ToString();
		}
		/// <summary>
		/// Loads the project
		/// </summary>
		/// <param name="FileName">
		/// FileName of the Project File
		/// </param>
		public void LoadProject(string FileName)
		{
			// Reads the file with the system ANSI code page as the fallback. StreamReader's
			// byte-order-mark detection can change CurrentEncoding, which is captured after
			// reading and later used to write the file back.
			StreamReader myfile = new StreamReader(FileName,System.Text.Encoding.Default);
			fileEncoding = System.Text.Encoding.Default; // Encoding.Default is equal to Encoding.Ansi
			if (fileEncoding == null)
			{
				try 
				{
					fileEncoding = Encoding.GetEncoding(System.Globalization.CultureInfo.CurrentCulture.TextInfo.ANSICodePage);
				}
				catch (NotSupportedException) 
				{
					fileEncoding = System.Text.Encoding.UTF8;
				} catch (Exception) 
				{
					fileEncoding = System.Text.Encoding.ASCII; // The ASCII encoding may replace non-ASCII characters with question marks
				}
			}
			fileContent = myfile.ReadToEnd();
			fileEncoding = myfile.CurrentEncoding;
			myfile.Close();
			FileInfo attrib = new FileInfo(FileName);
			// Clears read-only and other attributes so the writes below and in SaveProjFile can
			// open the file.
			attrib.Attributes = FileAttributes.Normal;
			//If Does not have xml encoding then it writes the file with xml encoding changed to default for the system
			if(!new Regex("<\\s*\\?\\s*xml",RegexOptions.IgnoreCase).Match(fileContent).Success)
			{
				StreamWriter myWriter = new StreamWriter(FileName,false,System.Text.Encoding.Default);
				fileContent = "<?xml version=\"1.0\" encoding=\"Windows-1252\"?>" + fileContent;
				myWriter.WriteLine(fileContent);
				myWriter.Flush();
				myWriter.Close();
			}
			string strExtension = Path.GetExtension(FileName);
			try
			{
				// Only .csproj and .vbproj extensions are accepted; any other extension throws,
				// and the catch below rethrows a new exception with the same message.
				if(strExtension == ".csproj" || strExtension == ".vbproj")
				{
					//This routine creates the document and navigator needed
					//for the XML manipulation
					string tempContent = fileContent;
					// Re-reads the file from disk, which picks up any declaration just written,
					// while tempContent keeps the unmasked text for the VS2005 case.
					FileStream fs = new FileStream(FileName, FileMode.Open);
					StreamReader sr = new StreamReader(fs);
					fileContent = sr.ReadToEnd();
					sr.Close();
					fs.Close();
					// the Ampersand is a really painfull character to parse
					// all others like &lt; or &gt; do not cause a problem		
					// for now i will replace all the &s for a special string to remove 
					// them and put them back later
					fileContent = fileContent.Replace("&",AmpReplacement); 
					XmlTextReader tempReader = new XmlTextReader(fileContent,XmlNodeType.Document,null);
					// With a null resolver, no external DTD or entity is fetched while parsing.
					tempReader.XmlResolver = null;
					_XmlDoc = new XmlDocument();
					_XmlDoc.Load(tempReader);
					// The XPath document is built from the masked text encoded in the default code
					// page.
					MemoryStream mstr = new MemoryStream(Encoding.Default.GetBytes(fileContent));
					_ProjectDocument = new XPathDocument(mstr);
					_ProjectNavigator = _ProjectDocument.CreateNavigator();
					// SetProjectType needs _ProjectNavigator, and the switch below needs its
					// result, so this call must stay at this point.
					SetProjectType();
					//Use to reference templates to help build dynamic docs
					this._TempProject = new XmlDocument();
					this._TempProject.XmlResolver = null;
					switch(projecttype)
					{
						case ProjectType.VS2002:
						case ProjectType.VS2003: 
							// VS2002/VS2003 projects start from the empty template; GetSourceFiles
							// and GetProjectReferences fill it during Upgrade.
							this._TempProject.LoadXml(this._ReferenceDocCLR1);
							IgnoreInvalidXml(fileContent);
							break;
						case ProjectType.VS2005:
							// VS2005 projects load the unmasked text, so their ampersands stay
							// real entities and the DOM can be saved directly. If no type was
							// detected, neither case runs and _TempProject stays empty.
							this._TempProject.LoadXml(tempContent);
							break;
					}
				}
				else
				{
					throw new Exception("No Visual Studio Project found");
				}
			}
			catch (Exception x)
			{
				throw new Exception(x.Message);
			}
		}

		#region IgnoreInvalidXml
		/// <summary>
		/// Wraps each File element matched by FileNodeInvalidXml in a CDATA section and records its
		/// relpath text. Captures[0] holds the whole relpath="..." match, not only the file group.
		/// The result is a new string, and the argument passed in is unchanged.
		/// </summary>
		public string IgnoreInvalidXml(string filecontent)
		{
			string start = "<![CDATA[";
			string end = "]]>";
			MatchCollection specialFiles = FileNodeInvalidXml.Matches(filecontent);
			Regex RelPathPattern = new Regex("relpath\\s*=\\s*\"(?<file>.*)\"",RegexOptions.IgnoreCase|RegexOptions.ExplicitCapture);
			foreach(Match singleFile in specialFiles)
			{
				string fileNode = singleFile.Value.ToString(); // this is invalid file Node
				Match matchedNode = RelPathPattern.Match(fileNode); 
				if(matchedNode.Success)
				{
					// add it to the filenode array
					InvalidFileNames.Add(matchedNode.Captures[0].Value.ToString());
					//Place the Cdata section
					filecontent = Regex.Replace(filecontent,fileNode,start + fileNode + end,RegexOptions.IgnoreCase);
				}
			}
			return filecontent;
		}
		#endregion

		#region RemoveCDataSection
		/// <summary>
		/// Removes every "&lt;![CDATA[" and "]]&gt;" marker, so "&lt;![CDATA[&lt;File/&gt;]]&gt;"
		/// becomes "&lt;File/&gt;". Each Replace call removes all occurrences at once, so loop
		/// passes after the first change nothing. The stripped text is returned as a new string.
		/// </summary>
		public string RemoveCDataSection(string filecontent)
		{
			Regex startCDataRegex = new Regex("\\<!\\[CDATA\\[",RegexOptions.IgnoreCase); // Start Section
			Regex endCDataRegex = new Regex("]]\\>",RegexOptions.IgnoreCase); // End Section
			MatchCollection startCDataMatches = startCDataRegex.Matches(filecontent); // match the Start section
			MatchCollection endCDataMatches = endCDataRegex.Matches(filecontent); // match the end section
			//When Found Remove the Section
			foreach(Match matched in startCDataMatches)
			{
				string str = matched.ToString();
				filecontent = Regex.Replace(filecontent,"\\<!\\[CDATA\\[","",RegexOptions.IgnoreCase);
			}
			foreach(Match matched in endCDataMatches)
			{
				string str = matched.ToString();
				filecontent = Regex.Replace(filecontent,"]]\\>","",RegexOptions.IgnoreCase);
			}
			return filecontent;
		}
		#endregion
		#region XMLHandling
		/// <summary>
		/// Returns the references to Be Updated
		/// </summary>
		/// <returns></returns>
		private XmlNodeList GetProjectReferences() 
		{
			//get the context of the Node with in the XML Doc
			XmlNodeList nList = null;
			// VS2002/VS2003 references are copied, attribute by attribute, into the template's
			// References element with line-break and tab whitespace for layout, and the copies are
			// returned. VS2005 references are queried in place in the MSBuild namespace, keeping
			// only those whose Include starts with the prefix in either of the two
			// capitalisations.
			switch(projecttype)
			{
				//For Project Types 2003,2002
				//Select all Reference nodes
				case ProjectType.VS2002:
				case ProjectType.VS2003: 
					XPathNodeIterator nodes = _ProjectNavigator.Select("//Reference");
					XmlNodeList xmldocnodes = _XmlDoc.GetElementsByTagName("Reference");
					//Handling Reference Nodes
					foreach (XmlNode singleRef in xmldocnodes)
					{
						XmlElement RefNode = this._TempProject.CreateElement("Reference");
						//Adding Attributes for each Node
						foreach(XmlAttribute att in singleRef.Attributes)
						{
							XmlAttribute newAtt = this._TempProject.CreateAttribute(att.Name);
							newAtt.Value = att.Value;
							RefNode.Attributes.Append(newAtt);
						}
						this._TempProject.SelectSingleNode("//References").AppendChild(this._TempProject.CreateWhitespace("\r\n"));
						this._TempProject.SelectSingleNode("//References").AppendChild(this._TempProject.CreateWhitespace("\t\t"));
						this._TempProject.SelectSingleNode("//References").AppendChild(RefNode);
					}
					this._TempProject.SelectSingleNode("//References").AppendChild(this._TempProject.CreateWhitespace("\r\n\t"));
					nList = this._TempProject.SelectNodes("//Reference");					
					break;
				case ProjectType.VS2005:
					this._context = new XmlNamespaceManager(this._TempProject.NameTable);
					this._context.AddNamespace("n","http://schemas.microsoft.com/developer/msbuild/2003");
					nList = this._TempProject.SelectNodes("/n:Project/n:ItemGroup/n:Reference[starts-with(@Include,\"Infragistics\") or starts-with(@Include,\"infragistics\")]", this._context);
					break;
			}
			return nList;
			
		}

		/// <summary>
		/// Rewrites a VS2002/VS2003 Reference in place from the registry node. newNode's child 0 is
		/// the new name, child 2 the hint path and child 3 the assembly folder key. The node must
		/// already carry Name, AssemblyName and HintPath attributes. A missing newNode is reported
		/// as a failure, but bSuccess is not cleared.
		/// </summary>
		public void UpdateReferences(XmlNode node, XmlNode newNode, string asmbname, bool dontUpdateHintPath)
		{
			if(newNode != null) 
			{
				_logger.WriteLine(node.Attributes["Name"].InnerText,newNode.FirstChild.InnerText,true); 
				string oldAssemblyName = node.Attributes["Name"].InnerText;
				string newAssemblyName = newNode.ChildNodes[0].InnerText;
				//Make Changes to the Dlls
				node.Attributes["Name"].InnerText = newNode.ChildNodes[0].InnerText;
				node.Attributes["AssemblyName"].InnerText = newNode.ChildNodes[0].InnerText;
				if(!dontUpdateHintPath)
				{
					node.Attributes["HintPath"].InnerText = newNode.ChildNodes[2].InnerText;
				}
				else
				{
					// Keeps the existing path and only swaps the name inside it, so
					// "..\lib\A.v5.dll" with old name "A.v5" and new name "A.v6" becomes
					// "..\lib\A.v6.dll".
					node.Attributes["HintPath"].InnerText = node.Attributes["HintPath"].InnerText.Replace(oldAssemblyName,newAssemblyName);
				}
				//If an assembly folder key node exists change it else add one
				if(node.Attributes["AssemblyFolderKey"] != null)
				{
					node.Attributes["AssemblyFolderKey"].InnerText = newNode.ChildNodes[3].InnerText;
				}
				else
				{
					XmlAttribute attr = _TempProject.CreateAttribute("AssemblyFolderKey");
					XmlText txt = _TempProject.CreateTextNode(newNode.ChildNodes[3].InnerText);
					attr.AppendChild(txt);
					node.Attributes.Append(attr);
				}
				//If an Attribute exists for the private element then
				if(_rb.UpgradeVersion.Is20053)
				{
					if(newNode.ChildNodes[0].InnerText.ToLower().IndexOf("webui.shared") > -1 && AddWebUIShared)
					{
						if(node.Attributes["Private"] != null)
						{
							node.Attributes["Private"].InnerText = "False";
						}
						else //Add Attribute for Private element
						{
							XmlAttribute attr = _TempProject.CreateAttribute("Private");
							XmlText txt = _TempProject.CreateTextNode("False");
							attr.AppendChild(txt);
							node.Attributes.Append(attr);
						}
					}
				}
				report.AddReportData(this.ID, FileName, asmbname + " Assembly Upgraded to " + node.Attributes["AssemblyName"].InnerText + " Successfully",true,ReportDataType.Assembly);
			} 
			else 
			{
				report.AddReportData(this.ID, FileName, asmbname + " No such assembly exists",false,ReportDataType.Assembly);
			}
		}
		#endregion
		/// <summary>
		/// Replaces a VS2005 Reference with a new element appended at the end of the same
		/// ItemGroup, so its position changes. Only HintPath and SpecificVersion=False are written;
		/// other children of the old element are dropped. A missing newNode clears bSuccess.
		/// </summary>
		public void UpgradeReferencesCLR2(XmlNode node, XmlNode newNode, string asmbname, bool dontUpdateHintPath)
		{
			
			if(newNode != null) 
			{
				// Reads version data from the file at newNode's child 2 path, so that assembly
				// file must exist on disk.
				FileVersionInfo fileVersion = FileVersionInfo.GetVersionInfo(newNode.ChildNodes[2].InnerText);
				//gather information
				string oldAssemblyName = "";
				string hintpath = "";
				foreach(XmlNode child in node.ChildNodes)
				{
					if(child.Name == "Name")
					{
						oldAssemblyName = child.InnerXml;						
					}
					else if(child.Name == "HintPath")
					{
						hintpath = child.InnerXml;
					}
				}
				//update information
				string newAssemblyName = newNode.ChildNodes[0].InnerText;
				if(!dontUpdateHintPath)
				{
					hintpath = newNode.ChildNodes[2].InnerText;
				}
				else
				{
					// If the old reference had no HintPath child, hintpath is empty and stays
					// empty after the swap.
					hintpath = hintpath.Replace(oldAssemblyName, newAssemblyName);
				}

				_logger.WriteLine(asmbname,newNode.FirstChild.InnerText,true); 
				// Drops the last four characters of InternalName, so "X.dll" becomes "X", then
				// adds ProductVersion and fixed culture, token and architecture parts to form the
				// Include identity.
				string newrefname = fileVersion.InternalName.Substring(0,fileVersion.InternalName.Length -4)
					+ ", Version=" 
					+ fileVersion.ProductVersion 
					+ ", Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb, processorArchitecture=MSIL"
					;
				
				XmlNode parent = node.ParentNode;

				parent.RemoveChild(node);
				XmlElement newreference = _TempProject.CreateElement("Reference","http://schemas.microsoft.com/developer/msbuild/2003");
				XmlAttribute attr = this._TempProject.CreateAttribute("Include");
				attr.Value = newrefname;
				newreference.Attributes.Append(attr);

				XmlElement hp = this._TempProject.CreateElement("HintPath","http://schemas.microsoft.com/developer/msbuild/2003");
				hp.InnerText = hintpath;
				newreference.AppendChild(hp);

				XmlElement spv = this._TempProject.CreateElement("SpecificVersion","http://schemas.microsoft.com/developer/msbuild/2003");
				spv.InnerText = "False";
				newreference.AppendChild(spv);
				parent.AppendChild(newreference);
				report.AddReportData(ID, FileName, "Assembly " + fileVersion.InternalName.Substring(0,fileVersion.InternalName.Length -4) + " Upgraded in project",true,ReportDataType.Assembly);
				
			} 
			else 
			{
				report.AddReportData(ID, FileName, asmbname + " No such assembly exists",false,ReportDataType.Assembly);
				bSuccess = false;
			}
		}
		/// <summary>
		/// Removes the reference from its parent and returns true when a consolidation flag is set
		/// and the name contains one of the listed chart assemblies. The first flag returns right
		/// away. The second flag also covers ".resources", so with both flags set a resources
		/// assembly is removed only by the second check.
		/// </summary>
		public bool IsChartConsolidation(XmlNode NodeInQuestion, string assemblyname)
		{
			bool IsInQuestion = false;
			//Handle RC4 Pickup
			if(_rb.UpgradeVersion.WebChartConsolidation)
			{
				if(assemblyname.ToLower().IndexOf("infragistics.ultrachart.core") > -1
					||assemblyname.ToLower().IndexOf("infragistics.ultrachart.data") > -1
					||assemblyname.ToLower().IndexOf("infragistics.ultrachart.render") > -1)
				{	
					NodeInQuestion.ParentNode.RemoveChild(NodeInQuestion);
					IsInQuestion = true;
					return IsInQuestion;
				}
			}
			//Handle RTM2 Pickup
			if(_rb.UpgradeVersion.WebChartConsolidation2)
			{
				if(assemblyname.ToLower().IndexOf("infragistics.ultrachart.core") > -1
					||assemblyname.ToLower().IndexOf("infragistics.ultrachart.data") > -1
					||assemblyname.ToLower().IndexOf("infragistics.ultrachart.render") > -1
					||assemblyname.ToLower().IndexOf("infragistics.ultrachart.resources") > -1
					)
				{
					NodeInQuestion.ParentNode.RemoveChild(NodeInQuestion);
					IsInQuestion = true;
				}
			}
			return IsInQuestion;
		}

		/// <summary>
		/// Sets VS2005 when the text contains the MSBuild namespace and _TempProject has no
		/// VisualStudioProject element; otherwise it sets VS2003. It needs _TempProject to be
		/// loaded, and any error is replaced by a generic format exception. nsmgr is set as a side
		/// effect.
		/// </summary>
		public void GetProjectType(string fileContent)
		{
			try
			{
				//*******Added version check to check the csproj is 2003 format or not. 
				XmlNode temproot=this._TempProject.SelectSingleNode("//VisualStudioProject");
				//*******this ns is to evaluate nodes with a namespace reference
				nsmgr = new XmlNamespaceManager(_TempProject.NameTable);
				nsmgr.AddNamespace( "n", "http://schemas.microsoft.com/developer/msbuild/2003");
				Regex regex = new Regex("http://schemas.microsoft.com/developer/msbuild/2003",RegexOptions.IgnoreCase);
				if (regex.IsMatch(fileContent) && temproot == null)
				{
					_projecttype = ProjectType.VS2005;
				}
				else
				{
					// This is an assumption
					_projecttype = ProjectType.VS2003;
				}
			}
			catch
			{
				throw new Exception("Not a valid Visual Studio project format!!!");
			}
		}
		/// <summary>
		/// Splits on commas and returns the last segment that matches AssemblyNamePattern,
		/// untrimmed, or null when none matches.
		/// </summary>
		public string getAssemblyNameCLR2(string str)
		{
			string[] split;
			split = str.Split(new char[] {','});
			string assemblyToken = null;
			for (int x = 0; x <= split.Length - 1; x ++)
			{
				Match m = AssemblyNamePattern.Match(split[x]);
				if (m.Success)
				{
					assemblyToken = split[x];
				}
			}
			return assemblyToken;
		}
		/// <summary>
		/// Works like getAssemblyNameCLR2 but returns "" when nothing matches. The segment keeps
		/// its leading space, for example " Version=7.1.20071.40".
		/// </summary>
		public string getAssemblyVersionCLR2(string str)
		{
			string[] split;
			split = str.Split(new char[] {','});
			string assemblyToken = "";
			for (int x = 0; x <= split.Length - 1; x ++)
			{
				Match m = AssemblyVersionPattern.Match(split[x]);
				if (m.Success)
				{
					assemblyToken = split[x];
				}
			}
			return assemblyToken;
		}
		/// <summary>
		/// Reads the ProductVersion attribute of any child of VisualStudioProject and the MSBuild
		/// ProductVersion element. Prefix "7.0" with no element gives VS2002, "7.1" gives VS2003,
		/// and an element with no attribute gives VS2005. Any other combination leaves _projecttype
		/// unchanged. An attribute shorter than three characters throws in Substring and is
		/// reported as an invalid format.
		/// </summary>
		public void SetProjectType()
		{
			try 
			{
				string versionattrib = (string) _ProjectNavigator.Evaluate("string(/VisualStudioProject/*/@ProductVersion)");
				XPathExpression ex = _ProjectNavigator.Compile("string(/n:Project/n:PropertyGroup/n:ProductVersion)");
				XmlNamespaceManager nsmgrd = new XmlNamespaceManager(_ProjectNavigator.NameTable);
				nsmgrd.AddNamespace("n","http://schemas.microsoft.com/developer/msbuild/2003");
				ex.SetContext(nsmgrd);
				string productversion =  (string) _ProjectNavigator.Evaluate(ex);
				if (versionattrib.Length > 0 && (versionattrib.Substring(0,3).Equals("7.0")) && (productversion.Equals("")))
				{
					_projecttype = ProjectType.VS2002;
				}
				else if (versionattrib.Length > 0 && ((versionattrib.Substring(0,3).Equals("7.1"))) && (productversion.Equals("")))
				{
					_projecttype = ProjectType.VS2003;
				}
				else if (versionattrib.Equals("") && !(productversion.Equals("")))
				{
					_projecttype = ProjectType.VS2005;
				}
			}
			catch (Exception) 
			{
				throw new Exception("Not a valid Visual Studio project format!!!");
			}
		}
		/// <summary>
		/// For VS2002/VS2003 projects, copies every File and then every Folder element, with all
		/// their attributes, into the template's Include element and returns the File copies. For
		/// VS2005 projects it returns null and changes nothing.
		/// </summary>
		public XmlNodeList GetSourceFiles()
		{
			XmlNodeList nList = null;
			switch(projecttype)
			{
				case ProjectType.VS2002:
				case ProjectType.VS2003: 
					//*****************Temp Document for 2003 upgrade process
					XmlNodeList xmldocnodes = _XmlDoc.GetElementsByTagName("File");
					this._TempProject.SelectSingleNode("//Files").AppendChild(this._TempProject.CreateWhitespace("\r\n\t"));
					//Handling File Nodes
					foreach (XmlNode singleRef in xmldocnodes)
					{
						this._TempProject.SelectSingleNode("//Include").AppendChild(this._TempProject.CreateWhitespace("\r\n\t\t"));
						XmlElement FileNode = this._TempProject.CreateElement("File");
						//Adding Attributes for each Node
						foreach(XmlAttribute att in singleRef.Attributes)
						{
							XmlAttribute newAtt = this._TempProject.CreateAttribute(att.Name);
							newAtt.Value = att.Value;
							FileNode.Attributes.Append(newAtt);
						}
						this._TempProject.SelectSingleNode("//Include").AppendChild(FileNode);
					}
					nList = this._TempProject.SelectNodes("//File");
					//Handling Folder Nodes
					xmldocnodes = _XmlDoc.GetElementsByTagName("Folder");
					foreach (XmlNode folderNode in xmldocnodes)
					{
						XmlElement FolderNode = this._TempProject.CreateElement("Folder");
						//Adding Attributes for each Node
						foreach(XmlAttribute att in folderNode.Attributes)
						{
							XmlAttribute newAtt = this._TempProject.CreateAttribute(att.Name);
							newAtt.Value = att.Value;
							FolderNode.Attributes.Append(newAtt);
						}
						this._TempProject.SelectSingleNode("//Include").AppendChild(FolderNode);
					}
					this._TempProject.SelectSingleNode("//Include").AppendChild(this._TempProject.CreateWhitespace("\r\n\t"));
					break;
				case ProjectType.VS2005:
					break;
			}
			return nList;			
		}
		/// <summary>
		/// Builds a File element from the iterator's current node, keeping only those of the five
		/// known attributes that are non-empty; GetAttribute yields "" for an attribute that is
		/// absent.
		/// </summary>
		private XmlElement CreateFileNode(XPathNodeIterator nodes)
		{
			XmlElement FileNode = this._TempProject.CreateElement("File");
			XmlAttribute relpathattrib = this._TempProject.CreateAttribute("RelPath");
			XmlAttribute dependentUponAttrib = this._TempProject.CreateAttribute("DependentUpon");
			XmlAttribute buildaction = this._TempProject.CreateAttribute("BuildAction");
			XmlAttribute subtype = this._TempProject.CreateAttribute("SubType");
			XmlAttribute link = this._TempProject.CreateAttribute("Link");
			relpathattrib.Value = nodes.Current.GetAttribute("RelPath",this._ProjectNavigator.NamespaceURI);
			dependentUponAttrib.Value = nodes.Current.GetAttribute("DependentUpon",this._ProjectNavigator.NamespaceURI);
			buildaction.Value = nodes.Current.GetAttribute("BuildAction",this._ProjectNavigator.NamespaceURI);
			subtype.Value = nodes.Current.GetAttribute("SubType",this._ProjectNavigator.NamespaceURI);
			link.Value = nodes.Current.GetAttribute("Link",this._ProjectNavigator.NamespaceURI);
			if(!relpathattrib.Value.Equals("")) FileNode.Attributes.Append(relpathattrib);
			if(!dependentUponAttrib.Value.Equals("")) FileNode.Attributes.Append(dependentUponAttrib);
			if(!buildaction.Value.Equals("")) FileNode.Attributes.Append(buildaction);
			if(!subtype.Value.Equals("")) FileNode.Attributes.Append(subtype);
			if(!link.Value.Equals("")) FileNode.Attributes.Append(link);
			return FileNode;
		}
		#region SaveProjFile
		/// <summary>
		/// Saves the Visual Studio project file
		/// </summary>
		public void SaveProjFile(bool backup, QAReport report) 
		{
			//code to make sure we write to original location
			_logger = Utility.GetLogger();
			// Clears file attributes again so the writer can overwrite the original file.
			FileInfo attrib = new FileInfo(FileName);
			attrib.Attributes = FileAttributes.Normal;
			try 
			{
				switch(this.projecttype)	
				{
					case ProjectType.VS2002:
					case ProjectType.VS2003:
						// The greedy [\w\W]* spans from the first <References> to the last
						// </References>, and the whole span is replaced by the rebuilt section;
						// the Include section below is handled the same way.
						Regex ReferenceRegEx = new Regex("<References>[\\w\\W]*</References>", RegexOptions.IgnoreCase);
						MatchCollection refmatches = ReferenceRegEx.Matches(this.fileContent);
						foreach(Match matchedstr in refmatches)
						{
							string str = matchedstr.Value.ToString();
							this.fileContent = Regex.Replace(this.fileContent,"<References>[\\w\\W]*</References>",this._TempProject.SelectSingleNode("//References").OuterXml,RegexOptions.IgnoreCase);
						}
						Regex IncludeRegEx = new Regex("<Include>[\\w\\W]*</Include>", RegexOptions.IgnoreCase);
						MatchCollection includematches = IncludeRegEx.Matches(this.fileContent);
						foreach(Match matchedstr in includematches)
						{
							string str = matchedstr.Value.ToString();
							this.fileContent = Regex.Replace(this.fileContent,"<Include>[\\w\\W]*</Include>",this._TempProject.SelectSingleNode("//Include").OuterXml,RegexOptions.IgnoreCase);
						}
						RemoveCDataSection(this.fileContent);
						StreamWriter myWriter = new StreamWriter(this.FileName,false,fileEncoding);
						// Ampersands are restored only after splicing, because the rebuilt
						// sections were copied from the masked _XmlDoc and also contain the token.
						this.fileContent = this.fileContent.Replace(AmpReplacement, "&");
						myWriter.Write(this.fileContent);
						myWriter.Flush();
						myWriter.Close();
						break;
					case ProjectType.VS2005:						
						// The VS2005 DOM is written with indented formatting in the encoding
						// captured at load, which can re-indent the whole file.
						XmlTextWriter xmlwriteable = new XmlTextWriter(this.FileName,fileEncoding);
						xmlwriteable.Formatting = Formatting.Indented;
						_TempProject.WriteTo(xmlwriteable);
						xmlwriteable.Flush();
						xmlwriteable.Close();
						break;
				}
			}
			catch (Exception x) 
			{
				// Save errors are reported and shown in a message box but not rethrown; clearing
				// bSuccess is what marks the project as failed.
				report.UpdateData(ID,FileName,x.Message,false);
				System.Windows.Forms.MessageBox.Show(x.Message + ": " + FileName,"ERROR!",MessageBoxButtons.OK, MessageBoxIcon.Stop);
				bSuccess = false;
			}
		}

		#endregion
		#endregion
	}
}
