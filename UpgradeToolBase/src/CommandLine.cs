/*
 * Checks the command-line arguments for an upgrade run, then upgrades every project file or
 * website directory it finds. processCommandLine checks the Win and Web install directories (a
 * RequestInvalidDirectoryAction handler can let a run go on), the project directory and each
 * listed project file, and returns 1 at the first failed check. It then builds the override
 * version from the install directories, adds projects found by scanning the directory with
 * DirBrowser, and passes them to ConvertProjects. If no projects are found, the directory is
 * upgraded as a single website through AspxFile.UpgradeCLR2. The static projectID counter is
 * shared by all instances, so report IDs keep rising across calls.
 */
using System;

using System.Xml;
using System.IO;
using System.Diagnostics;
using ReportGenerator;

namespace UpgradeToolBase
{
	/// <summary>
	/// Summary description for CommandLine.
	/// </summary>
	public class CommandLine
	{
	    public delegate void RequestInvalidDirectoryActionHandler( object sender, InvalidNADirectoryEventArgs e );
	    /// <summary>
	    /// dirType is internal, so only this assembly can set which install directory failed before
	    /// the event is raised; the handler answers through the inherited Cancel flag.
	    /// </summary>
	    public class InvalidNADirectoryEventArgs : System.ComponentModel.CancelEventArgs
	    {
	        internal NADirectoryType dirType;
	        public NADirectoryType DirectoryType
	        {
	            get { return dirType; }
	        }
	    }
	    
	    /// <summary>
	    /// Raised for a null or missing Win or Web install directory; with no subscriber, the run
	    /// stops with return value 1.
	    /// </summary>
	    public event RequestInvalidDirectoryActionHandler RequestInvalidDirectoryAction;
	    
	    private FileLogger _logger;
		/// <summary>
		/// Catches exceptions per project and writes the log to the bare file name
		/// ProjectUpgradeLog.txt, so the log is placed relative to the current directory.
		/// </summary>
		public CommandLine() : this( true, string.Empty )
	    {
	    }
		
		RegBrowser _rb = Utility.GetRegBrowser();
		DirBrowser _db = new DirBrowser();
		ReportGenerator.QAReport  _report = Utility.GetReportObject();
		Version _v = new Version();

		/// <summary>
		/// Static, so every CommandLine instance draws from the same counter.
		/// </summary>
		private static int projectID = 0;
	    /// <summary>
	    /// When false, the first project that throws closes the logger and the exception leaves
	    /// ConvertProjects, ending the loop.
	    /// </summary>
	    private bool shouldCatchExceptions = true;
	    private string logFileDirectory = string.Empty;
        private readonly string logFileName = "ProjectUpgradeLog.txt";

	    /// <summary>
	    /// A log directory given here is only stored when a directory exists at the full log file
	    /// path.
	    /// </summary>
	    public CommandLine( bool shouldCatchExceptions, string logFileDirectory )
		{
		    _report.ShouldSuppressReports = true;
            
            // For "C:\logs" the path is "C:\logs\ProjectUpgradeLog.txt"; an empty directory leaves
            // just the file name.
            string logFileFullName = logFileDirectory == string.Empty ? logFileName : string.Format("{0}\\{1}", logFileDirectory, logFileName);
            _logger = Utility.GetLogger( logFileFullName );
		    
		    this.shouldCatchExceptions = shouldCatchExceptions;
		    if (System.IO.Directory.Exists(logFileFullName))
		    {
		        this.logFileDirectory = logFileDirectory;
		    }
		}
		
		//if successfull - return 0, else return value indicating what went wrong
		public int processCommandLine(CommandLineArguments args)
		{
			string filename =  args.Directory;
			bool backup = args.Backup;
			bool regtag = args.RegisterTag;
			bool asmb = args.Assemblies;
			bool addWebUIShared = args.webuishared;
			bool dontupdatehintpath = args.dontupdatehintpath;

			// A null directory counts as missing. With a handler the run stops unless it sets
			// Cancel; with no handler it always stops.
			if (args.WinDllDirectory == null || !System.IO.Directory.Exists( args.WinDllDirectory ))
			{
				if (RequestInvalidDirectoryAction != null)
				{
					InvalidNADirectoryEventArgs cancelArgs = new InvalidNADirectoryEventArgs();
					cancelArgs.dirType = NADirectoryType.Win;
					RequestInvalidDirectoryAction( this, cancelArgs );
					string message = "Win install directory: " + args.WinDllDirectory + " does not exist";
					// Cancel left false by the handler means stop; the handler sets Cancel to true
					// to let the upgrade proceed.
					if (!cancelArgs.Cancel)
					{
						System.Console.WriteLine( message + "; received cancellation request." );
						return 1;
					}
					System.Console.WriteLine( message + "; proceeding with upgrade." );
				}
				else
				{
					System.Console.WriteLine("Win install directory: " + args.WinDllDirectory + " does not exist.");
					return 1;
				}
			}
			// Checked only after the Win directory passes, so one run can raise the event twice,
			// once for each directory type.
			if (args.WebDllDirectory == null || !System.IO.Directory.Exists( args.WebDllDirectory ))
			{
				if (RequestInvalidDirectoryAction != null)
				{
					InvalidNADirectoryEventArgs cancelArgs = new InvalidNADirectoryEventArgs();
					cancelArgs.dirType = NADirectoryType.Web;
					RequestInvalidDirectoryAction( this, cancelArgs );
					string message = "Web install directory: " + args.WebDllDirectory + " does not exist";
					if (!cancelArgs.Cancel)
					{
						System.Console.WriteLine( message + "; received cancellation request." );
						return 1;
					}
					System.Console.WriteLine( message + "; proceeding with upgrade." );
				}
				else
				{
					System.Console.WriteLine("Web install directory: " + args.WebDllDirectory + " does not exist.");
					return 1;
				}
			}
			// A null Directory passes this check; only a directory that is given but missing stops
			// the run.
			if (args.Directory != null && !System.IO.Directory.Exists( args.Directory ))
			{
				System.Console.WriteLine("Project directory: " + args.Directory + " does not exist.");
				return 1;
			}

			// Every listed project must exist. The first missing one returns 1 before any upgrade,
			// and the error message shows the path before the '>' is stripped.
			foreach (string path in args.ProjList )
			{
			    // The options accidentally pass a '>' character at the beginning

			    int markerIndex = path.LastIndexOf( ">" );

                // Keeps only the text after the last '>', so ">C:\a.csproj" becomes "C:\a.csproj".
                string newpath = path.Substring( markerIndex + 1, path.Length - markerIndex - 1 );
                
                FileInfo fi = new FileInfo( newpath );
                if (!fi.Exists)
				{
					System.Console.WriteLine("Project file : " + path + " does not exist.");
					return 1;
				}
				_db.ProjFiles.Add( newpath );
			}

			// The override version is set on _rb and its XML is built before the assembly lookup
			// that follows.
			_v = RegBrowser.CreateOverrideVersion(args.WinDllDirectory, args.WebDllDirectory);
			_rb.UpgradeVersion = _v;
			_rb.CreateXmlWithOverrride();			
			
			// The version of the shared web assembly is used as the version for the whole upgrade.
			XmlNode node = _rb.FindAssemblyNode("infragistics.webui.shared.v0.0");
			if (node != null)
			{
				// The third child node holds a file path, and that file's FileVersion overrides
				// the version; if no node is found, _v keeps the override version.
				FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(node.ChildNodes[2].InnerText);
				_v.SetVersionInfo(fvi.FileVersion);
			}
			
			// Projects found under the directory are appended after the ones given with -p; an
			// empty or excluded directory skips the scan.
			if (filename != null && !filename.Equals("") && !ExclusionList.isInList(filename))
			{
				_db.TraverseDirectory( filename );
			}

			// With no project files found, the directory itself is upgraded as a single website.
			if (_db.ProjFiles.Count > 0)
			{
				ConvertProjects(_db.ProjFiles, backup, regtag, asmb, addWebUIShared, dontupdatehintpath);
			}
			else
			{
				// no vbproj or csproj files exist.
				try
				{
					// The logger is closed even if UpgradeCLR2 throws, but the exception itself
					// reaches the caller, because nothing catches it here.
					_logger.Open();
					AspxFile aspx = new AspxFile();
					aspx.ProjID = projectID++;
					aspx.FileName = args.Directory;
					aspx.UpgradeCLR2(backup, regtag, asmb, addWebUIShared);
				}
				finally
				{
					_logger.Close();
				}
			}
			return 0;
		}

        /// <summary>
        /// Report IDs run from projectID to projectID + Count - 1, and i - projectID maps each ID
        /// back to a list index; with projectID 3 and two entries, the IDs are 3 and 4 for Proj[0]
        /// and Proj[1].
        /// </summary>
        private void ConvertProjects(System.Collections.ArrayList Proj, bool backup, bool regtag, bool asmb, bool addWebUIShared, bool dontupdatehintpath)
		{
			ProjectFile proj = null;
			_logger.Open();
			_report.CreateEmptyData();
			// IDs continue from the static projectID, so later calls do not reuse earlier IDs; the
			// counter is then advanced by only one.
			for(int i = projectID; i < (Proj.Count + projectID); i++)
			{
				try
				{
					_report.ID = i;
					_report.Type = ReportType.XML;

					proj = new ProjectFile();
					proj.ID = i;
					proj.FileName = Proj[i - projectID].ToString();
					// A project entry that is a directory is treated as a website rather than a
					// project file.
					if(System.IO.Directory.Exists(Proj[i - projectID].ToString()))
					{
						AspxFile aspx = new AspxFile();
						aspx.ProjID = i;
						aspx.FileName = proj.FileName;
						aspx.UpgradeCLR2(backup, regtag, asmb, addWebUIShared);
					}
					else
					{
						proj.Upgrade(backup, regtag, asmb, addWebUIShared, dontupdatehintpath);
					}
					proj = null;
				}
				catch (Exception e)
				{
					// The error is written to the console and the loop moves on to the next
					// project.
					if (shouldCatchExceptions)
					{
						System.Console.WriteLine("ERROR: " + e.Message + ": " + proj.FileName);
					}
					else
					{
						// Closed here because the rethrow skips the Close at the end of the
						// method.
						_logger.Close();
						throw e;
					}
				}
			}
		
			projectID++;
			_logger.Close();
		}
	}
	/// <summary>
	/// The fields are filled by the attribute-driven parser. windir, webdir and backup are
	/// required, and proj may be repeated with unique values.
	/// </summary>
	public class CommandLineArguments
	{
		[Utilities.CommandLineArgumentAttribute(Utilities.CommandLineArgumentType.AtMostOnce, ShortName="x", LongName="xml")]
		public string XmlFile;
		[Utilities.CommandLineArgumentAttribute(Utilities.CommandLineArgumentType.Required, ShortName="w", LongName="windir")]
		public string WinDllDirectory; 
		[Utilities.CommandLineArgumentAttribute(Utilities.CommandLineArgumentType.Required, ShortName="n", LongName="webdir")]
		public string WebDllDirectory;
		[Utilities.CommandLineArgumentAttribute(Utilities.CommandLineArgumentType.Required, ShortName="b", LongName="backup")]
		public bool Backup;
		[Utilities.CommandLineArgumentAttribute(Utilities.CommandLineArgumentType.AtMostOnce, ShortName="d", LongName="directory")]
		public string Directory;
		
		// had to use >,
		// see http://www.codeproject.com/useritems/nunitcommandline.asp
		[Utilities.CommandLineArgumentAttribute(Utilities.CommandLineArgumentType.MultipleUnique, ShortName="p", LongName="proj")]
		public string[] ProjList;
		
		/// <summary>
		/// Passed on as AddToConfig, which moves Register directives out of pages and into
		/// web.config.
		/// </summary>
		[Utilities.CommandLineArgumentAttribute(Utilities.CommandLineArgumentType.AtMostOnce, ShortName="r", LongName="addregtagtoconfig")]
		public bool RegisterTag;
		/// <summary>
		/// Passed on as AddAsmToConfig, which adds each upgraded assembly to web.config if it is
		/// not listed there yet.
		/// </summary>
		[Utilities.CommandLineArgumentAttribute(Utilities.CommandLineArgumentType.AtMostOnce, ShortName="a", LongName="addasmtoconfig")]
		public bool Assemblies;
		[Utilities.CommandLineArgumentAttribute(Utilities.CommandLineArgumentType.AtMostOnce, ShortName="s", LongName="webuishared")]
		public bool webuishared;
		/// <summary>
		/// Used only by ProjectFile.Upgrade; website directories ignore it.
		/// </summary>
		[Utilities.CommandLineArgumentAttribute(Utilities.CommandLineArgumentType.AtMostOnce, ShortName="h", LongName="noupdatehint")]
		public bool dontupdatehintpath;
	}

}
