using System;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Text.RegularExpressions;
using System.Resources;
using System.Globalization;
using System.CodeDom;

namespace UpgradeToolBase
{
	/// <summary>
	/// Common methods that can be shared by various LanveRix.UpgradeTools.
	/// </summary>
	public class Utility
	{
        /// <summary>
        /// Gets a FileLogger object to log messages.
        /// </summary>
        /// <returns>Reference to the object.</returns>
        public static FileLogger GetLogger()
		{
			// Lazily creates a single shared logger that every later call reuses until
			// GetLogger(string) replaces it.
			if (_logger == null)
				_logger = new FileLogger();

			return _logger;
		}

        /// <summary>
        /// Gets a FileLogger object to log messages. Messages are logged to the specified file.
        /// </summary>
        /// <param name="filename">The file to log messages to.</param>
        /// <returns>Reference to the object.</returns>
        public static FileLogger GetLogger(string filename)
		{
            // Close the existing object (if any) and create a new one.
            // This is to make sure that the object we return is always referring to the 'filename' file.

            if (_logger != null)
            {
                // The same file name keeps the current logger and its open file; a different name
                // closes it first, so only one logger file is held open at a time.
                if (_logger.Filename == filename)
                    return _logger;
                else
                    _logger.Close();    // close the existing one
            }

            // The new logger also becomes the one that the parameterless GetLogger returns from
            // now on.
            _logger = new FileLogger(filename);

            return _logger;
		}

        /// <summary>
        /// Gets a RegBrowser object to query the registry.
        /// </summary>
        /// <returns>Reference to the object.</returns>
        public static RegBrowser GetRegBrowser()
		{
			// Lazily creates one registry browser that every caller shares for the rest of the
			// run.
			if (_regBrowser == null)
				_regBrowser = new RegBrowser();

			return _regBrowser;
		}

        /// <summary>
        /// Specifies the option to overwrite read-only file.
        /// </summary>
        public static OverwriteReadOnly OverwriteReadOnly
		{
			get
			{
				// Starts as NotSet until a tool chooses how to treat read-only files.
				return overwriteReadOnly;
			}
			set
			{
				overwriteReadOnly = value;
			}
		}

        /// <summary>
        /// Gets a Report object.
        /// </summary>
        /// <returns>Reference to the object.</returns>
        public static ReportGenerator.QAReport GetReportObject()
		{
			// One report object is shared for the whole run, so results from every processed file
			// go into the same report.
			if (report == null)
				report = new ReportGenerator.QAReport();

			return report;
		}

        /// <summary>
        /// Specifies whether the utilitiy has processed successfully.
        /// </summary>
        public static bool bSuccess
		{
			get
			{
				// Starts false; the tool must set it when processing succeeds.
				return success;
			}
			set
			{
				success = value;
			}
		}

        /// <summary>
        /// Load the content of the specified file
        /// </summary>
        /// <param name="filePath">Path of the specified file</param>
        /// <returns>The content of the specified file.</returns>
        private static string LoadFileContent(string filePath)
        {
            // A null path or a missing file gives null rather than an exception; callers treat
            // null as "nothing to match".
            if ((filePath == null) || !System.IO.File.Exists(filePath))
                return null;

            // Open the file with user's default Encoding. 
            // This is to ensure that 'File.WriteAllText()' method retains the source encoding.
            Encoding encoding = null;

            try
            {
                // Reading with the culture's ANSI code page matches how the files are later
                // written back, so characters are not changed in the round trip.
                encoding = Encoding.GetEncoding(CultureInfo.CurrentCulture.TextInfo.ANSICodePage);
            }
            catch (NotSupportedException)
            {
                // If that code page is not available, UTF-8 is used, and any other failure falls
                // back to ASCII, so a reader is always created.
                encoding = Encoding.UTF8;
            }
            catch (Exception)
            {
                encoding = Encoding.ASCII;
            }

            StreamReader reader = new StreamReader(filePath, encoding);
            string fileContent = reader.ReadToEnd();
            reader.Close();

            return fileContent;
        }

        ///	Constant String that Defines the Web Controls register tag
        public static string RegisterTagPattern
        {
            get
            {
                // The pattern matches a register directive whose namespace attribute starts with
                // the control suite's name, ignoring case.
                return registerTagPattern;
            }
        }

        /// <summary>
        /// Checks if the given File Object is of type ASP
        /// </summary>
        /// <param name="file">File Object</param>
        /// <returns>Returns true if the file is of type ASP, ASCX or Master</returns>
        public static bool IsFileUpgradable(FileInfo file)
        {
            // If the method parameter passed in is NOT valid
            if (file == null)
            {
                // Only .aspx, .ascx, .master and .skin files are checked, and only when their
                // content holds a matching register directive.
                return false;
            }

            // Get the file extension for the specified file
            string fileExtension = file.Extension.ToLower();

            // Check if the specified file type is supported e.g. ".aspx", ".ascx", ".Master", ".skin"
            if (fileExtension == ".aspx" 
                || fileExtension == ".ascx" 
                || fileExtension == ".master" 
                || fileExtension == ".skin")
            {
                // Register Regex Object
                Regex registerRegex = new Regex(RegisterTagPattern, RegexOptions.IgnoreCase);

                // Load the file content into 
                string loadedFileContent = LoadFileContent(file.FullName);

                // If the specified file content contains ASP / ASP.Net Register Tag
                if (loadedFileContent != null && registerRegex.IsMatch(loadedFileContent))
                {
                    // Yes, this file requires upgrading
                    return true;
                }
            }

            // Default option if this file does NOT need upgrading
            return false;
        }

        /// <summary>
        /// Checks if the given File Path is of type ASP
        /// </summary>
        /// <param name="filePath">File Path</param>
        /// <returns>Returns true if the file is of type ASP, ASCX or Master</returns>
        public static bool IsFileUpgradable(string filePath)
        {
            // If the file specified DOES NOT exist
            if (!System.IO.File.Exists(filePath))
            {
                // System.IO.File.Exists returns false for null or empty paths, so those inputs already leave
                // here.
                return false;
            }

            // If the method parameter passed in is NOT valid
            if (filePath == null || filePath == string.Empty)
            {
                return false;
            }

            // Get a file object for the specified file path
            FileInfo fileInfo = new FileInfo(filePath);

            // Return a boolean value if this file needs upgrading
            return IsFileUpgradable(fileInfo);
        }

        /// <summary>
        /// Determines whether the given file is read-only.
        /// </summary>
        /// <param name="filePath">The full path of the file.</param>
        /// <returns>True if the given file is read-only.</returns>
        public static bool IsFileReadOnly(string filePath)
        {
            
			// A missing file makes GetAttributes throw rather than return false.
			FileAttributes fileAttributes = System.IO.File.GetAttributes(filePath);
            // ReadOnly is the lowest attribute bit, so an odd value means it is set; for example,
            // ReadOnly|Archive is 33, which is odd.
            if ((fileAttributes & FileAttributes.ReadOnly) != 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Create a back file
        /// </summary>
        /// <param name="filename">File Name</param>
        /// <param name="backup">True/False Flag</param>
        /// <param name="logger">Logger</param>
		public static void Backup(string filename, bool backup, ILogger logger)
		{
			// Without a backup, the original path is logged as its own backup entry.
			string backupFilePath = "";
			if(backup)
			{
				FileInfo file_info = new FileInfo(filename);
				string filenameTmp = file_info.Name;
				string fileDirectory = file_info.DirectoryName;
				// The copy goes to a "backup" subfolder next to the file; for example,
				// C:\site\a.aspx becomes C:\site\backup\a.aspx.bkp.
				string backupDir = fileDirectory + @"\backup";
				string fileTmp = filenameTmp + ".bkp";

				backupFilePath = backupDir + @"\" + fileTmp;

				DirectoryInfo dir_info = new DirectoryInfo(backupDir);
				if (!dir_info.Exists) 
				{
					// directory not exists
					dir_info = new DirectoryInfo(fileDirectory);
					dir_info.CreateSubdirectory("backup");
				}

				// The read-only flag on the copy also makes IsFileReadOnly true for it, and the
				// next backup clears that flag before overwriting.
				try
				{
					// An earlier back-up file is read-only; clear the attribute so it can be replaced.
					if (System.IO.File.Exists(backupFilePath))
						System.IO.File.SetAttributes(backupFilePath, FileAttributes.Normal);

					// Override the existing file
					System.IO.File.Copy(filename, backupFilePath, true);
				
					// Set the Read-Only attribute on the back-up file to true so that this file is not upgradable later.
					System.IO.File.SetAttributes(backupFilePath, FileAttributes.ReadOnly);
				}
				catch(Exception ex)
				{
                    // A failed copy is shown to the user but does not stop the run, and the log
                    // line below is still written.
                    MessageBox.Show(ex.Message, "ERROR! Backup", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			else
			{
				backupFilePath = filename;
			}

			// The log line is written whether or not the backup step succeeded.
			logger.WriteLine(backupFilePath, filename, false);
		}

        /// <summary>
        /// General Logger Object
        /// </summary>
		private static FileLogger _logger = null;

        /// <summary>
        /// Registry browser object
        /// </summary>
		private static RegBrowser _regBrowser = null;
		
        /// <summary>
        /// Option for overwriting read-only files
        /// </summary>
		private static OverwriteReadOnly overwriteReadOnly = OverwriteReadOnly.NotSet;

        /// <summary>
        /// Report Generating Object
        /// </summary>
		private static ReportGenerator.QAReport report = null;

        /// <summary>
        /// Flag for Generating Success / Failure
        /// </summary>
		private static bool success = false;

        /// <summary>
        /// Register tag pattern Regular expression
        /// </summary>
        private static string registerTagPattern = @"<%\@\s+register\s+[\w\s=""\.,]*namespace=""infragistics[\w\s=""\.]*""[\w\s=""\.,]*%>";
		
	}
}
