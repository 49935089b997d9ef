/*
 * Installs or removes a component suite's assemblies in the Visual Studio toolbox through the
 * EnvDTE automation model, driven by command-line switches. Main builds a ToolboxUtilityManager
 * from the arguments, and a parse failure shows the usage text instead. It then checks a Visual
 * Studio 8.0 package registration and runs ProcessArguments. ProcessArguments waits for devenv.exe
 * to close, then for each target version starts a DTE instance, deletes the suite's tabs for the
 * requested version and, unless /u is given, adds the assemblies found under install directories
 * read from the registry. For 8.0 the assemblies are copied under the Documents folder and
 * installed with a Visual Studio command instead. The parsed switch dictionary and the target list
 * are the state the members share.
 */
using System;
using System.Globalization;
using System.IO;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Runtime.Serialization.Formatters.Binary;
using EnvDTE;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Process = System.Diagnostics.Process;
using Thread = System.Threading.Thread;


namespace TBUtility
{
	/// <summary>
	/// Console entry point; it runs the manager's steps in a fixed order: parse, registry check,
	/// then install or removal.
	/// </summary>
	class TBUtil 
	{
		#region Main Entry Point for Console App

		/// <summary>
		/// Windows Forms dialogs and COM automation of the DTE object expect a single-threaded
		/// apartment.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			ToolboxUtilityManager toolboxUtility;
		   try
		   {
			   // The constructor throws ArgumentException for no arguments or any malformed
			   // switch, and the handler below turns that into the usage text.
			   toolboxUtility = new ToolboxUtilityManager(args);
		   }
		   catch(ArgumentException)
		   {
			   ToolboxUtilityManager.DisplayMenu();
			   return;
		   }
		
			// Runs before ProcessArguments, so the registry check and any RegFix.reg file happen
			// even for /u or /?.
			toolboxUtility.CheckRegBadKeys();

		   toolboxUtility.ProcessArguments();
		}

		#endregion
	}


    

	/// <summary>
	/// Parses the switches once in the constructor, then performs the install or removal.
	/// parameters and targets are read by most members, and the process count and list are shared
	/// with the Exited handler.
	/// </summary>
	class ToolboxUtilityManager
	{

		#region Constructor

		public ToolboxUtilityManager(string[] args)
		{
			// Main relies on this ArgumentException to show the usage text.
			if( args == null || args.Length == 0)
				throw new ArgumentException( "You must specify the Version of ZenneNor you wish to install into the toolbox.");

			this.parameters = GetParameters( args );
		}
        
        /// <summary>
        /// Turns the arguments into keys "q", "u", "?", "v", "t" and "zenneNor". Every argument but
        /// the last must be a switch. The last argument is the version text unless it is a lone
        /// "/?" or holds a space. For example {"/v", "5.1"} gives v=true and zenneNor="5.1".
        /// StringDictionary.Add throws ArgumentException on a repeated key, so "/q /q 5.1" shows
        /// the usage text.
        /// </summary>
        private StringDictionary GetParameters(string[] args)
		{
			StringDictionary parameters = new StringDictionary();
			if (args == null || args.Length == 0)			
				return parameters;

			for(int index = 0; index < args.Length; index++)
			{
				string arg = args[index];
				// A quoted argument such as "/t:7 5.1" splits into the switch "/t:7" and the
				// version "5.1". Text with more than one space stays whole.
				string[] tempArg = arg.Split(new char[]{' '});
				if(tempArg != null && tempArg.Length == 2)
					arg = tempArg[0];
				// Switch branch: not the last argument, a sole "/?", or a last argument that
				// carries its version after a space. Anything else is the plain version text.
				if( index < args.Length - 1 || 
					args.Length == 1 && arg.StartsWith("/?") ||
					index == args.Length - 1 && tempArg != null && tempArg.Length == 2)
				{
					if( ! arg.StartsWith("/") )
						throw new ArgumentException();
					// A bare "/" makes Substring throw ArgumentOutOfRangeException, which derives
					// from ArgumentException, so Main still shows the usage text.
					string argText = arg.Substring(1, 1);

					// Letters compare case-insensitively, and the length check rejects longer
					// forms such as "/qq".
					if( string.Compare(argText, "q", true) == 0 &&
						arg.Length == 2 )
					{
						parameters.Add( "q", "true");
					}
					else if( string.Compare(argText, "u", true) == 0 &&
						arg.Length == 2 )
					{
						parameters.Add( "u", "true");
					}
					else if( string.Compare(argText, "?", true) == 0 &&
						arg.Length == 2 )
					{
						parameters.Add( "?", "true");
					}
					else if( string.Compare(argText, "t", true) == 0 &&
						arg.IndexOf(":") == 2 )
					{
						string vsVersion = arg.Substring(arg.IndexOf(":") + 1);
						parameters.Add( "t", vsVersion);
					}
					else if( string.Compare(argText, "v", true) == 0 &&
						arg.Length == 2)
					{
						parameters.Add( "v", "true");
					}
					else
						throw new ArgumentException();

					// The half after the space becomes the version, as in "/q 5.1".
					if(tempArg != null && tempArg.Length == 2)
						parameters.Add( "zenneNor", tempArg[1] );
				}
				else // zenneNorText
				{
					// A lone "/v" reaches here as the last argument, and because it starts with
					// "/" it is rejected.
					if( arg.StartsWith("/") )
						throw new ArgumentException();
					parameters.Add( "zenneNor", arg );
				}
			}

			return parameters;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Static so Main can show it when the constructor fails and no manager exists.
		/// </summary>
		public static void DisplayMenu()
		{			
			Console.WriteLine( "Adds all Assemblies for the Specified Infragistics ZenneNor Volume, to the Toolbox." );
			Console.WriteLine("Usage: Infragistics.ToolboxUtility [/u][/q][/v][/t:<VisualStudioVersion>] <version>");
			Console.WriteLine(" Options:");
			Console.WriteLine("  /q");
			Console.WriteLine("   Installs silently, suppressing all error messages.");
			Console.WriteLine("   Example: /q 5.1");
			Console.WriteLine("  /v");
			Console.WriteLine("   Installs verbose, indicating status along the way.");
			Console.WriteLine("   Example: /v 5.1");
			Console.WriteLine("  /t:<version>");
			Console.WriteLine("   Specifies the targeted Visual Studio Version.  If not specified, all");
			Console.WriteLine("   installed versions will be targeted.");
			Console.WriteLine("   Example: /t:7");
			Console.WriteLine("  /u");
			Console.WriteLine("   Removes the specified Volume from the Toolbox.");
			Console.WriteLine("   The removal is done silently, suppressing all error messages.");
			Console.WriteLine("   Example: /u 5.1");
			Console.WriteLine("  /?");
			Console.WriteLine("   Displays this help screen");
		}

		/// <summary>
		/// Runs one pass per target version. Any exception inside the loop ends every remaining
		/// target and goes to the handler at the bottom.
		/// </summary>
		public void ProcessArguments()
		{
			// /? wins over every other switch and does no work.
			if( this.parameters["?"] != null)
			{
				ToolboxUtilityManager.DisplayMenu();
				return;
			}

			// The en-US format makes "5.1" parse the same way whatever the machine's culture is.
			// A version that is not a number shows the usage text, as other bad arguments do.
			double zenneNorVersion;
			if( !double.TryParse(this.parameters["zenneNor"], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CreateSpecificCulture("en-US").NumberFormat, out zenneNorVersion) )
			{
				ToolboxUtilityManager.DisplayMenu();
				return;
			}
			// /t replaces the default list of three versions with the single value given. A value
			// other than "7", "7.1" or "8.0" matches no branch below, so nothing is done.
			string passedVSVersion = this.parameters["t"];

			if( passedVSVersion != null )
				this.targets = new string[] { passedVSVersion };

			// Declared outside the try so the handler can quit a started instance.
			DTE dte = null;

			try
			{
			
				// Blocks until no devenv.exe is counted, or throws when the user cancels, which
				// leads to the error dialog.
				EnsureNotRunning("devenv.exe");

				LogMessage("Located the Registry Entry, searching for the specified version.");
                foreach (string target in this.targets)
                {
                
					// GetTypeFromProgID returns null when the ProgID is not registered, so
					// versions that are not installed are skipped by the continue below.
					Type type = Type.GetTypeFromProgID("VisualStudio.DTE." + target);
					if (target == "7" && type != null)
					{
						// Version 7 is created through the interop class; 7.1 and 8.0 are created
						// from the ProgID's type.
						dte = (DTE)new DTEClass();
					}
					else if (target == "7.1" && type != null)
					{
						dte = Activator.CreateInstance(type, true) as DTE;
					}
                    else if (target == "8.0" && type != null)
                    {
                        dte = Activator.CreateInstance(type, true) as DTE;
                    }
					else
					{
						continue;
					}

					// A failed cast leaves dte null, and the exception sends control to the error
					// handler.
					if(dte == null)
						throw new InvalidOperationException();
				
					LogMessage( "\nVS: " + target );
					Window window = null;
					if( dte != null )
						window = dte.Windows.Item( Constants.vsWindowKindToolbox );

					// Without a toolbox window the whole method returns, so later targets are not
					// processed.
					if( window == null )
						return;

					ToolBox toolbox = (ToolBox)window.Object;
					ToolBoxTabs toolboxTabs = toolbox.ToolBoxTabs;

					bool isInstalled = false;
					// Type 0 reads the ASP.NET key and 1 the Winforms key for 6.2 and later.
					// Before 6.2 a single directory serves both, so it is reused.
					string zenneNorPathCLR1 = GetInstallDirectory( zenneNorVersion, target, 0 );
					string zenneNorPathCLR2 = "";
					if(zenneNorVersion < 6.2)
					{
						zenneNorPathCLR2 = zenneNorPathCLR1;
					}
					else
						zenneNorPathCLR2 = GetInstallDirectory( zenneNorVersion, target, 1 );
					
					// Either path being non-empty counts as installed, and this decides the usage
					// message after the pass.
					if(zenneNorPathCLR2 != "" || zenneNorPathCLR1 != "")
						isInstalled = true;
					

					if( this.parameters["u"] != null)
						LogMessage( "Removing tabs..." );
					// Tabs named for this version are deleted on install as well as on removal, so
					// a reinstall does not leave a second tab.
					foreach (ToolBoxTab toolboxTab in toolboxTabs)
					{
						// ToString follows the current culture. Replacing "," with "." keeps tab
						// names like "ZenneNor 5.1 Win" the same on machines that use a comma as
						// the decimal mark.
						if( toolboxTab.Name == "ZenneNor " + zenneNorVersion.ToString().Replace( ",", ".") + " Win" ||
							toolboxTab.Name == "ZenneNor " + zenneNorVersion.ToString().Replace( ",", ".") + " Web" )
							toolboxTab.Delete();
					}
					if( this.parameters["u"] != null)
						LogMessage( "Removing tabs...COMPLETE" );

					// Without /u the tabs are rebuilt. With /u the deletion above is all that
					// happens.
					if( this.parameters["u"] == null )
					{
						if( isInstalled )
						{
							bool wasControlsAdded = false;
							// Versions 7 and 7.1 take components straight into new toolbox tabs.
							if(target != "8.0")
							{
                                string[] files = null;

								LogMessage("Searching for ZenneNor Windows Forms components...");
                                // The registry path is joined by plain concatenation, so it must
                                // end with a backslash to form "…\Windows Forms\Bin".
                                if (Directory.Exists(zenneNorPathCLR2 + @"Windows Forms\Bin"))
								{
									LogMessage("Searching for ZenneNor Windows Forms components... FOUND");
									ToolBoxTab winTab = toolboxTabs.Add("ZenneNor " + zenneNorVersion.ToString().Replace(",", ".") + " Win");
									window.Visible = true;
									window.DTE.ExecuteCommand("View.PropertiesWindow", "");
									winTab.Activate();
									LogMessage("Installing Windows Forms components...");
									files = Directory.GetFiles(zenneNorPathCLR2 + @"Windows Forms\Bin", "*.dll");
									foreach (string file in files)
									{
										// Every DLL in the folder is added as a .NET component to
										// the tab.
										winTab.ToolBoxItems.Add(winTab.Name, file, vsToolBoxItemFormat.vsToolBoxItemFormatDotNETComponent);
									}
									LogMessage("Installing Windows Forms components... COMPLETE");
									wasControlsAdded = true;
								}

								LogMessage("Searching for ZenneNor ASP.NET components...");
                                if (Directory.Exists(zenneNorPathCLR1 + @"Asp.Net\Bin"))
								{
									LogMessage("Searching for ZenneNor ASP.NET components... FOUND");
									ToolBoxTab webTab = toolboxTabs.Add("ZenneNor " + zenneNorVersion.ToString().Replace(",", ".") + " Web");
									window.Visible = true;
									window.DTE.ExecuteCommand("View.PropertiesWindow", "");
									webTab.Activate();
									LogMessage("Installing ASP.Net components...");
                                    files = Directory.GetFiles(zenneNorPathCLR1 + @"Asp.Net\Bin\", "*.dll");
									foreach (string file in files)
									{
										webTab.ToolBoxItems.Add(webTab.Name, file, vsToolBoxItemFormat.vsToolBoxItemFormatDotNETComponent);
									}
									LogMessage("Installing ASP.Net components... COMPLETE");
									wasControlsAdded = true;
								}

								// The success message needs at least one of the two folders to
								// exist.
								if (wasControlsAdded)
									LogMessage("Controls added successfully!");
								else
									LogMessage("No controls were added.");
							}
							else // VS2005
							{
								#region VS2005

								// Builds Documents\Visual Studio 2005\Controls one level at a
								// time, creating any level that is missing.
								string visualStudioDirectory = Environment.GetFolderPath( Environment.SpecialFolder.MyDocuments );
								DirectoryInfo visualStudioDI = null, winDestinationDI = null, webDestinationDI = null;

								if( ! Directory.Exists( visualStudioDirectory ) )
									visualStudioDI = Directory.CreateDirectory( visualStudioDirectory );
								visualStudioDirectory += @"\Visual Studio 2005";
								if( ! Directory.Exists( visualStudioDirectory ) )
									visualStudioDI = Directory.CreateDirectory( visualStudioDirectory );
								visualStudioDirectory += @"\Controls";
								if( ! Directory.Exists( visualStudioDirectory ) )
									visualStudioDI = Directory.CreateDirectory( visualStudioDirectory );

								// visualStudioDI is only set when the last level was just created;
								// otherwise it wraps the existing folder.
								if( visualStudioDI == null )
									visualStudioDI = new DirectoryInfo( visualStudioDirectory );

								string[] files = null;

								LogMessage("Searching for ZenneNor Windows Forms components...");
                                if (Directory.Exists(zenneNorPathCLR2 + @"Windows Forms\Bin"))
								{
									files = Directory.GetFiles(zenneNorPathCLR2 + @"Windows Forms\Bin", "*.dll");
									// CreateSubdirectory also returns an existing folder, and
									// CopyTo overwrites with true, so a rerun replaces older
									// copies.
									winDestinationDI = visualStudioDI.CreateSubdirectory("ZenneNor " + zenneNorVersion.ToString().Replace(",", ".") + " Win");
									foreach (string file in files)
									{
										FileInfo sourcefileInfo = new FileInfo( file );
										sourcefileInfo.CopyTo(winDestinationDI.FullName +  @"\" + sourcefileInfo.Name,  true);
									}
									LogMessage("Searching for ZenneNor Windows Forms components... FOUND");
								}
								LogMessage("Searching for ZenneNor ASP.NET components...");
                                if (Directory.Exists(zenneNorPathCLR1 + "Asp.Net\\Bin"))
								{
                                    files = Directory.GetFiles(zenneNorPathCLR1 + @"Asp.Net\Bin", "*.dll");
									webDestinationDI = visualStudioDI.CreateSubdirectory("ZenneNor " + zenneNorVersion.ToString().Replace(",", ".") + " Web");
									foreach (string file in files)
									{
										FileInfo sourcefileInfo = new FileInfo( file );
										sourcefileInfo.CopyTo(webDestinationDI.FullName +  @"\" + sourcefileInfo.Name,  true);
									}
									LogMessage("Searching for ZenneNor ASP.NET components... FOUND");
								}

								// The command runs only if at least one folder was copied. The
								// copied folders are then deleted.
								if( webDestinationDI != null || winDestinationDI != null )
								{
									LogMessage("Installing ZenneNor components...");
									dte.ExecuteCommand("Tools.InstallCommunityControls","");
									LogMessage("Installing ZenneNor components... COMPLETE");
									LogMessage("Controls added successfully!");

									LogMessage("Removing Temporary Files...");
									if( webDestinationDI != null )
									{
										// Read-only files and folders make a recursive delete
										// fail, so the flag is cleared first.
										FileInfo[] fileInfoList = webDestinationDI.GetFiles();
										foreach(FileInfo fileInfo in fileInfoList)
										{
											if( (fileInfo.Attributes & FileAttributes.ReadOnly) != 0 )
											{
												fileInfo.Attributes = FileAttributes.Normal;
											}
										}
										if( (webDestinationDI.Attributes & FileAttributes.ReadOnly) != 0 )
										{
											webDestinationDI.Attributes = webDestinationDI.Attributes & ~FileAttributes.ReadOnly;
										}
										// An IOException is ignored silently. Security errors log
										// the folder to remove by hand, and any other error logs
										// only its type name.
										try
										{
											webDestinationDI.Delete(true);
										}
										catch(IOException)
										{
										}
										catch(System.Security.SecurityException e)
										{
											LogMessage(string.Format("Could not delete temporary files. Details - {0}", e.Message));
											LogMessage(string.Format("There was a problem removing the following folder - '{0}'.  It is recommended that you manually remove this folder and all of its contents.", webDestinationDI.FullName));
										}
										catch(Exception e)
										{
											LogMessage(e.GetType().ToString()); 
										}
									}

									if( winDestinationDI != null )
									{
										FileInfo[] fileInfoList = winDestinationDI.GetFiles();
										foreach(FileInfo fileInfo in fileInfoList)
										{
											if( (fileInfo.Attributes & FileAttributes.ReadOnly) != 0 )
											{
												fileInfo.Attributes = FileAttributes.Normal;
											}
										}
										if( (winDestinationDI.Attributes & FileAttributes.ReadOnly) != 0 )
										{
											winDestinationDI.Attributes = winDestinationDI.Attributes & ~FileAttributes.ReadOnly;
										}
										// Same cleanup for the Windows Forms copy, except this
										// block also catches UnauthorizedAccessException and has
										// no general handler.
										try
										{
											winDestinationDI.Delete(true);
										}
										catch(IOException)
										{
										}
										catch(System.Security.SecurityException e)
										{
											LogMessage(string.Format("Could not delete temporary files. Details - {0}", e.Message));
											LogMessage(string.Format("There was a problem removing the following folder - '{0}'.  It is recommended that you manually remove this folder and all of its contents.", winDestinationDI.FullName));
										}
										catch(UnauthorizedAccessException e)
										{
											LogMessage(string.Format("Could not delete temporary files. Details - {0}", e.Message));
											LogMessage(string.Format("There was a problem removing the following folder - '{0}'.  It is recommended that you manually remove this folder and all of its contents.", winDestinationDI.FullName));
										}
									}	
								
									LogMessage("Removing Temporary Files... COMPLETE");

								}
								#endregion VS2005
							}
						}
					}



					#region Exit DTE instance
                    // Errors from Quit are swallowed so the loop goes on to the next target.
                    try
                    {
                        if (dte != null)
                            dte.Quit();
                        if (dte != null)
                            dte.Quit();
                    }
                    catch { }

					// Printed once for each target whose directories were not found.
					if( ! isInstalled )
					{
						LogMessage("\nArgument 1 was Invalid.");
						TBUtility.ToolboxUtilityManager.DisplayMenu();
					}

					#endregion Exit DTE instance…
                }
			}
            #region Exception Control
            catch (Exception)
			{
                // Any failure in the loop lands here. The DTE is closed, and unless /q is given a
                // dialog links to a help article about a DTE type library registration.
                try
                {
                    if (dte != null)
                        dte.Quit();
                }
                catch { }

				if( IsSilentMode == false)
				{
					CustomMessageBox popUp = new CustomMessageBox();
					popUp.setLinkURL("http://kb.example/Support/KnowledgeBaseArticle.aspx?ArticleID=8098");
					popUp.setLinkText("KB 8098");
					popUp.setErrorDetail("The toolbox utility has thrown an error. A common cause of this can be that the dte.olb file is not registerd. Please see the following KB article to help resolve this issue.");
					popUp.ShowDialog();
				}
			}
            #endregion Exception Control
        }
		#endregion
		
		#region Private methods

		/// <summary>
		/// True when /v was given. It checks parameters for null before reading it.
		/// </summary>
		private bool IsVerbose
		{
			get
			{
				return( this.parameters != null && this.parameters["v"] != null );
			}
		}

		/// <summary>
		/// Output goes to the console only with /v. Otherwise the tool prints nothing but the usage
		/// text.
		/// </summary>
		private void LogMessage(string message)
		{
			if( IsVerbose )
				Console.WriteLine(message);		
		}

		/// <summary>
		/// /q suppresses the error dialogs in ProcessArguments and CheckRegBadKeys.
		/// </summary>
		private bool IsSilentMode
		{
			get
			{
				return( this.parameters != null && this.parameters["q"] != null );
			}
		}

		/// <summary>
		/// Returns the install directory for a suite version and Visual Studio version, or "" when
		/// none matches. Subkeys are named "Version" plus a number, so "Version5.2" has seven
		/// characters removed and parses to 5.2, and the match must be exactly equal. Before 6.2
		/// the type argument is not used.
		/// </summary>
		private string GetInstallDirectory( double zenneNorVersion, string target, int type )
		{
			string zenneNorPath = "";

			if (zenneNorVersion < 6.2)
			{
				RegistryKey installDirKey = Registry.ClassesRoot.OpenSubKey("Infragistics.NET.Advantage");

				string[] versions = installDirKey != null ? installDirKey.GetSubKeyNames() : null;

				// This ArgumentException is raised inside ProcessArguments, so it reaches that
				// method's dialog rather than the usage text.
				if (this.targets.Length == 0 || versions == null)
					throw new ArgumentException("Could not find the targeted version of VisualStudio.NET." + this.parameters["t"]);

				foreach (string subKeyText in versions)
				{
					if (subKeyText.ToLower().StartsWith("version"))
					{
						RegistryKey versionKey = installDirKey.OpenSubKey(subKeyText + @"\InstallDir");
						if (versionKey != null)
						{
							double version = 0.0;
							try
							{
								// A subkey whose suffix is not a number is skipped.
								version = double.Parse(subKeyText.Remove(0, 7), CultureInfo.CreateSpecificCulture("en-US").NumberFormat);
							}
							catch
							{
								continue;
							}

							// For non-8.0 targets: 4.1 through 5.2 use InstallDir's default value,
							// and 5.3 up to 6.2 use InstallDir\CLR1.0. A 4.1 version matches no
							// branch.
							if (version > 4.1 &&  zenneNorVersion == version && target != "8.0")
							{
								if (version < 5.3)
								{
									zenneNorPath = (string)installDirKey.OpenSubKey(subKeyText + @"\InstallDir").GetValue(null);
								}
								else if (version < 6.2)
								{
									RegistryKey clr1Key = installDirKey.OpenSubKey(subKeyText + @"\InstallDir").OpenSubKey(@"CLR1.0");
									if (clr1Key != null)
									{
										zenneNorPath = (string)clr1Key.GetValue(null);
									}
									else
									{
										LogMessage("Can not find the InstallDir for ZenneNor " + version.ToString() + " CLR 1.0");
										break;
									}
								}
								
								// break stops the scan but keeps the path just read, even when the
								// folder is missing.
								if( (Directory.Exists(zenneNorPath)) == false )
								{
									break;
								}
							}
							else if (version >= 5.3 && zenneNorVersion == version && target == "8.0")
							{
								RegistryKey clr2Key = installDirKey.OpenSubKey(subKeyText + @"\InstallDir").OpenSubKey(@"CLR2.0");
								if (clr2Key != null)
								{
									zenneNorPath = (string)clr2Key.GetValue(null);
									if ((Directory.Exists(zenneNorPath)) == false)
									{
										break;
									}
								}
								else
								{
									LogMessage("Can not find the InstallDir for ZenneNor " + version.ToString() + " CLR 2.0");
									break;
								}

							}
							else if (version < 5.3 && zenneNorVersion == version && target == "8.0")
							{
								LogMessage("There is no NA CLR 2.0 for the specified version: " + version.ToString() );
							}
						}
					}
				}
			}
			else
			{
				// From 6.2 on, the key is split by product (ASP.NET or Winforms) and then by
				// runtime: CLR1x for 7 and 7.1, CLR2x for 8.0.
				RegistryKey installDirKey = Registry.ClassesRoot.OpenSubKey(@"Infragistics\ZenneNor\Net\Full");
				if(type == 0)
					installDirKey = installDirKey.OpenSubKey( "ASP.NET" );
				else 
					installDirKey = installDirKey.OpenSubKey( "Winforms" );
				if (installDirKey != null)
				{
					RegistryKey clrKey;
					if (target != "8.0")
						clrKey = installDirKey.OpenSubKey("CLR1x");
					else
						clrKey = installDirKey.OpenSubKey("CLR2x");
					if( clrKey != null)
					{
						string[] versions = clrKey.GetSubKeyNames();
						foreach (string subKeyText in versions)
						{
							if (subKeyText.ToLower().StartsWith("version"))
							{
								// this is for version 6.2+
								RegistryKey versionKey = clrKey.OpenSubKey(subKeyText + @"\InstallDir");
								if (versionKey != null)
								{
									double version = 0.0;
									try
									{
										version = double.Parse(subKeyText.Remove(0, 7), CultureInfo.CreateSpecificCulture("en-US").NumberFormat);
									}
									catch
									{
										continue;
									}
									// The first exact match wins and ends the scan.
									if (zenneNorVersion == version)
									{
										zenneNorPath = (string)clrKey.OpenSubKey(subKeyText + @"\InstallDir").GetValue(null);
										break;
									}
								}
							}
						}
					}
				}
			}

			return zenneNorPath;
		}

		/// <summary>
		/// Counts running processes whose main module file name matches, ignoring case, and waits
		/// for them to exit.
		/// </summary>
		private void EnsureNotRunning(string processName)
		{
			Process[] processes = System.Diagnostics.Process.GetProcesses();
			// The count is reset on every scan because the method calls itself again after a
			// timed-out wait; the copies an earlier scan counted no longer count.
			lock (this.watchedProcesses)
			{
				this.watchedProcesses.Clear();
				this.runningProcessCount = 0;
			}

			for(int index = 0; index < processes.Length; index++)
			{
				// Reading MainModule throws Win32Exception for processes that cannot be inspected
				// and InvalidOperationException for ones that have exited. Those processes are
				// written to the debug output and skipped.
				try
				{
					Process process = processes[index];

					if (process != null && 
						process.MainModule != null &&
						string.Compare(Path.GetFileName(process.MainModule.FileName), processName, true) == 0)
					{
						LogMessage("Found an instance of the Devenv.exe process running.");
						if (IsSilentMode)
						{
							throw new InvalidOperationException("The process can not continue.  You must shut down all instances of VisualStudio.NET, and try again." );
						}

						lock (this.watchedProcesses)
						{
							this.runningProcessCount++;
							this.watchedProcesses.Add(process);
						}
						// Exited is raised only when EnableRaisingEvents is true. The handler
						// lowers the count from another thread.
						process.EnableRaisingEvents = true;
						process.Exited += new EventHandler(this.OnProcessClosed);				
					}
				}
				catch(System.ComponentModel.Win32Exception ex)
				{
					System.Diagnostics.Debug.WriteLine( ex.Message);
				}
				catch(System.InvalidOperationException ex)
				{
					System.Diagnostics.Debug.WriteLine( ex.Message);
				}
				catch(System.NullReferenceException ex)
				{
					System.Diagnostics.Debug.WriteLine( ex.Message);
				}
			}

			if (this.runningProcessCount > 0)
			{
				// Cancel aborts with an exception. OK waits for the processes to close.
				DialogResult result = MessageBox.Show(
					@"One or more instances of Visual Studio .Net were found running.  The installation will continue once all instances of Visual Studio .Net have been closed.",
					@"ZenneNor Setup",
					MessageBoxButtons.OKCancel,
					MessageBoxIcon.Information );

				if( result == DialogResult.Cancel )
				{
					throw new InvalidOperationException( "Setup can not continue.  Please close all instances of Visual Studio .Net, and then try again.");
				}
				else
				{
					int count = 0;

					LogMessage("Waiting for the Devenv.exe process to be terminated.");

					// Polls once a second up to 60 times, about a minute, while OnProcessClosed
					// lowers runningProcessCount.
					while( this.runningProcessCount > 0 && count < 60)
					{
						count++;
						Thread.Sleep(1000);
					}

					if( this.runningProcessCount > 0 )
					{
						// A rescan shows the dialog again, so the user can keep waiting or cancel.
						EnsureNotRunning(processName);
					}
				}
			}
		}
		
		/// <summary>
		/// Called from an Exited event, on a different thread from the waiting loop. Only a copy
		/// of the latest scan counts, once.
		/// </summary>
		private void OnProcessClosed(object sender, EventArgs e) 
		{ 
			lock (this.watchedProcesses)
			{
				// Remove fails for a process from an older scan or one already counted, so
				// repeated events do nothing.
				if (!this.watchedProcesses.Remove((Process)sender))
					return;
				runningProcessCount--;
				LogMessage("Devenv.exe Process terminated, waiting for " +  runningProcessCount + " additional processes to terminate");
			}
		}

        /// <summary>
        /// Checks the Visual Studio 8.0 install path against the path of a toolbox package
        /// registration, segment by segment. On a mismatch it shows a dialog, unless /q is given,
        /// and writes a RegFix.reg file. Every error is swallowed here, so installation always
        /// continues.
        /// </summary>
        public void CheckRegBadKeys()
        {
            string valueCodeBase;
            string valueInstallDir = "";
            char[] splitChar = { '\\' };
            try
            {
                CustomMessageBox popUp;
                RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\VisualStudio\8.0\Packages\{36839529-3AF3-47fa-8194-F4A3FA9F0ED7}"); //Find CodeBase
                RegistryKey keyDir = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\VisualStudio\8.0"); //Find InstallDir
                if (key != null && keyDir != null)
                {
                    // A missing value makes ToString throw, and the outer handler ends the check
                    // quietly.
                    valueInstallDir = keyDir.GetValue("InstallDir").ToString();
                    valueCodeBase = key.GetValue("CodeBase").ToString();
                    if (valueInstallDir != null && valueCodeBase != null)
                    {
                        string[] splitInstallDir = valueInstallDir.Split(splitChar);
                        string[] splitCodeBase = valueCodeBase.Split(splitChar);
                        try
                        { //checks if the (InstallDir) have corresponding values in the (CodeBase) Key
                            // Segment 0 and the last segment are not compared. For
                            // "C:\VS\Common7\IDE\" the loop compares "VS", "Common7" and "IDE". A
                            // CodeBase with fewer segments throws IndexOutOfRangeException, which
                            // skips the file through the outer handler.
                            for (int i = 1; i < splitInstallDir.Length - 1; i++)
                            {
                                if (splitInstallDir[i] != splitCodeBase[i])
                                {
                                    throw new InvalidOperationException("Install Path and ToolBox assembly Paths do not match.");
                                }
                            }
                        }
                        catch (InvalidOperationException e)
                        {

                            if (IsSilentMode == false)
                            {
                                LogMessage(e.Message.ToString());
                                popUp = new CustomMessageBox();
                                popUp.setLinkText("Knowledge Base Article: Toolbox Utility fails to load (CLR 2.0)");
                                popUp.setErrorDetail("A Reg file called RegFix.reg will be created in the ToolBox Utility folder for your convenience.\n");
                                popUp.setLinkURL("http://kb.example/Support/KnowledgeBaseArticle.aspx?ArticleID=8624");
                                popUp.ShowDialog(e);
                            }
                            try
                            { //the RegFix.reg is written in the ToolBox Utility folder
                                // The path is escaped for the .reg format before it is written.
                                valueInstallDir = addExtraSlashes(valueInstallDir);
                                string regVersion = DetermineRegEditVersion();

                                WriteRegMergeFile(valueInstallDir, regVersion);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Doubles each backslash, as .reg string values need, and drops any text after the last
        /// one. "C:\VS\IDE\" becomes "C:\\VS\\IDE\\", while "C:\VS\IDE" becomes "C:\\VS\\".
        /// </summary>
        private string addExtraSlashes(string s)
        {
            char[] split = { '\\' }; 
            string[] parts = s.Split(split);
            string valid="";
            int j;
            for (j = 0; j < parts.Length -1; j++)
                valid += parts[j] + "\\\\";
            return valid;
        }

        /// <summary>
        /// Picks the version text for the .reg header from the OS platform. NT major versions 4 and
        /// 5 give "4.00" and "5.00", and every other case, including NT 6, returns the same
        /// fallback string.
        /// </summary>
        private string DetermineRegEditVersion()
        {
            OperatingSystem os = Environment.OSVersion;
            PlatformID pid = os.Platform;
            int check;
            switch (pid)
            {
                case PlatformID.Win32Windows: //Windows 95, 98, Me
                    check = os.Version.Minor;
                    switch (check)
                    {
                        case 0: //Windows 95
                            return("*.**");
                        case 10: //Windows 98
                            check = os.Version.Revision;
                            if (check.ToString() == "2222A") //Windows98 SE
                                return("*.**");
                            return("*.**");
                        case 90://Windows Me
                            return ("*.**");
                    }
                    break;
                case PlatformID.Win32NT: //Windows NT 3.51, 4.0, 2000, XP
                    check = os.Version.Major;
                    switch (check)
                    {
                        case 3: //Windows NT 3.51
                            return("*.**");
                        case 4: //Windows NT 4.0
                            return("4.00");
                        case 5: //Windows 2000, XP
                            if (os.Version.Minor == 0) //Windows2000
                                return("5.00");
                            return("5.00");
                    }
                    break;
            }
            return("*.**");
        }

        /// <summary>
        /// Overwrites RegFix.reg next to the executable. It sets the package's CodeBase to a file
        /// URL built from the escaped directory plus the installer DLL name, and sets its satellite
        /// DLL path. validPath must already end with an escaped separator.
        /// </summary>
        private void WriteRegMergeFile(string validPath, string regEditVersion)
        {
            try
            {
                StreamWriter sw = File.CreateText(Application.StartupPath +  @"\RegFix.reg");
                sw.WriteLine("Windows Registry Editor Version " + regEditVersion + "\n");
                sw.WriteLine("[HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\VisualStudio\\8.0\\Packages\\{36839529-3AF3-47fa-8194-F4A3FA9F0ED7}]");
                sw.WriteLine("\"CodeBase\"=\"file:///" + validPath + "Microsoft.VisualStudio.ToolBoxControlInstaller.dll\"\r\n");
                sw.WriteLine("[HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\VisualStudio\\8.0\\Packages\\{36839529-3AF3-47fa-8194-F4A3FA9F0ED7}\\SatelliteDll]");
                sw.WriteLine("\"Path\"=\"" + validPath + "\"");
                sw.WriteLine("\"DllName\"=\"Microsoft.VisualStudio.ToolBoxControlInstallerUI.dll\"");
                sw.Close();
            }
            catch (System.IO.IOException e)
            {
                CustomMessageBox popUp = new CustomMessageBox();
                popUp.setLinkText("");
                popUp.setLinkURL("");
                popUp.setErrorDetail("");
                popUp.ShowDialog(e);
            }
            
        }
		#endregion

		#region Private fields

		/// <summary>
		/// Filled once by the constructor. StringDictionary keys ignore case.
		/// </summary>
		private StringDictionary parameters;
		/// <summary>
		/// Default targets when /t is absent. These are the only values ProcessArguments acts on.
		/// </summary>
		private string[] targets = new string[] { "7", "7.1", "8.0" };
		/// <summary>
		/// Raised by the scan and lowered by OnProcessClosed. Both changes happen under the lock on
		/// watchedProcesses.
		/// </summary>
		private int runningProcessCount = 0;
		/// <summary>
		/// Processes from the latest scan that have not yet exited. It also serves as the lock
		/// object for the count.
		/// </summary>
		private System.Collections.Generic.List<Process> watchedProcesses = new System.Collections.Generic.List<Process>();

		#endregion

	}

}
