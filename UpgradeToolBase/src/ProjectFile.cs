/*
 * Upgrades the component references in one project file and then upgrades the page, control and
 * license files the project lists. Upgrade drives the whole flow: it backs up and loads the file
 * through LoadProject, which reads the text, masks ampersands, parses it into XmlDoc and an XPath
 * navigator, sets projecttype from the ProductVersion and prepares TempProject. For the 2002/2003
 * formats, GetSourceFiles and GetProjectReferences copy File, Folder and Reference elements into a
 * skeleton TempProject; for VS2005, TempProject is the whole project. Matching references are
 * rewritten from the node the registry browser returns, and SaveProjFile writes TempProject back
 * before AspxFile and LicxFile handle the dependent files. The helpers share state through the
 * fields, so LoadProject must run before any of them.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Collections;
using System.Xml;
using System.Xml.XPath;
using System.Text;
using System.Text.RegularExpressions;
using ReportGenerator;
using System.Windows.Forms;
using System.Globalization;
using HelperFunctions;

namespace UpgradeToolBase
{
	public class ProjectFile
	{
		private int _ID;
		/// <summary>
		/// LoadProject puts this token in place of each '&amp;' before parsing, so bare ampersands
		/// in the older formats do not stop the XML reader. SaveProjFile turns it back into '&amp;'
		/// before writing, which also restores entities such as "&amp;amp;".
		/// </summary>
		internal const String AmpReplacement = "123THISISANAMP123";
		public int ID
		{
			get
			{
				return _ID;
			}
			set
			{
				_ID = value;
			}
		}

		private string _FileName;
		public string FileName
		{
			get
			{
				return _FileName;
			}
			set
			{
				_FileName = value;
			}
		}

		private string _FilePath;
		public string FilePath
		{
			get
			{
				return _FilePath;
			}
			set
			{
				_FilePath = value;
			}
		}

		private XPathDocument _ProjectDocument = null;
		public XPathDocument ProjectDocument
		{
			get
			{
				return _ProjectDocument;
			}
			set
			{
				_ProjectDocument = value;
			}
		}

		private XmlDocument _TempProject = null;
		public XmlDocument TempProject
		{
			get
			{
				return _TempProject;
			}
			set
			{
				_TempProject = value;
			}
		}

		private XPathNavigator _ProjectNavigator;
		public XPathNavigator ProjectNavigator
		{
			get
			{
				return _ProjectNavigator;
			}
			set
			{
				_ProjectNavigator = value;
			}
		}

		/// <summary>
		/// Upgrade replaces this with a fresh report object before it adds any entries.
		/// </summary>
		public QAReport _report = Utility.GetReportObject();
		private QAReport report
		{
			get
			{
				return _report;
			}
			set
			{
				_report = value;
			}
		}

		/// <summary>
		/// Set by LoadProject to the encoding the file was read with, and passed to the writers in
		/// SaveProjFile.
		/// </summary>
		public Encoding _fileEncoding = null;
		private Encoding fileEncoding
		{
			get
			{
				return _fileEncoding;
			}
			set
			{
				_fileEncoding = value;
			}
		}

		/// <summary>
		/// Raw project text. After LoadProject it holds the re-read text with every '&amp;' masked;
		/// SaveProjFile splices sections into it for the older formats.
		/// </summary>
		private string _fileContent = null;
		public string fileContent
		{
			get
			{
				return _fileContent;
			}
			set
			{
				_fileContent = value;
			}
		}

		RegBrowser _rb = Utility.GetRegBrowser();
		FileLogger _logger = Utility.GetLogger();
		/// <summary>
		/// Skeleton used as TempProject for the 2002/2003 formats. GetProjectReferences fills
		/// References and GetSourceFiles fills Include, and SaveProjFile copies the OuterXml of
		/// those two elements back into fileContent.
		/// </summary>
		string _ReferenceDocCLR1 = "<?xml version=\"1.0\" encoding=\"Windows-1252\"?><VisualStudioProject><CSHARP><References></References>" +
			"<Files><Include></Include></Files></CSHARP></VisualStudioProject>";

		public bool bSuccess = false;
		private XmlNamespaceManager nsmgr = null;

		//regular expression to get asembly name and version number for CLR2
		Regex AssemblyNamePattern = new Regex(@"Infragistics2?(.*).v\d", RegexOptions.IgnoreCase);
		/// <summary>
		/// Matched against each comma-separated segment by getAssemblyVersionCLR2.
		/// </summary>
		Regex AssemblyVersionPattern = new Regex(@"Version=?[0-9].?[0-9].+[0-9].?[0-9]", RegexOptions.IgnoreCase);
		/// <summary>
		/// Matches a self-closing File element whose RelPath value contains one of the listed
		/// characters; IgnoreInvalidXml uses it.
		/// </summary>
		Regex FileNodeInvalidXml = new Regex(@"<\s*file(\s*)relpath\s*=\s*""(.*(&|/|<|>|\||#|\|:|\?).*)""\s*buildaction\s+=\s+"".*""(\s*)/\>", RegexOptions.IgnoreCase);
		ArrayList InvalidFileNames = new ArrayList();
		/// <summary>
		/// Maps prefix "n" to the MSBuild namespace so that XPath can reach the VS2005 elements,
		/// which sit in a default namespace that unprefixed XPath names would not match.
		/// </summary>
		private XmlNamespaceManager _context = null;

		private ProjectType _projecttype;
		public ProjectType projecttype
		{
			get
			{
				return _projecttype;
			}
			set
			{
				_projecttype = value;
			}
		}
		
		private bool _AddWebUIShared;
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

		private XmlDocument _XmlDoc;
		public XmlDocument XmlDoc
		{
			get
			{
				return _XmlDoc;
			}
			set
			{
				_XmlDoc = value;
			}
		}

		public ProjectFile()
		{
		}

		/// <summary>
		/// Returns without any report entry when the file does not exist. The flags are passed on
		/// to the reference, aspx and licx upgrades.
		/// </summary>
		public void Upgrade(bool backup, bool AddToConfig, bool AddAsmToConfig, bool AddWebUIShared, bool dontUpdateHintPath)
		{
			if(File.Exists(FileName) == false)
				return;

			// The backup is taken before LoadProject, which may already rewrite the file to add an
			// XML declaration.
			Utility.Backup(_FileName, backup, _logger);
			LoadProject(_FileName);

			report = Utility.GetReportObject();
			report.AddReportData(ID, FileName, null, true, ReportDataType.Project);
			_logger = Utility.GetLogger();

			this.AddWebUIShared = AddWebUIShared;

			// Called for its side effect: for the older formats it fills the Include element of
			// TempProject, which the page scan after SaveProjFile reads.
			GetSourceFiles();
			XmlNodeList References = GetProjectReferences();

			for(int i = 0; i < References.Count; i++) 
			{			
				string assemblyname = "";
				XmlNode newNode = null;
				XmlNode OldNode = References[i];

				if (projecttype == ProjectType.VS2002 || projecttype == ProjectType.VS2003)
				{
					// For the 2002/2003 formats, only references whose Name contains the lowercase
					// substring checked here are touched; the rest stay as they are.
					if(OldNode.Attributes["Name"].Value.ToLower().IndexOf("infragistics") > -1)
					{
						assemblyname=OldNode.Attributes["Name"].Value.ToString();
						newNode = _rb.FindAssemblyNode(assemblyname.ToLower());
						// A consolidated chart reference has already been removed from TempProject
						// by IsChartConsolidation, so it is not upgraded.
						if(IsChartConsolidation(OldNode, assemblyname) == false)
						{
							UpdateReferences(OldNode, newNode, assemblyname, dontUpdateHintPath);
						}
					}
				}
					//for .net framework2
				else if (projecttype == ProjectType.VS2005)
				{
					// Takes the name segment of the strong-name Include value. A null result means
					// no segment matched the name pattern, and the reference is skipped.
					assemblyname = getAssemblyNameCLR2(OldNode.Attributes["Include"].Value.ToString());
					if(assemblyname != null)
					{
						newNode = _rb.FindAssemblyNode(assemblyname.ToLower());
						if(IsChartConsolidation(OldNode, assemblyname) == false)
						{
							UpgradeReferencesCLR2(OldNode, newNode, assemblyname, dontUpdateHintPath);
						}
					}
				}
			}

			// The project is saved before its pages are scanned, and the scan below reads the same
			// TempProject.
			SaveProjFile(backup, report);

			ArrayList aspxfiles = new ArrayList();
			if (projecttype == ProjectType.VS2002 || projecttype == ProjectType.VS2003)
			{
				// Keeps pages and user controls but not their code-behind files: "Default.aspx"
				// matches, while "Default.aspx.cs" contains ".aspx." and is excluded.
				References = _TempProject.SelectNodes("//File [(contains(@RelPath,'.aspx') and not(contains(@RelPath,'.aspx.'))) or" +
						"(contains(@RelPath,'.ascx') and not(contains(@RelPath,'.ascx.'))) ]");
				foreach(XmlNode node in References)
				{
					string filename =node.Attributes["RelPath"].Value.ToString();
					aspxfiles.Add(filename);
				}
			}
			else
			{
				// Reads the node after the document's first child. With the XML declaration that
				// LoadProject makes sure of, this is the root Project element.
				XmlNode itemnode = _TempProject.FirstChild.NextSibling;
				foreach (XmlNode node in itemnode.ChildNodes)
				{
					if (node.Name == "ItemGroup")
					{
						foreach (XmlNode itemnode1 in node.ChildNodes)
						{
							XmlAttribute attr = itemnode1.Attributes["Include"];
							if (attr != null)
							{

								string filename =attr.Value;
                                // Same page and control rule as the older formats, with .master
                                // and .skin files added whatever their suffix.
                                if((filename.IndexOf(".aspx") > -1 && filename.IndexOf(".aspx.") < 0) || (((filename.IndexOf(".ascx") > -1 && filename.IndexOf(".ascx.") < 0))))
                                    aspxfiles.Add(filename);
                                else if (filename.IndexOf(".master") > -1 || filename.IndexOf(".skin") > -1)
                                    aspxfiles.Add(filename);
							}
						}
					}
				}
			}

			// One AspxFile instance is reused; FileName is reset before each Upgrade call, and
			// paths are resolved against the project's directory.
			AspxFile aspxfile = new AspxFile();
			aspxfile.ProjID = ID;
			FileInfo fileinfo = null;
			foreach(string filename in aspxfiles)
			{
				fileinfo = new FileInfo(FileName);
				aspxfile.FileName = fileinfo.DirectoryName + "\\" + filename;
				aspxfile.Upgrade(backup, AddToConfig, AddAsmToConfig, AddWebUIShared);
				// Any failed page clears this object's bSuccess, and that result is then passed on
				// to Utility.bSuccess.
				if (!aspxfile.bSuccess)
					bSuccess = false;
			}
			
			//updates licx file
			ClearLicxFile(report, backup);
			if(!bSuccess)
				Utility.bSuccess = false;
		}

		/// <summary>
		/// Finds the license file: for VS2005, the first EmbeddedResource whose Include contains
		/// ".licx"; otherwise licenses.licx beside the project. If VS2005 has no such entry the
		/// path stays empty and no upgrade runs. Errors are reported and shown in a message box
		/// instead of being thrown.
		/// </summary>
		private void ClearLicxFile(ReportGenerator.QAReport report, bool backup)
		{
			FileInfo fileinfo = new FileInfo(FileName);
			string licxfile = "";

			if (projecttype == ProjectType.VS2005)
			{
				XmlNodeList Embeddednodes = _XmlDoc.GetElementsByTagName("EmbeddedResource");
				foreach (XmlNode node in Embeddednodes)
				{
					if (node.Attributes["Include"] != null)
					{

						string value = node.Attributes["Include"].Value;
						if (value.IndexOf(".licx") != -1)
						{
							licxfile = fileinfo.Directory + "\\" + value;
							break;
						}
					}
				}
			}
			else
				licxfile = fileinfo.DirectoryName + "\\licenses.licx";

			
			try
			{
				LicxFile licx = new LicxFile();
				licx.FileName = licxfile;
				licx.ProjID = ID;
				if (licxfile.Length > 0)
					licx.Upgrade(backup);
			}
			catch(Exception exc)
			{
				report.UpdateData(ID, licxfile, exc.Message, false);
				MessageBox.Show(exc.Message + ": " + licxfile, "ERROR!", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Formats each byte as two lowercase hex digits, so {0x0A, 0xFF} gives "0aff" and an empty
		/// array gives "".
		/// </summary>
		private string GetPublicKeyToken(byte[] publicKeyToken)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < publicKeyToken.Length; i++)
			{
				sb.Append(string.Format("{0:x2}", publicKeyToken[i]));
			}

			return sb.ToString();
		}

		/// <summary>
		/// Reads the file, adds an XML declaration if it lacks one, parses it and sets projecttype
		/// and TempProject. Throws for any extension other than .csproj or .vbproj.
		/// </summary>
		public void LoadProject(string FileName)
		{			
			StreamReader fileInStream = new StreamReader(FileName, Encoding.Default);

			fileEncoding = Encoding.Default;
			if (fileEncoding == null)
			{
				try
				{
					fileEncoding = Encoding.GetEncoding(CultureInfo.CurrentCulture.TextInfo.ANSICodePage);
				}
				catch (NotSupportedException)
				{
					fileEncoding = Encoding.UTF8;
				}
				catch (Exception)
				{
					fileEncoding = Encoding.ASCII;
				}
			}

			fileContent = fileInStream.ReadToEnd();
			fileInStream.Close();

			//check the file attribute and clear the Read-Only attribute
			FileInfo fi = new FileInfo(FileName);
			// Clears all file attributes, read-only included, so that the rewrites here and in
			// SaveProjFile can open the file for writing.
			fi.Attributes = FileAttributes.Normal;

			// Matches a declaration start even with spaces, such as "< ?xml". Without a match the
			// declaration is prepended and the file is rewritten at once, so the re-read below
			// sees it.
			Regex xmlDecl = new Regex("<\\s*\\?\\s*xml", RegexOptions.IgnoreCase);
			if(!(xmlDecl.Match(fileContent).Success))
			{
				StreamWriter fileOutStream = new StreamWriter(FileName, false, Encoding.Default);
				fileContent = "<?xml version=\"1.0\" encoding=\"Windows-1252\"?>" + fileContent;
				fileOutStream.WriteLine(fileContent);
				fileOutStream.Flush();
				fileOutStream.Close();
			}
			
			string Extension = Path.GetExtension(FileName);
			try
			{
				// The comparison is case-sensitive, so ".CSPROJ" goes to the exception branch.
				if (Extension == ".csproj" || Extension == ".vbproj")
				{
					// Keeps the unmasked text, which is the text VS2005 projects load into
					// TempProject.
					string originalfilecontent = fileContent;
										
					// Re-reads the file from disk with the reader's default encoding detection.
					FileStream fileStream = new FileStream(FileName, FileMode.Open);

					//Create a reader to read the bytes from file stream
					StreamReader reader = new StreamReader(fileStream);
					fileContent = reader.ReadToEnd();

					//Close the reader (also closes the file stream)
					reader.Close();

					//Close the file stream, just in case it wasn't closed by the reader
					fileStream.Close();

					fileContent = fileContent.Replace("&", AmpReplacement);
					// Parses the masked text as a whole document; the string overload treats
					// fileContent as XML content, not as a path.
					XmlTextReader xtr = new XmlTextReader(fileContent, XmlNodeType.Document, null);
					// No resolver, so DTDs and other external resources are not fetched while
					// parsing.
					xtr.XmlResolver = null;
					
					_XmlDoc = new XmlDocument();
					_XmlDoc.Load(xtr);

					// A second, read-only copy of the same masked text, used by SetProjectType
					// through _ProjectNavigator.
					MemoryStream memStr = new MemoryStream(Encoding.Default.GetBytes(fileContent));
					_ProjectDocument = new XPathDocument(memStr);
					_ProjectNavigator = _ProjectDocument.CreateNavigator();
					
					SetProjectType();

					_TempProject = new XmlDocument();
					_TempProject.XmlResolver = null;

					// Older formats begin with the empty skeleton and have their content copied in
					// later; VS2005 loads the original, unmasked text and is edited in place.
					switch(projecttype)
					{
						case ProjectType.VS2002:
						case ProjectType.VS2003:
						{
							_TempProject.LoadXml(_ReferenceDocCLR1);
							// The return value is not used here; the call records entries in
							// InvalidFileNames.
							IgnoreInvalidXml(fileContent);
							break;
						}

						case ProjectType.VS2005:
						{
							_TempProject.LoadXml(originalfilecontent);
							break;
						}
					}
				}
				else
				{
					throw new Exception("No Visual Studio Project found");
				}
			}
			catch(Exception e)
			{
				// Callers receive a plain Exception that carries only the message.
				throw new Exception(e.Message);
			}
		}

		/// <summary>
		/// Wraps each File element that FileNodeInvalidXml matches in a CDATA section and returns
		/// the changed text.
		/// </summary>
		public string IgnoreInvalidXml(string filecontent)
		{
			string cdataStart = "<![CDATA[";
			string cdataEnd = "]]>";

			MatchCollection matches = FileNodeInvalidXml.Matches(filecontent);
			Regex validfilename = new Regex(@"relpath\s*=\s*""(?<file>.*)""", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
			foreach(Match m in matches)
			{
				string invalid = m.Value;
				Match reg = validfilename.Match(invalid);
				if(reg.Success)
				{
					InvalidFileNames.Add(reg.Captures[0].Value.ToString());
					filecontent = Regex.Replace(filecontent, invalid, cdataStart + invalid + cdataEnd, RegexOptions.IgnoreCase);
				}
			}

			return filecontent;
		}

		/// <summary>
		/// Removes every CDATA opening and closing marker and keeps the wrapped content, reversing
		/// what IgnoreInvalidXml does. Each Replace call removes all occurrences of its marker.
		/// </summary>
		public string RemoveCDataSection(string filecontent)
		{
			Regex rcs = new Regex(@"\<!\[CDATA\[", RegexOptions.IgnoreCase);
			Regex rce = new Regex(@"]]\>", RegexOptions.IgnoreCase);
			
			MatchCollection scs = rcs.Matches(filecontent);
			MatchCollection sce = rce.Matches(filecontent);

			foreach(Match m in scs)
			{
				string res = m.ToString();
				filecontent = Regex.Replace(filecontent, @"\<!\[CDATA\[", "", RegexOptions.IgnoreCase);
			}
			
			foreach(Match m in sce)
			{
				string res = m.ToString();
				filecontent = Regex.Replace(filecontent, @"]]\>", "", RegexOptions.IgnoreCase); 
			}

			return filecontent;
		}

		/// <summary>
		/// Returns the reference nodes to upgrade, all of them owned by TempProject. For the older
		/// formats every Reference element is copied first; for VS2005 only those whose Include
		/// starts with the checked name are selected.
		/// </summary>
		private XmlNodeList GetProjectReferences()
		{
			XmlNodeList References = null;
			switch(projecttype)
			{					
				case ProjectType.VS2002:
				case ProjectType.VS2003:
				{
					_ProjectNavigator.Select("//Reference");
					XmlNodeList NodesInQuestion = _XmlDoc.GetElementsByTagName("Reference");

					foreach(XmlNode oldreferencenode in NodesInQuestion)
					{
						XmlElement newreferencenode = _TempProject.CreateElement("Reference");
					
						// Copies attribute names and values one by one, because nodes from XmlDoc
						// cannot be appended to a different XmlDocument.
						foreach(XmlAttribute attr in oldreferencenode.Attributes)
						{
							XmlAttribute attr1 = _TempProject.CreateAttribute(attr.Name);
							attr1.Value = attr.Value;
							newreferencenode.Attributes.Append(attr1);
						}

						// Adds a newline and indentation before each reference, so the OuterXml
						// that SaveProjFile writes back puts one reference on each line.
						_TempProject.SelectSingleNode("//References").AppendChild(_TempProject.CreateWhitespace("\r\n"));
						_TempProject.SelectSingleNode("//References").AppendChild(_TempProject.CreateWhitespace("\t\t"));
						_TempProject.SelectSingleNode("//References").AppendChild(newreferencenode);
					}
					_TempProject.SelectSingleNode("//References").AppendChild(_TempProject.CreateWhitespace("\r\n\t"));
					References = _TempProject.SelectNodes("//Reference");
					break;
				}
				case ProjectType.VS2005:
				{
					_context = new XmlNamespaceManager(_TempProject.NameTable);
					_context.AddNamespace("n", "http://schemas.microsoft.com/developer/msbuild/2003");

					// Only the lowercase prefix and the one with a capital first letter are
					// matched; other casings are skipped.
					References = _TempProject.SelectNodes("/n:Project/n:ItemGroup/n:Reference" 
							+ "[(starts-with(@Include,'Infragistics') or starts-with(@Include,'infragistics'))]", _context);
					break;
				}
			}

			return References;
		}

		/// <summary>
		/// Rewrites an older-format Reference in place from the registry node, reading newNode's
		/// children by position: child 0 gives Name and AssemblyName, child 2 the HintPath and
		/// child 3 the AssemblyFolderKey. A null newNode only adds a failure entry. The node must
		/// already have Name, AssemblyName and HintPath attributes.
		/// </summary>
		public void UpdateReferences(XmlNode node, XmlNode newNode, string asmbname, bool dontUpdateHintPath)
		{
			if (newNode != null)
			{
				_logger.WriteLine(node.Attributes["Name"].InnerText, newNode.FirstChild.InnerText, true);

				string oldassemblyname = node.Attributes["Name"].InnerText;
				string newassemblyname = newNode.ChildNodes[0].InnerText;

				node.Attributes["Name"].InnerText = newNode.ChildNodes[0].InnerText;
				node.Attributes["AssemblyName"].InnerText = newNode.ChildNodes[0].InnerText;

				// When the hint path is to be kept, only the old name inside it is replaced:
				// "..\lib\A.v5.dll" with old "A.v5" and new "A.v6" becomes "..\lib\A.v6.dll".
				if (!dontUpdateHintPath)
				{
					node.Attributes["HintPath"].InnerText = newNode.ChildNodes[2].InnerText;
				}
				else
				{
					node.Attributes["HintPath"].InnerText = node.Attributes["HintPath"].InnerText.Replace(oldassemblyname, newassemblyname);
				}

				// Sets AssemblyFolderKey if present and adds it otherwise.
				if (node.Attributes["AssemblyFolderKey"] != null)
				{
					node.Attributes["AssemblyFolderKey"].InnerText = newNode.ChildNodes[3].InnerText;
				}
				else
				{
					XmlAttribute attr1 = _TempProject.CreateAttribute("AssemblyFolderKey");
					XmlText txt = _TempProject.CreateTextNode(newNode.ChildNodes[3].InnerText);
					attr1.AppendChild(txt);
					node.Attributes.Append(attr1);
				}

				// Private is set to False only when the upgrade version flag is on, the new name
				// contains "webui.shared" and the caller asked for it.
				if (_rb.UpgradeVersion.Is20053 == true && newNode.ChildNodes[0].InnerText.ToLower().IndexOf("webui.shared") > -1 && this.AddWebUIShared)
				{
					if (node.Attributes["Private"] != null)
					{
						node.Attributes["Private"].InnerText = "False";
					}
					else
					{
						XmlAttribute attr1 = _TempProject.CreateAttribute("Private");
						XmlText txt = _TempProject.CreateTextNode("False");
						attr1.AppendChild(txt);
						node.Attributes.Append(attr1);
					}
				}

				report.AddReportData(ID, FileName, asmbname + " Assembly Upgraded to " + node.Attributes["AssemblyName"].InnerText + " Successfully", true, ReportDataType.Assembly);
			}
			else
				report.AddReportData(ID, FileName, asmbname + " No such assembly exists", false, ReportDataType.Assembly);
		}

		/// <summary>
		/// Replaces a VS2005 Reference element with a new one in the MSBuild namespace, built from
		/// the version info of the assembly file at newNode's child 2. A null newNode records a
		/// failure and clears bSuccess.
		/// </summary>
		public void UpgradeReferencesCLR2(XmlNode node, XmlNode newNode, string asmbname, bool dontUpdateHintPath)
		{
			if (newNode != null)
			{

				System.Diagnostics.FileVersionInfo myFileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(newNode.ChildNodes[2].InnerText);
				string oldassemblyname = "";
				string newassemblyname = newNode.ChildNodes[0].InnerText;
				string hintpathvalue = "";

				// Collects the old Name and HintPath child values; either one stays "" if the
				// element is missing.
				foreach (XmlNode node1 in node.ChildNodes)
				{
					if (node1.Name == "Name")
					{
						oldassemblyname = node1.InnerXml;
					}
					else if (node1.Name == "HintPath")
					{
						hintpathvalue = node1.InnerXml;
					}
				}

				if (!dontUpdateHintPath)
				{
					hintpathvalue = newNode.ChildNodes[2].InnerText;
				}
				else
				{
					hintpathvalue = hintpathvalue.Replace(oldassemblyname, newassemblyname);
				}

				_logger.WriteLine(asmbname, newNode.FirstChild.InnerText, true);

				// Builds the strong name from InternalName minus its last four characters, so
				// "X.v6.dll" gives "X.v6", plus ProductVersion and fixed culture, token and
				// architecture parts.
				String assemblystrname = myFileVersionInfo.InternalName.Substring(0, myFileVersionInfo.InternalName.Length - 4) + ", Version=" + myFileVersionInfo.ProductVersion + ", Culture=neutral" + ", PublicKeyToken=7dd5c3163f2cd0cb" + ", processorArchitecture=MSIL";
				XmlNode parentnode = node.ParentNode;
				
				// The old node is removed and the new one appended to the same parent, so the
				// reference moves to the end of its ItemGroup.
				parentnode.RemoveChild(node);
				XmlElement referencenode = _TempProject.CreateElement("Reference","http://schemas.microsoft.com/developer/msbuild/2003");
				XmlAttribute attrname = _TempProject.CreateAttribute("Include");
				attrname.Value = assemblystrname;
				referencenode.Attributes.Append(attrname);

				XmlElement hintpathnode = _TempProject.CreateElement("HintPath","http://schemas.microsoft.com/developer/msbuild/2003");
				hintpathnode.InnerText = hintpathvalue;
				referencenode.AppendChild(hintpathnode);
				
				XmlElement specificversionnode = _TempProject.CreateElement("SpecificVersion","http://schemas.microsoft.com/developer/msbuild/2003");
				specificversionnode.InnerText = "False";
				referencenode.AppendChild(specificversionnode);
				parentnode.AppendChild(referencenode);

				report.AddReportData(ID, FileName, "Assembly " + myFileVersionInfo.InternalName.Substring(0, myFileVersionInfo.InternalName.Length - 4) + " Upgraded in project", true, ReportDataType.Assembly);
			}
			else
			{
				report.AddReportData(ID, FileName, asmbname + " No such assembly exists", false, ReportDataType.Assembly);
				bSuccess = false;
			}
		}

		/// <summary>
		/// Removes the reference node from its parent and returns true when a chart consolidation
		/// flag applies to the name, using a case-insensitive substring test. The second flag
		/// covers the resources assembly as well. The early return stops a node from being removed
		/// twice when both flags are set, since it has no parent after the first removal.
		/// </summary>
		public bool IsChartConsolidation(XmlNode NodeInQuestion, string assemblyname)
		{
			bool bChart = false;
			if (_rb.UpgradeVersion.WebChartConsolidation == true)
			{
				if (assemblyname.ToLower().IndexOf("infragistics.ultrachart.core") > -1 || assemblyname.ToLower().IndexOf("infragistics.ultrachart.data") > -1 ||
					assemblyname.ToLower().IndexOf("infragistics.ultrachart.render") > -1)
				{
					NodeInQuestion.ParentNode.RemoveChild(NodeInQuestion);
					bChart = true;
					return bChart;
				}
			}

			if (_rb.UpgradeVersion.WebChartConsolidation2 == true)
			{
				if (assemblyname.ToLower().IndexOf("infragistics.ultrachart.core") > -1 || assemblyname.ToLower().IndexOf("infragistics.ultrachart.data") > -1 ||
					assemblyname.ToLower().IndexOf("infragistics.ultrachart.render") > -1 || assemblyname.ToLower().IndexOf("infragistics.ultrachart.resources") > -1)
				{
					NodeInQuestion.ParentNode.RemoveChild(NodeInQuestion);
					bChart = true;
				}
			}

			return bChart;
		}		

		/// <summary>
		/// Classifies as VS2005 when the text mentions the MSBuild namespace and TempProject has no
		/// VisualStudioProject element, and as VS2003 otherwise; it never picks VS2002. TempProject
		/// must already exist, and any failure becomes a generic format exception.
		/// </summary>
		public void GetProjectType(string fileContent)
		{
			try
			{
				XmlNode vsProject = _TempProject.SelectSingleNode("//VisualStudioProject");
				nsmgr = new XmlNamespaceManager(_TempProject.NameTable);
				nsmgr.AddNamespace("n", "http://schemas.microsoft.com/developer/msbuild/2003");
				
				Regex re = new Regex(@"http://schemas.microsoft.com/developer/msbuild/2003", RegexOptions.IgnoreCase);

				if ((re.IsMatch(fileContent)) && (vsProject == null))
				{
					_projecttype = ProjectType.VS2005;
				}
				else
				{
					_projecttype = ProjectType.VS2003;
				} 
			}
			catch
			{
				throw new Exception("Not a valid Visual Studio project format!!!");
			}	
		}

		/// <summary>
		/// Splits on commas and returns the last segment that matches AssemblyNamePattern, or null
		/// if none does. Segments keep their leading spaces.
		/// </summary>
		public string getAssemblyNameCLR2(string str)
		{
			char[] delim = { ',' };
			string[] strary = str.Split(delim);
			string firstPartofName = null;

			for (int i = 0; i <= strary.Length - 1; i++)
			{
				var r = AssemblyNamePattern.Match(strary[i]);
				if (r.Success)
				{
					firstPartofName = strary[i];
				}
			}
			return firstPartofName;
		}

		/// <summary>
		/// Returns the last comma-separated segment matching AssemblyVersionPattern, or "" if none
		/// does; " Version=7.1.20071.1040" matches and is returned with its leading space.
		/// </summary>
		public string getAssemblyVersionCLR2(string str)
		{
			char[] delim = { ',' };
			string[] strary = str.Split(delim);
			string versinNumberProper = "";

			for (int i = 0; i <= strary.Length - 1; i++)
			{
				var r = AssemblyVersionPattern.Match(strary[i]);
				if (r.Success)
				{
					versinNumberProper =  strary[i];
				}
			}
			return versinNumberProper;
		}

		/// <summary>
		/// Reads the older-format ProductVersion attribute and the VS2005 ProductVersion element.
		/// "7.10.3077" with no VS2005 value gives VS2003, and "7.0..." gives VS2002. Any other
		/// combination leaves _projecttype unchanged. A version shorter than three characters makes
		/// Substring throw, which becomes the generic format exception.
		/// </summary>
		public void SetProjectType()
		{
			try
			{
				string oldversion = (string)_ProjectNavigator.Evaluate("string(/VisualStudioProject/*/@ProductVersion)");
				XPathExpression path = _ProjectNavigator.Compile("string(/n:Project/n:PropertyGroup/n:ProductVersion)");
				XmlNamespaceManager context = new XmlNamespaceManager(_ProjectNavigator.NameTable);
				context.AddNamespace("n", "http://schemas.microsoft.com/developer/msbuild/2003");
				path.SetContext(context);
				string version = (string)_ProjectNavigator.Evaluate(path);

				if ((oldversion.Length > 0 && oldversion.Substring(0, 3).Equals("7.0")) && (version.Equals("")))
				{
					_projecttype = ProjectType.VS2002;
				}
				else if ((oldversion.Length > 0 && oldversion.Substring(0, 3).Equals("7.1")) && (version.Equals("")))
				{
					_projecttype = ProjectType.VS2003;
				}
				else if ((oldversion.Equals("")) && (!version.Equals("")))
				{
					_projecttype = ProjectType.VS2005;
				}
			}
			catch(Exception)
			{
				throw new Exception("Not a valid Visual Studio project format!!!");
			}
		}

		/// <summary>
		/// For the older formats, copies every File element and then every Folder element into the
		/// skeleton's Include, and returns TempProject's File nodes. For VS2005 it changes nothing
		/// and returns null.
		/// </summary>
		public XmlNodeList GetSourceFiles()
		{
			XmlNodeList nodes = null;
			XmlNodeList files;
			
			switch(projecttype)
			{
				case ProjectType.VS2002:
				case ProjectType.VS2003:
				{
					files = _XmlDoc.GetElementsByTagName("File");
					// This whitespace goes into Files outside Include; SaveProjFile writes back
					// only Include, so it does not reach the file.
					_TempProject.SelectSingleNode("//Files").AppendChild(_TempProject.CreateWhitespace("\r\n\t"));

					foreach(XmlNode oldnode in files)
					{
						_TempProject.SelectSingleNode("//Include").AppendChild(_TempProject.CreateWhitespace("\r\n\t\t"));//Adding newlines
						XmlElement newnode = _TempProject.CreateElement("File");
						
						foreach(XmlAttribute attr in oldnode.Attributes)
						{
							XmlAttribute attr1 = _TempProject.CreateAttribute(attr.Name);
							attr1.Value = attr.Value;
							newnode.Attributes.Append(attr1);
						}

						_TempProject.SelectSingleNode("//Include").AppendChild(newnode);
					}
					nodes = _TempProject.SelectNodes("//File");

					files = _XmlDoc.GetElementsByTagName("Folder");

					foreach(XmlNode oldnode in files)
					{
						XmlElement newnode = _TempProject.CreateElement("Folder");
						
						foreach(XmlAttribute attr in oldnode.Attributes)
						{
							XmlAttribute attr1 = _TempProject.CreateAttribute(attr.Name);
							attr1.Value = attr.Value;
							newnode.Attributes.Append(attr1);
						}

						_TempProject.SelectSingleNode("//Include").AppendChild(newnode);
					}
					_TempProject.SelectSingleNode("//Include").AppendChild(_TempProject.CreateWhitespace("\r\n\t"));
					break;
				}

				case ProjectType.VS2005:
				{
					break;
				}
			}
			
			return nodes;
		}

		/// <summary>
		/// Builds a File element from the navigator's current node, copying five known attributes.
		/// GetAttribute returns "" for an absent attribute, so empty values are left out.
		/// </summary>
		private XmlElement CreateFileNode(XPathNodeIterator nodes)
		{
			XmlElement FileNode = _TempProject.CreateElement("File");
			XmlAttribute RelPath = _TempProject.CreateAttribute("RelPath");
			XmlAttribute DependentUpon = _TempProject.CreateAttribute("DependentUpon");
			XmlAttribute BuildAction = _TempProject.CreateAttribute("BuildAction");
			XmlAttribute SubType = _TempProject.CreateAttribute("SubType");
			XmlAttribute Link = _TempProject.CreateAttribute("Link");

			RelPath.Value = nodes.Current.GetAttribute("RelPath", _ProjectNavigator.NamespaceURI);
			DependentUpon.Value = nodes.Current.GetAttribute("DependentUpon", _ProjectNavigator.NamespaceURI);
			BuildAction.Value = nodes.Current.GetAttribute("BuildAction", _ProjectNavigator.NamespaceURI);
			SubType.Value = nodes.Current.GetAttribute("SubType", _ProjectNavigator.NamespaceURI);
			Link.Value = nodes.Current.GetAttribute("Link", _ProjectNavigator.NamespaceURI);

			if(!RelPath.Value.Equals(""))
				FileNode.Attributes.Append(RelPath);
			
			if(!DependentUpon.Value.Equals(""))
				FileNode.Attributes.Append(DependentUpon);

			if(!BuildAction.Value.Equals(""))
				FileNode.Attributes.Append(BuildAction);

			if(!SubType.Value.Equals(""))
				FileNode.Attributes.Append(SubType);

			if(!Link.Value.Equals(""))
				FileNode.Attributes.Append(Link);

			return FileNode;
		}

		/// <summary>
		/// Writes the upgraded project to FileName with the encoding it was read with. Errors are
		/// reported and shown in a message box, not thrown.
		/// </summary>
		public void SaveProjFile(bool backup, QAReport report)
		{
			_logger = Utility.GetLogger();

			//check the file attribute and clear the Read-Only attribute
			FileInfo fi = new FileInfo(FileName);
			fi.Attributes = FileAttributes.Normal;

			try
			{
				switch(projecttype)
				{
					case ProjectType.VS2002:
					case ProjectType.VS2003:
					{
						// The greedy pattern spans from the first opening tag to the last closing
						// tag, so the whole section is replaced by TempProject's References.
						// Copied attribute values still hold the ampersand token, which the
						// restore below turns back.
						Regex sr = new Regex(@"<References>[\w\W]*</References>", RegexOptions.IgnoreCase);
						MatchCollection mc = sr.Matches(fileContent);
						foreach(Match m in mc)
						{
							string res = m.Value.ToString();
							fileContent = Regex.Replace(fileContent, @"<References>[\w\W]*</References>", _TempProject.SelectSingleNode("//References").OuterXml, RegexOptions.IgnoreCase);
						}

						// Same splice for the Include section, which holds the File and Folder
						// entries.
						Regex Includeregex = new Regex(@"<Include>[\w\W]*</Include>", RegexOptions.IgnoreCase);
						MatchCollection IncludeMatch = Includeregex.Matches(fileContent);
						foreach(Match m in IncludeMatch)
						{
							string res = m.Value.ToString();
							fileContent = Regex.Replace(fileContent, @"<Include>[\w\W]*</Include>", _TempProject.SelectSingleNode("//Include").OuterXml, RegexOptions.IgnoreCase);
						}

						RemoveCDataSection(fileContent);
						
						StreamWriter sw = new StreamWriter(FileName, false, fileEncoding);

						//Reinsert the CLR1 ampersand
						fileContent = fileContent.Replace(AmpReplacement, "&");
						
						sw.Write(fileContent);
						sw.Flush();
						sw.Close();
						break;
					}
					case ProjectType.VS2005:
					{
						// VS2005 projects are serialised straight from TempProject with
						// indentation; they were loaded unmasked, so no token needs restoring.
						XmlTextWriter wr = new XmlTextWriter(FileName, fileEncoding);
						wr.Formatting = Formatting.Indented;
						_TempProject.WriteTo(wr);
						wr.Flush();
						wr.Close();
						break;
					}
				}
			}
			catch(Exception e)
			{
				report.UpdateData(ID, FileName, e.Message, false);
				MessageBox.Show(e.Message + ": " + FileName, "ERROR!", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			bSuccess = true;
		}
	}
}
