/*
 * Loads a web.config file into an XmlDocument, rewrites its assembly and control-registration
 * entries to name assemblies found through a RegBrowser lookup, and writes it back in the encoding
 * it was read with. The expected order is LoadWebConfig (directly or through the filename
 * constructor), then UpdateConfig, then any AddAssembly or AddRegisterDirective calls, then
 * SaveWebConfig. Each method first asks HasNameSpace and then uses either XPath qualified with
 * prefix n or plain paths. The node fields asm, compile, pages and controls are shared between
 * methods, and each method refreshes the ones it uses. Every change or lookup failure is recorded
 * in the QAReport under ProjID and filename. UUXmlTextWriter is an XmlTextWriter that quotes
 * attributes with apostrophes and writes double quotes inside them unescaped.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Globalization;
using System.Diagnostics;
using System.Windows.Forms;
using ReportGenerator;

namespace UpgradeToolBase
{
	public class WebConfig
	{
		/// <summary>
		/// Binds prefix n to the configuration namespace; it is set only by LoadWebConfig, and
		/// every namespaced XPath in this class depends on it.
		/// </summary>
		private XmlNamespaceManager nsmgr = null;
		private XmlNodeList nodeList = null;
		private XmlNode asm = null;
		private XmlNode systemWeb = null;
		private XmlNode compile = null;
		private XmlNode configuration = null;
		private XmlNode pages = null;
		private XmlNode controls = null;
		private XmlNode ParentNode = null;
		/// <summary>
		/// Encoding found while reading the file; SaveWebConfig reuses it so the file is written
		/// back in the same encoding.
		/// </summary>
		private Encoding fileEncoding = null;
		/// <summary>
		/// Culture and PubKeyTok are appended verbatim, after the Version part, to every assembly
		/// attribute built here.
		/// </summary>
		private string Culture = "Culture=neutral";
		private string PubKeyTok = "PublicKeyToken=7dd5c3163f2cd0cb";
		/// <summary>
		/// Becomes true once AddAssembly has appended a shared entry, so later shared entries on
		/// this instance are skipped.
		/// </summary>
		private bool SharedDllExists = false;
		private string _filename = string.Empty;
		private XmlDocument _WebConfig = null;
		public QAReport _report;
		/// <summary>
		/// When false, UpdateConfig and AddRegisterDirective never create a controls element.
		/// </summary>
		private bool _AddRegTag = true;
		private int _ProjID = 0;

		/// <summary>
		/// Every assembly lookup goes through this browser; FindAssemblyNode returns a node whose
		/// third child's text is passed to FileVersionInfo as a file path.
		/// </summary>
		private RegBrowser _rb = Utility.GetRegBrowser();

		#region accessors
		public string filename
		{
			set{_filename = value;}
			get{return _filename;}
		}
		public XmlDocument WebConfigXml
		{
			set{_WebConfig = value;}
			get{return _WebConfig;}
		}
		public QAReport report
		{
			set{_report = value;}
			get{return _report;}
		}
		public bool AddRegTag
		{
			set{_AddRegTag = value;}
			get{return _AddRegTag;}
		}
		public int ProjID
		{
			set{_ProjID = value;}
			get{return _ProjID;}
		}
		public RegBrowser rb
		{
			get{return _rb;}
		}
		#endregion

		public WebConfig ()
		{
		}

		public WebConfig ( QAReport Report )
		{
			report = Report;
		}

		/// <summary>
		/// Loads the file at once, so HasNameSpace and the other methods work immediately; with the
		/// other constructors, LoadWebConfig must be called first.
		/// </summary>
		public WebConfig ( string FileName, QAReport Report )
		{
			report = Report;
			_filename = FileName;
			LoadWebConfig( FileName );
		}

		/// <summary>
		/// Ensures the system.web, compilation and assemblies chain exists, then replaces each
		/// matched assembly and controls add entry with one built from the installed file. It must
		/// run before FixAssembly, and before AddAssembly's fallback, because both use the asm and
		/// compile fields it sets.
		/// </summary>
		public void UpdateConfig()
		{
			// the config file has a namespace we need to user the name space manager to query the config file
			if( HasNameSpace() )
			{
				configuration = WebConfigXml.SelectSingleNode( "/n:configuration", nsmgr );
				systemWeb = WebConfigXml.SelectSingleNode( "/n:configuration/n:system.web", nsmgr );
				compile = WebConfigXml.SelectSingleNode( "/n:configuration/n:system.web/n:compilation", nsmgr );
				asm = WebConfigXml.SelectSingleNode( "/n:configuration/n:system.web/n:compilation/n:assemblies", nsmgr );
				pages = WebConfigXml.SelectSingleNode( "/n:configuration/n:system.web/n:pages", nsmgr );
				controls = WebConfigXml.SelectSingleNode( "/n:configuration/n:system.web/n:pages/n:controls", nsmgr );
				// the node needs to be created before the other elements can be created
				if(systemWeb == null)
				{
					systemWeb = WebConfigXml.CreateElement("system.web", "http://schemas.microsoft.com/.NetConfiguration/v2.0");
					configuration.AppendChild(systemWeb);
					compile = WebConfigXml.CreateElement("compilation", "http://schemas.microsoft.com/.NetConfiguration/v2.0");
					systemWeb.AppendChild(compile);
					asm = WebConfigXml.CreateElement("assemblies", "http://schemas.microsoft.com/.NetConfiguration/v2.0");
					compile.AppendChild(asm);
				}		
					// Check to see if they are there if not create them
				else if( compile == null )
				{
					compile = WebConfigXml.CreateElement("compilation", "http://schemas.microsoft.com/.NetConfiguration/v2.0");
					WebConfigXml.SelectSingleNode( "/n:configuration/n:system.web", nsmgr ).AppendChild( compile );
					asm = WebConfigXml.CreateElement("assemblies", "http://schemas.microsoft.com/.NetConfiguration/v2.0");
					compile.AppendChild(asm);
				}
				else if( asm == null )
				{
					asm = WebConfigXml.CreateElement("assemblies", "http://schemas.microsoft.com/.NetConfiguration/v2.0");
					compile.AppendChild(asm);
				}

				// A missing pages element gets a controls child only when AddRegTag is true, and
				// an existing pages gets controls under the same condition.
				if( pages == null )
				{
					pages = WebConfigXml.CreateElement("pages", "http://schemas.microsoft.com/.NetConfiguration/v2.0");
					systemWeb.AppendChild( pages );
					if( AddRegTag == true )
					{
						controls = WebConfigXml.CreateElement("controls", "http://schemas.microsoft.com/.NetConfiguration/v2.0");
						pages.AppendChild( controls );
					}
				}
				else if( controls == null && AddRegTag == true )
				{
					controls = WebConfigXml.CreateElement("controls", "http://schemas.microsoft.com/.NetConfiguration/v2.0");
					pages.AppendChild( controls );
				}

				// starts-with is case-sensitive, so only the capitalised and the all-lowercase
				// spellings of the prefix match.
				nodeList = WebConfigXml.SelectNodes("/n:configuration/n:system.web/n:compilation/n:assemblies/n:add[starts-with(@assembly,\"Infragistics\") or starts-with(@assembly,\"infragistics\")]", nsmgr);
				// Each matched node is removed and a rewritten copy is appended at the end of asm,
				// so rewritten entries move after the unrelated ones.
				for(int i = 0; i < nodeList.Count; i++)
					FixAssembly(nodeList[i]);

				nodeList = WebConfigXml.SelectNodes("/n:configuration/n:system.web/n:pages/n:controls/n:add[starts-with(@namespace,\"Infragistics\") or starts-with(@namespace,\"infragistics\")]", nsmgr);
				for(int i = 0; i < nodeList.Count; i++)
					FixRegisterDirective(nodeList[i]);
			}
			else
			{
				string name = WebConfigXml.Name;
				// Get the parent nodes
				asm = WebConfigXml.SelectSingleNode("//assemblies");
				systemWeb = WebConfigXml.SelectSingleNode("//system.web");
				compile = WebConfigXml.SelectSingleNode("//compilation");
				configuration = WebConfigXml.SelectSingleNode("//configuration");
				pages = WebConfigXml.SelectSingleNode("//pages");
				controls = WebConfigXml.SelectSingleNode("//controls");

				// the node needs to be created before the other elements can be created
				if(systemWeb == null)
				{
					systemWeb = WebConfigXml.CreateElement("system.web");
					configuration.AppendChild(systemWeb);
					compile = WebConfigXml.CreateElement("compilation");
					systemWeb.AppendChild(compile);
					asm = WebConfigXml.CreateElement("assemblies");
					compile.AppendChild(asm);
				}		
					// Check to see if they are there if not create them
				else if( compile == null )
				{
					compile = WebConfigXml.CreateElement("compilation");
					systemWeb.AppendChild(compile);
					asm = WebConfigXml.CreateElement("assemblies");
					compile.AppendChild(asm);
				}

				// Unlike the namespaced branch, a missing pages element is not created here, so
				// controls can only be added under an existing pages.
				if( pages != null	)
				{
					if(controls == null && AddRegTag == true)
					{
						controls = WebConfigXml.CreateElement("controls");
						pages.AppendChild( controls );
					}
				}

					nodeList = WebConfigXml.SelectNodes("//assemblies/add[starts-with(@assembly,\"Infragistics\") or starts-with(@assembly,\"infragistics\")]");
					for(int i = 0; i < nodeList.Count; i++)
						FixAssembly(nodeList[i]);

					nodeList = WebConfigXml.SelectNodes("//controls/add[starts-with(@namespace,\"Infragistics\") or starts-with(@namespace,\"infragistics\")]", nsmgr);
					for(int i = 0; i < nodeList.Count; i++)
						FixRegisterDirective(nodeList[i]);
			}
		}

		/// <summary>
		/// Add a assembly tag from the web.config 
		/// </summary>
		/// <param name="InfraAsm">the name of the infragistics assembly</param>
		public void AddAssembly( string InfraAsm )
		{

			// Nothing is added when an existing entry matches either the plain or the 2-prefixed
			// form of the name (see AssemblyInConfig).
			if( AssemblyInConfig( InfraAsm ) )
				return;

			XmlNode n = _rb.FindAssemblyNode( InfraAsm.ToLower() );
			if( n != null )
			{
				// The installed file's version data supplies both the name and the version of the
				// new entry.
				FileVersionInfo fv = FileVersionInfo.GetVersionInfo( n.ChildNodes[2].InnerText);
				XmlElement asmElement = null;
				if( HasNameSpace() )
				{
					this.asm = WebConfigXml.SelectSingleNode( "/n:configuration/n:system.web/n:compilation/n:assemblies", nsmgr );
					asmElement = WebConfigXml.CreateElement("add", "http://schemas.microsoft.com/.NetConfiguration/v2.0");
				}
				else
				{
					this.asm = WebConfigXml.SelectSingleNode( "//assemblies" );
					asmElement = WebConfigXml.CreateElement("add");
				}
				// Covers a document with no assemblies element: one is created without a namespace
				// and appended to compile as an earlier UpdateConfig left it.
				if( this.asm == null)
				{
					this.asm = WebConfigXml.CreateElement("assemblies");
					compile.AppendChild(asm);
				}

				if( this.asm != null)
				{
					// The value is InternalName without its last four characters, then version,
					// culture and key token; for example, InternalName 'Lib.Web.dll' with
					// ProductVersion 8.1.20081 gives 'Lib.Web, Version=8.1.20081, ' followed by
					// Culture and PubKeyTok.
					asmElement.SetAttribute("assembly", (fv.InternalName.Substring( 0, (fv.InternalName.Length -4 )) + ", Version=" + fv.ProductVersion + ", " + Culture + ", " + PubKeyTok));
					// The attribute is built from InternalName, so shared already implies the
					// later InternalName test. The condition therefore reduces to this: a
					// non-shared entry is always appended, and a shared one only while
					// SharedDllExists is false, so two shared calls on one instance append once.
					bool shared = !(asmElement.Attributes["assembly"].Value.IndexOf("WebUI.Shared") == -1);
					if((shared && !SharedDllExists && fv.InternalName.IndexOf("WebUI.Shared") != -1)|| (!shared))
					{
						asm.AppendChild(asmElement);
						report.AddReportData( _ProjID, _filename, fv.InternalName + ": Added to web.config ", true, ReportDataType.Assembly );
						SharedDllExists = SharedDllExists || shared;
					}
				}
			}
			else
				report.AddReportData( _ProjID, _filename, "Infragistics2 Assembly's not found", false, ReportDataType.Assembly );
		}

		/// <summary>
		/// Add a register tag from the web.config 
		/// </summary>
		/// <param name="AssemblyName">the name of the assembly name</param>
		/// <param name="TagPrefix">the tag prefix to use with this register directive</param>
		/// <param name="NameSpace">the namespace property from the register directive look on the ascx page for a register tag</param>
		public void AddRegisterDirective( string AssemblyName, string TagPrefix, string NameSpace )
		{
			// Any add element anywhere with this namespace, whatever its assembly or prefix,
			// counts as already present.
			if( IsDirectiveInConfig(NameSpace) )
				return;

			XmlElement regElement  = null;
			XmlNode n = _rb.FindAssemblyNode( AssemblyName.ToLower() );
			// As in FixRegisterDirective, an assembly that is not installed is reported, not added.
			if( n == null )
			{
				report.AddReportData( _ProjID, _filename, AssemblyName + " No Infragistics Assemblies where found", false, ReportDataType.Assembly );
				return;
			}
			FileVersionInfo fv = FileVersionInfo.GetVersionInfo( n.ChildNodes[2].InnerText);

			if( HasNameSpace() )
			{
				systemWeb = WebConfigXml.SelectSingleNode( "/n:configuration/n:system.web", nsmgr );
				pages = WebConfigXml.SelectSingleNode( "/n:configuration/n:system.web/n:pages", nsmgr );
				controls = WebConfigXml.SelectSingleNode( "/n:configuration/n:system.web/n:pages/n:controls", nsmgr );
				if( pages == null )
				{
					pages = WebConfigXml.CreateElement("pages", "http://schemas.microsoft.com/.NetConfiguration/v2.0");
					systemWeb.AppendChild( pages );
					if( AddRegTag == true )
					{
						controls = WebConfigXml.CreateElement("controls", "http://schemas.microsoft.com/.NetConfiguration/v2.0");
						pages.AppendChild( controls );
					}
				}
				else if( controls == null && AddRegTag == true )
				{
					controls = WebConfigXml.CreateElement("controls", "http://schemas.microsoft.com/.NetConfiguration/v2.0");
					pages.AppendChild( controls );
				}
				// IsDirectiveInConfig has already returned for this namespace, so entryFound can
				// only be set by an entry with the same assembly and tag prefix but a different
				// namespace, and such an entry blocks the addition; every matched entry needs both
				// the assembly and tagPrefix attributes.
				bool entryFound = false;
				XmlNodeList nl = WebConfigXml.SelectNodes("/n:configuration/n:system.web/n:pages/n:controls/n:add[starts-with(@namespace,\"Infragistics\") or starts-with(@namespace,\"infragistics\")]", nsmgr);
				foreach(XmlNode n2 in nl)
				{
					string entryAssembly = n2.Attributes["assembly"].Value.ToLower();
					string entryTagPrefix = n2.Attributes["tagPrefix"].Value.ToLower();
					if( entryAssembly == AssemblyName.ToLower() && entryTagPrefix == TagPrefix.ToLower() )
						entryFound = true;
				}
				
				if(!entryFound)
				{
					regElement = WebConfigXml.CreateElement("add", "http://schemas.microsoft.com/.NetConfiguration/v2.0");  
					regElement.SetAttribute("tagPrefix", TagPrefix );
					regElement.SetAttribute("namespace", NameSpace );
					// Unlike assemblies entries, a control entry's assembly is only the file name
					// without its extension, with no version, culture or key token.
					regElement.SetAttribute("assembly", fv.InternalName.Substring( 0, (fv.InternalName.Length -4 )) );
					controls.AppendChild( regElement );
					report.AddReportData( _ProjID, _filename, fv.InternalName + ": Register Tag Updated ", true, ReportDataType.Aspx );
					return;
				}
			}
			else
			{
				// Same steps as the namespaced branch, using unqualified paths and unqualified
				// elements.
				systemWeb = WebConfigXml.SelectSingleNode( "//system.web" );
				pages = WebConfigXml.SelectSingleNode( "//pages" );
				controls = WebConfigXml.SelectSingleNode( "//controls" );
				if( pages == null )
				{
					pages = WebConfigXml.CreateElement("pages");
					systemWeb.AppendChild( pages );
					if( AddRegTag == true )
					{
						controls = WebConfigXml.CreateElement("controls");
						pages.AppendChild( controls );
					}
				}
				else if( controls == null && AddRegTag == true )
				{
					controls = WebConfigXml.CreateElement("controls");
					pages.AppendChild( controls );
				}
				bool entryFound = false;
				XmlNodeList nl = WebConfigXml.SelectNodes("//controls/add[starts-with(@namespace,\"Infragistics\") or starts-with(@namespace,\"infragistics\")]", nsmgr);
				foreach(XmlNode n2 in nl)
				{
					string entryAssembly = n2.Attributes["assembly"].Value.ToLower();
					string entryTagPrefix = n2.Attributes["tagPrefix"].Value.ToLower();
					if( entryAssembly == AssemblyName.ToLower() && entryTagPrefix == TagPrefix.ToLower() )
						entryFound = true;
				}

				if(!entryFound)
				{
					regElement = WebConfigXml.CreateElement("add");  
					regElement.SetAttribute("tagPrefix", TagPrefix );
					regElement.SetAttribute("namespace", NameSpace );
					regElement.SetAttribute("assembly", fv.InternalName.Substring( 0, (fv.InternalName.Length -4 )) );
					controls.AppendChild( regElement );
					report.AddReportData( _ProjID, _filename, fv.InternalName + ": Register Tag Updated ", true, ReportDataType.Aspx );
				}
			}
		}

		/// <summary>
		/// Replaces one controls add entry with a new one that keeps its tagPrefix and namespace
		/// but names the installed assembly; an assembly that is not found is only reported.
		/// </summary>
		public void FixRegisterDirective(XmlNode n)
		{
			string infraasm = n.Attributes["assembly"].InnerText;
			XmlNode fixasm = _rb.FindAssemblyNode( infraasm.ToLower() );
			if( fixasm == null )
			{
				report.AddReportData( _ProjID, _filename, infraasm + " No Infragistics Assemblies where found", false, ReportDataType.Assembly );
				return;
			}
			FileVersionInfo fv = FileVersionInfo.GetVersionInfo( fixasm.ChildNodes[2].InnerText);
			XmlElement regElement = null;

			if( HasNameSpace() )
			{
				controls = WebConfigXml.SelectSingleNode( "/n:configuration/n:system.web/n:pages/n:controls", nsmgr );
				// With no controls element, the old entry stays in place and nothing is reported.
				if(controls != null)
				{
					regElement = WebConfigXml.CreateElement("add", "http://schemas.microsoft.com/.NetConfiguration/v2.0");  
					regElement.SetAttribute("tagPrefix", n.Attributes["tagPrefix"].Value );
					regElement.SetAttribute("namespace", n.Attributes["namespace"].Value );
					regElement.SetAttribute("assembly", fv.InternalName.Substring( 0, (fv.InternalName.Length -4 )) );
					// Removing the old entry before appending keeps one entry per directive, and
					// the replacement lands at the end of controls.
					n.ParentNode.RemoveChild(n);
					controls.AppendChild( regElement );
					report.AddReportData( _ProjID, _filename, fv.InternalName + ": Register Tag added web.config ", true, ReportDataType.Aspx );
				}
			}
			else
			{
				controls = WebConfigXml.SelectSingleNode( "//controls" );
				if(controls != null)
				{
					regElement = WebConfigXml.CreateElement("add");  
					regElement.SetAttribute("tagPrefix", n.Attributes["tagPrefix"].Value );
					regElement.SetAttribute("namespace", n.Attributes["namespace"].Value );
					regElement.SetAttribute("assembly", fv.InternalName.Substring( 0, (fv.InternalName.Length -4 )) );
					n.ParentNode.RemoveChild(n);
					controls.AppendChild( regElement );
					report.AddReportData( _ProjID, _filename, fv.InternalName + ": Register Tag added web.config ", true, ReportDataType.Aspx );
				}
			}
		}

		/// <summary>
		/// Check if the assembly is already in the web.config
		/// </summary>
		public bool AssemblyInConfig(string InfraAsmName)
		{
			// Returns false when no document is loaded.
			if(WebConfigXml == null)
				return false;
			XmlNodeList xnl = null;
			if( HasNameSpace() )
			{
				xnl = WebConfigXml.SelectNodes("/n:configuration/n:system.web/n:compilation/n:assemblies/n:add[starts-with(@assembly,\"Infragistics\") or starts-with(@assembly,\"infragistics\")]", nsmgr);
			}
			else
				xnl = WebConfigXml.SelectNodes("//assemblies/add[starts-with(@assembly,\"Infragistics\") or starts-with(@assembly,\"infragistics\")]");

			// Each entry's assembly value is lowercased and split on commas; every part after the
			// first keeps a leading space, so only the name part, such as 'lib.web.v8.1', can
			// match.
			for(int i = 0; i < xnl.Count; i++)
			{
				string assemblyAttribute = xnl[i].Attributes["assembly"].Value.ToLower();
				string[] sp = assemblyAttribute.Split(',');

				for(int j=0; j<sp.Length;j++)
				{
					// InfraAsmName must be at least 13 characters long, and a 2-prefixed name must
					// contain '.v', or Substring throws.
					string classicName = InfraAsmName.ToLower();
					string v2Name = InfraAsmName.ToLower();
					if(InfraAsmName.ToLower().IndexOf("infragistics2") > -1)
					{
						// For a name like "infragistics2.web.v8.1" v2Name becomes
						// "infragistics2.web" and classicName becomes "infragistics.web"; Substring(13)
						// skips "infragistics2".
						v2Name = v2Name.Substring(0,v2Name.IndexOf(".v"));
						string nameAfterPrefix = classicName.Substring(13);
						classicName = "infragistics" + nameAfterPrefix.Substring(0, nameAfterPrefix.IndexOf(".v"));
					}
					else
					{
						// For a name without the 2, classicName keeps its '.v' tail and v2Name is
						// the 2-prefixed form with the same tail, so an entry matches only when
						// its whole name, version included, equals one of the two forms.
						v2Name = "infragistics2." + classicName.Substring(13);
					}
					// An entry's name carries its ".vX.Y", which classicName and v2Name of an infragistics2 name do not.
					string entry = sp[j].IndexOf(".v") > -1 ? sp[j].Substring(0, sp[j].IndexOf(".v")) : sp[j];
					if(sp[j].ToLower() == classicName || sp[j].ToLower() == v2Name || entry == classicName || entry == v2Name)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// used to determine if the tag already exists
		/// </summary>
		public bool IsDirectiveInConfig( string NameSpace )
		{
			if(WebConfigXml == null)
				return false;
			XmlNodeList xnl = null;
			if( HasNameSpace() )
			{
				// '//' matches add elements in every section, but only those with both tagPrefix
				// and namespace attributes count, and the namespace comparison ignores case.
				xnl = WebConfigXml.SelectNodes("//n:add", nsmgr);
			}
			else
				xnl = WebConfigXml.SelectNodes("//add");
			foreach(XmlNode n in xnl)
			{
				if(n.Attributes["tagPrefix"] != null && n.Attributes["namespace"] != null && n.Attributes["namespace"].Value.ToLower() == NameSpace.ToLower())
					return true;
			}
			return false;
		}

		/// <summary>
		/// used to update the pointing to old framework dll's with the new
		/// </summary>
		public void FixAssembly( XmlNode n )
		{
			// Requires asm to already point at the assemblies element, as UpdateConfig leaves it;
			// the rewritten entry is appended there even if the old one sat elsewhere.
			string infraasm = n.Attributes["assembly"].InnerText;
			XmlNode fixasm = _rb.FindAssemblyNode( infraasm.ToLower() );
			if( fixasm == null )
			{
				report.AddReportData( _ProjID, _filename, infraasm + " No Infragistics Assemblies where found", false, ReportDataType.Assembly );
				return;
			}
			FileVersionInfo fv = FileVersionInfo.GetVersionInfo( fixasm.ChildNodes[2].InnerText);
			// The old entry is removed only after the installed assembly is found; an unknown
			// assembly's entry stays and is reported as not found.
			n.ParentNode.RemoveChild(n);
			XmlElement asmElement = null;
			if( HasNameSpace() )
			{
				asmElement = WebConfigXml.CreateElement("add", "http://schemas.microsoft.com/.NetConfiguration/v2.0");
			}
			else
				asmElement = WebConfigXml.CreateElement("add");
			asmElement.SetAttribute("assembly", (fv.InternalName.Substring( 0, (fv.InternalName.Length -4 )) + ", Version=" + fv.ProductVersion + ", " + Culture + ", " + PubKeyTok));
			asm.AppendChild(asmElement);	
			report.AddReportData( _ProjID, _filename, fv.InternalName + ": Updated in web.config ", true, ReportDataType.Assembly );	
		}

		public bool HasNameSpace()
		{
			// True when the root configuration element is in the namespace bound to n; this needs
			// the nsmgr that LoadWebConfig sets.
			XmlNode n = WebConfigXml.SelectSingleNode( "/n:configuration", nsmgr );
			return ( n != null );
		}

		public void LoadWebConfig( string FileName )
		{
			_filename = FileName;
			// try to get the ANSI code page for the current culture
			try
			{
				// Starts from the current culture's ANSI code page; if that encoding is not
				// supported it falls back to UTF-8, and on any other error to ASCII.
				fileEncoding = System.Text.Encoding.GetEncoding(System.Globalization.CultureInfo.CurrentCulture.TextInfo.ANSICodePage);
			}
			catch(NotSupportedException)
			{
				fileEncoding = System.Text.Encoding.UTF8;
			}

			catch(System.Exception )
			{
				fileEncoding = System.Text.Encoding.ASCII;
			}

			StreamReader sr = new StreamReader(FileName,fileEncoding);    					
			string stCode = sr.ReadToEnd();
			// StreamReader switches to the encoding shown by a byte order mark if the file has
			// one, so CurrentEncoding after reading is what SaveWebConfig writes back.
			fileEncoding = sr.CurrentEncoding;
			sr.Close();
			WebConfigXml = new XmlDocument();
			// A null resolver keeps loading from fetching any external DTD or entity the file
			// references.
			WebConfigXml.XmlResolver = null;
			WebConfigXml.LoadXml(stCode);
			nsmgr = new XmlNamespaceManager(WebConfigXml.NameTable);
			nsmgr.AddNamespace("n", "http://schemas.microsoft.com/.NetConfiguration/v2.0"); 
			ParentNode = WebConfigXml.SelectSingleNode( "/n:configuration", nsmgr );
		}

		public void SaveWebConfig( string FileName )
		{
			FileInfo fi = new FileInfo(FileName);
			// Setting the attributes to Normal clears read-only so the overwrite can proceed; this
			// throws if the file does not exist.
			fi.Attributes = FileAttributes.Normal;
			if( WebConfigXml != null)
			{
				// Writes indented, in the encoding captured at load; nothing is written if no
				// document is loaded, although the attributes have already been reset.
				XmlTextWriter xmltw = new XmlTextWriter( FileName, fileEncoding);
				xmltw.Formatting = Formatting.Indented;
				WebConfigXml.WriteTo(xmltw);
				xmltw.Flush();
				xmltw.Close();
			}
		}
	}

	/// <summary>
	/// XmlTextWriter that quotes attributes with apostrophes and sends attribute text containing
	/// double quotes through WriteStringWithReplace.
	/// </summary>
	public class UUXmlTextWriter : XmlTextWriter
	{
		private static readonly char[] REPLACE_CHARS = new char[] {(char)34, (char)38, (char)60, (char)62}; //special chars to look for - ", &, <, and >
		private bool insideAttribute;

		public UUXmlTextWriter(string path, Encoding e) : base(path, e)
		{
			base.Formatting = Formatting.Indented;
			// With apostrophes as the quote character, a double quote inside an attribute value
			// does not end it, which lets WriteStringWithReplace emit it raw.
			base.QuoteChar = '\'';      
		}

		public UUXmlTextWriter(Stream stream, Encoding e) : base(stream, e)
		{
			base.Formatting = Formatting.Indented;
			base.QuoteChar = '\'';      
		}

		public override void WriteStartAttribute(string prefix, string localName, string ns)
		{
			// Marks the next WriteString call as attribute text; WriteString clears the flag after
			// one call, so a value written in several calls is handled only for its first part.
			insideAttribute = true;
			base.WriteStartAttribute(prefix, localName, ns);
		}
		public override void WriteString(string text)
		{
			if (insideAttribute && text.IndexOf((char)34) > -1) //are we inside an Attribute Tag and has a double quote 
			{
				WriteStringWithReplace(text);
			}
			else
			{
				base.WriteString(text);
			}
			insideAttribute = false;
		}

		private void WriteStringWithReplace(string text)
		{
			// Splitting on the four characters gives one more token than there are separators, and
			// after each token pos moves to the separator that followed it. For 'a"b' the tokens
			// are 'a' and 'b': pos becomes 1, text[1] is the double quote, which is written raw,
			// then pos becomes 3, equal to the length, so nothing follows 'b'.
			string[] tokens = text.Split(REPLACE_CHARS);

			if (tokens.Length > 1)
			{
				int index;
				int pos = -1; //current position in text variable
				for (int i = 0; i < tokens.Length; i++)
				{
					base.WriteString(tokens[i]);
					pos += tokens[i].Length + 1;

					if (pos != text.Length)
					{
						// BinarySearch needs REPLACE_CHARS sorted, and 34, 38, 60, 62 is in order;
						// the separator goes through WriteRaw, so all four characters are written
						// unescaped.
						index = Array.BinarySearch(REPLACE_CHARS, text[pos]);
						if (index > -1)
						{
							base.WriteRaw(REPLACE_CHARS[index].ToString());
						}
						else
						{
							base.WriteRaw(text[pos].ToString());
						}
					}
				}
			}
			else
			{
				base.WriteString(text);
			}
		}


	}
}
