/*
 * Keeps a grid of .csproj/.vbproj project files and website folders and upgrades each entry to a
 * chosen version, or runs the same upgrade from the console when started with arguments. In the
 * form, rows are added through dialogs, cell buttons or drag and drop; each path goes into both a
 * DataTable bound to the grid and an ArrayList used for duplicate checks. The upgrade button
 * stores the chosen version in the RegBrowser and starts ConvertProjects on a thread-pool thread
 * through a delegate. ConvertProjects upgrades the rows in order and reports each one through
 * ShowProgress, which hands itself to the UI thread. The static bSuccess flag and the upgrading
 * flag carry a run's outcome and state across these methods.
 */
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using UpgradeToolBase;
using system=System;
using system_components=System.ComponentModel;
using system_Collections=System.Collections;
using system_data=System.Data;
using system_drawing=System.Drawing;
using system_io=System.IO;
using system_text=System.Text;
using system_threading=System.Threading;
using system_windows_forms=System.Windows.Forms;
using system_xml=System.Xml;
using argument_parser=Utilities.Utility;
using infragistics_ultrawingridv51=Infragistics.Win.UltraWinGrid;
using infragistics_ultrawintoolbarsv51=Infragistics.Win.UltraWinToolbars;
using infragistics_win=Infragistics.Win;
using infragistics_winmisc=Infragistics.Win.Misc;
using utility=UpgradeToolBase.Utility;
using report_generator=ReportGenerator;
using upgradetool=UpgradeTool;
using upgrade_tool_base=UpgradeToolBase;

namespace UpgradeTool
{
   public partial class UpgradeForm:system_windows_forms::Form
   {
      private system_windows_forms::Panel UpgradeForm_Fill_Panel;
      private infragistics_ultrawintoolbarsv51::UltraToolbarsManager ultraToolbarsManager1;
      private infragistics_ultrawintoolbarsv51::UltraToolbarsDockArea _UpgradeForm_Toolbars_Dock_Area_Left;
      private infragistics_ultrawintoolbarsv51::UltraToolbarsDockArea _UpgradeForm_Toolbars_Dock_Area_Right;
      private infragistics_ultrawintoolbarsv51::UltraToolbarsDockArea _UpgradeForm_Toolbars_Dock_Area_Top;
      private infragistics_ultrawintoolbarsv51::UltraToolbarsDockArea _UpgradeForm_Toolbars_Dock_Area_Bottom;
      private infragistics_ultrawingridv51::UltraGrid ultraGrid1;
      private infragistics_ultrawintoolbarsv51::ComboBoxTool cmbVersion;
      private Settings FormSettings;
      private upgrade_tool_base::Override Over;
      private system_components::IContainer components;
      /// <summary>
      /// Backing table for the grid; its name differs only by case from _ProjFileList, the
      /// ArrayList of paths.
      /// </summary>
      private system_data::DataTable _projFileList;
      private upgrade_tool_base::DirBrowser _db;
      private system_windows_forms::Panel buttonpanel;
      private system_windows_forms::CheckBox backup;
      private infragistics_winmisc::UltraButton upgrade;
      private infragistics_winmisc::UltraButton report;
      private system_windows_forms::ProgressBar projProgressBar;
      /// <summary>
      /// True from the moment upgrade_Click starts a conversion until ConvertProjects ends;
      /// UpgradeForm_Closing refuses to close while it is set.
      /// </summary>
      private system::Boolean upgrading;
      private system_windows_forms::Panel gridpanel;
      public UpgradeForm()
      {
         // createSource must run before the grid is bound below, since the DataSource assignment
         // needs _projFileList to exist.
         InitializeComponent();
      
         createSource();
      
         // The log file is placed next to the executable, e.g. "C:\Tools\log.txt" for an
         // executable in C:\Tools.
         system_io::FileInfo fileInfo = new system_io::FileInfo(system_windows_forms::Application.ExecutablePath);
         system::String fileName = fileInfo.DirectoryName+"\\log.txt";
         _logger = utility.GetLogger(fileName);
         _rb = utility.GetRegBrowser();
         _report = utility.GetReportObject();
      
         ultraGrid1.DataSource = _projFileList;
         _db = new DirBrowser();
         FormSettings = new Settings(this);
         // The settings window is shown as an MDI child, so the form must be an MDI container
         // before the parent is assigned.
         IsMdiContainer = true;
         FormSettings.MdiParent = this;
         Over = new Override();
         // This default Override is replaced by DoOverride when the form loads, but only if
         // OverrideSettings.xml exists.
         properties = new Override();
      }
      private void createSource()
      {
         // Of the five columns, addProjectFile fills the first four; Upgraded gets its value from
         // the grid defaults and ultraGrid1_InitializeRow.
         _projFileList= new DataTable();
         _projFileList.Columns.Add("ID", typeof (int));
         _projFileList.Columns.Add("FileName");
         _projFileList.Columns.Add("DisplayName");
         _projFileList.Columns.Add("FilePath");
         _projFileList.Columns.Add("Upgraded", typeof (system::Boolean));
      }
      protected override void Dispose(system::Boolean disposing)
      {
         if (disposing==true&&components!=null)
            components.Dispose();
         base.Dispose(disposing);
      }
   
      [system::STAThread]
      private static void Main(system::String[] args)
      {
         // Any argument selects console mode; no argument starts the windowed UI.
         if (args.Length>0)
         {
            var commandLineArgs = new CommandLineArguments();
            system::Boolean result = argument_parser.ParseCommandLineArguments(args, commandLineArgs);
            // With an XML file, the upgrade runs per project and per directory listed in it;
            // otherwise the parsed arguments are processed in one call.
            if (result&&commandLineArgs.XmlFile!=null)
            {
               // The four positional arguments are read by index; the last three are forwarded
               // with every per-item argument array built below.
               system::String process = args[0];
               system::String projectDotNetVersion = args[1];
               system::String isBackup = args[2];
               system::String addBindingRedirect = args[3];
               try
               {
                  var sols = new Solutions();
                  system_xml::XmlDocument document = new system_xml::XmlDocument();
                  document.Load(commandLineArgs.XmlFile);
               
                  var solutionNodes = document.GetElementsByTagName("Solution");
                  // The first pass creates one Solution per Solution element, in document order.
                  foreach (system_xml::XmlNode n in solutionNodes)
                  {
                     var s = new Solution(n.Attributes["name"].Value);
                     sols.Add(s);
                  }
                  // The second pass relies on that order: sols[i] is paired with solutionNodes[i].
                  for (var i = 0;i<solutionNodes.Count;i++)
                  {
                     system_xml::XmlDocument doc = new system_xml::XmlDocument();
                     // Wrapping the solution's inner XML in a Root element gives a document with a
                     // single root, so the searches below find only this solution's Project and
                     // Directory elements.
                     var xmlString = "<?xml version=\"1.0\" encoding=\"utf-8\" ?><Root>"+solutionNodes[i].InnerXml+"</Root>";
                     doc.LoadXml(xmlString);
                     var proj = doc.GetElementsByTagName("Project");
                     foreach (system_xml::XmlNode n in proj)
                     {
                        sols[i].Projects.Add(new Project(n.Attributes["name"].Value));
                     }
                     var dir = doc.GetElementsByTagName("Directory");
                     foreach (system_xml::XmlNode n in dir)
                     {
                        sols[i].Directories.Add(new upgrade_tool_base::Directory(n.Attributes["include"].Value, n.Attributes["path"].Value));
                        // Directories marked include="no" are also added to ExclusionList; they
                        // are still kept in the solution's list.
                        if (n.Attributes["include"].Value=="no")
                        {
                           var d = new upgrade_tool_base::Directory(n.Attributes["include"].Value, n.Attributes["path"].Value);
                           ExclusionList.Add(d);
                        }
                     }
                  }
                  foreach (Solution s in sols)
                  {
                     foreach (Project p in s.Projects)
                     {
                        // Each project gets its own argument array whose first entry is "/p:" plus
                        // the project name, parsed and processed separately.
                        var projFile = "/p:"+p.Name;
                        string[] args2 = {projFile, projectDotNetVersion, isBackup, addBindingRedirect};
                        var argsLocal = new CommandLineArguments();
                        result = argument_parser.ParseCommandLineArguments(args2, argsLocal);
                        if (!result)
                        {
                           system::Console.WriteLine(argument_parser.CommandLineArgumentsUsage(typeof (CommandLineArguments)));
                        }
                        else
                        {
                           // processCommandLine returns 0 on success; any other value prints the
                           // error line and the loop moves on.
                           system::Int32 success = new CommandLine().processCommandLine(argsLocal);
                           if (success==0)
                           {
                              system::Console.WriteLine("Project upgraded.");
                           }
                           else
                           {
                              system::Console.WriteLine("Error upgrading project.");
                           }
                        }
                     }
                     foreach (upgrade_tool_base::Directory d in s.Directories)
                     {
                        var projFile = "/d:"+d.Path;
                        string[] args2 = {projFile, projectDotNetVersion, isBackup, addBindingRedirect};
                        // Only directories whose include value is exactly "yes" are processed, so
                        // any other value, including "no", is skipped here.
                        if (d.Include=="yes")
                        {
                           var argsLocal = new CommandLineArguments();
                           result = argument_parser.ParseCommandLineArguments(args2, argsLocal);
                           if (!result)
                           {
                              system::Console.WriteLine(argument_parser.CommandLineArgumentsUsage(typeof (CommandLineArguments)));
                           }
                           else
                           {
                              system::Int32 success1 = new CommandLine().processCommandLine(argsLocal);
                              if (success1==0)
                              {
                                 system::Console.WriteLine("Directory upgraded.");
                              }
                              else
                              {
                                 system::Console.WriteLine("Error upgrading directory.");
                              }
                           }
                        }
                     }
                  }
               }
               catch (system_io::FileNotFoundException ex)
               {
                  // Only a missing XML file is caught here; any other exception leaves Main.
                  system::Console.WriteLine("XML File was not found");
               }
            }
            else
            {
               var args2 = new CommandLineArguments();
               // No XML file: every original argument is parsed together and processed in a single
               // call.
               result = argument_parser.ParseCommandLineArguments(args, args2);
               if (!result)
               {
                  system::Console.WriteLine(argument_parser.CommandLineArgumentsUsage(typeof (CommandLineArguments)));
                  return;
               }
               system::Int32 success = new CommandLine().processCommandLine(args2);
               if (success==0)
               {
                  system::Console.WriteLine("Project(s) upgraded.");
               }
               else
               {
                  system::Console.WriteLine("Error upgrading project(s).");
               }
               return;
            }
         }
         else
         {
            // The console handle is taken before FreeConsole detaches the process from it;
            // CloseWindow then minimizes that console window before the form runs.
            var handle = GetConsoleWindow();
            FreeConsole();
            CloseWindow(handle);
            // Create returns the single form instance.
            system_windows_forms::Application.Run(Create());
         }
      }
      [DllImport("kernel32", EntryPoint="GetConsoleWindow")]
      internal static extern system::IntPtr GetConsoleWindow();
   
      [DllImport("user32", EntryPoint="CloseWindow")]
      internal static extern system::Int32 CloseWindow(system::IntPtr hwnd);
   
      [DllImport("kernel32", EntryPoint="FreeConsole")]
      internal static extern system::Int32 FreeConsole();
      #region Properties
      public upgrade_tool_base::DirBrowser db
      {
         set{_db = value;}
         get{return _db;}
      }
      public system_Collections::ArrayList ProjFileList
      {
         set{_ProjFileList = value;}
         get{return _ProjFileList;}
      }
      public upgrade_tool_base::Override properties
      {
         set{_properties = value;}
         get{return _properties;}
      }
      public system::Boolean IsOverriding
      {
         set{_IsOverriding = value;}
         get{return _IsOverriding;}
      }
      #endregion Properties
      /// <summary>
      /// Folder dialog used by addWebSite to pick a website directory.
      /// </summary>
      private FolderBrowser WebSiteBrowser = new FolderBrowser();
      /// <summary>
      /// Subtracted when computing a new row's ID: 0 when a project is added from the toolbar, 1
      /// when added through a grid cell button. E.g. Rows.Count 3 gives ID 4 with 0 and ID 3 with
      /// 1.
      /// </summary>
      private system::Int32 IDCorrection = 0;
      private upgrade_tool_base::FileLogger _logger = null;
      private upgrade_tool_base::RegBrowser _rb = null;
      private report_generator::QAReport _report = null;
      /// <summary>
      /// Paths already in the grid, compared in addProjectFile to reject duplicates; rebuilt in
      /// lowercase after rows are deleted.
      /// </summary>
      private system_Collections::ArrayList _ProjFileList = new system_Collections::ArrayList();
      private upgrade_tool_base::Override _properties = null;
      private system::Boolean _IsOverriding = false;
      /// <summary>
      /// Together with instanceFlag, holds the single form returned by Create.
      /// </summary>
      private static UpgradeForm instance = null;
      private static system::Boolean instanceFlag = false;
      /// <summary>
      /// Its BeginInvoke runs ConvertProjects on a thread-pool thread so the UI stays responsive.
      /// </summary>
      private delegate void ConvertProjDelegate(system::Int32 totalProjs);
      /// <summary>
      /// Overall result of the last run: set true in upgrade_Click, ANDed with each project file's
      /// result and set false on any exception in ConvertProjects.
      /// </summary>
      public static system::Boolean bSuccess = false;
      /// <summary>
      /// Updates the progress bar and the just-finished row; ProjectsSoFar is a 1-based count, so
      /// ProjectsSoFar 3 updates row index 2.
      /// </summary>
      private void ShowProgress(system::Object sender, ShowProgressArgs e)
      {
         // Called from the worker thread, the method re-invokes itself synchronously on the UI
         // thread and does the work there.
         if (!this.InvokeRequired)
         {
            projProgressBar.Maximum = e.TotalProjects;
            projProgressBar.Value = e.ProjectsSoFar;
            // The first report of a run has ProjectsSoFar 0 and only resets the bar, without
            // touching any row.
            if (e.ProjectsSoFar>0)
            {
               if (e.ProjectUpgraded)
               {
                  ultraGrid1.Rows[e.ProjectsSoFar-1].Cells["DisplayName"].Value = ultraGrid1.Rows[e.ProjectsSoFar-1].Cells["FileName"].Value+" -- Upgraded Successfully!";
                  ultraGrid1.Rows[e.ProjectsSoFar-1].Cells["DisplayName"].Appearance.ForeColor = system_drawing::Color.Green;
                  ultraGrid1.Rows[e.ProjectsSoFar-1].Cells["Upgraded"].Value = true;
               }
            
               else
               {
                  ultraGrid1.Rows[e.ProjectsSoFar-1].Cells["DisplayName"].Value = ultraGrid1.Rows[e.ProjectsSoFar-1].Cells["FileName"].Value+" -- Is Not Upgraded Successfully";
                  ultraGrid1.Rows[e.ProjectsSoFar-1].Cells["DisplayName"].Appearance.ForeColor = system_drawing::Color.Red;
                  ultraGrid1.Rows[e.ProjectsSoFar-1].Cells["Upgraded"].Value = false;
               }
            }
         
            // The last report re-enables the controls that ConvertProjects disabled at the start.
            if (e.ProjectsSoFar==e.TotalProjects)
            {
               EnableGUI(true);
               report.Enabled = true;
               upgrade.Enabled = true;
            }
         }
         else
         {
            Invoke(new ShowProgressHandler(ShowProgress), new object[]{sender, e});
         }
      }
      /// <summary>
      /// Runs on a thread-pool thread with totalProjs equal to the grid's row count; upgrades each
      /// row in order and reports after every row, whether it succeeds or throws.
      /// </summary>
      private void ConvertProjects(system::Int32 totalProjs)
      {
         // The controls are disabled on the UI thread before any work begins.
         Invoke((system::Action<system::Boolean>)EnableGUI, false);
         system_threading::Thread currentThread= system_threading::Thread.CurrentThread;
         var showProgressArgs = new ShowProgressArgs(totalProjs, 0, false);
         // This first report sets the bar's maximum and value 0.
         ShowProgress(currentThread, showProgressArgs);
         _logger.Open();
         // Report data is cleared at the start of each run, so report_Click shows only the latest
         // run.
         _report.CreateEmptyData();
         infragistics_ultrawingridv51::RowsCollection rows = ultraGrid1.Rows;
         for (var i = 0;i<rows.Count;i++)
         {
            try
            {
               // The report uses the 0-based row index, while ProjectFile and AspxFile get the
               // 1-based ID.
               _report.ID = i;
               _report.Name = rows[i].Cells["FileName"].Value.ToString();
               _report.Type = upgrade_tool_base::ReportType.XML;
               var projFile = new ProjectFile();
               projFile.ID = i+1;
               projFile.FileName = rows[i].Cells["FilePath"].Value.ToString();
               // A path that is an existing directory is treated as a website and upgraded through
               // AspxFile; any other path is upgraded as a project file.
               if (system_io::Directory.Exists(projFile.FileName))
               {
                  var aspxFile = new AspxFile();
                  aspxFile.ProjID = i+1;
                  aspxFile.FileName = rows[i].Cells["FilePath"].Value.ToString();
                  aspxFile.UpgradeCLR2(backup.Checked, properties.UpdateRegTagInConfig, properties.UpdateAssemblyInConfig, properties.AddWebUIShared);
                  // A website row counts as upgraded once UpgradeCLR2 returns without throwing; it
                  // does not change bSuccess.
                  showProgressArgs.ProjectUpgraded = true;
               }
               else
               {
                  projFile.Upgrade(backup.Checked, properties.UpdateRegTagInConfig, 
                     properties.UpdateAssemblyInConfig, properties.AddWebUIShared, properties.DontUpdateHintPath);
                  showProgressArgs.ProjectUpgraded = projFile.bSuccess;
                  bSuccess &= projFile.bSuccess;
               }
            
               showProgressArgs.ProjectsSoFar = i+1;
               // The row index here matches ShowProgress's ProjectsSoFar-1, so each report marks
               // row i.
               ShowProgress(currentThread, showProgressArgs);
               projFile = null;
            }
            catch (system::Exception e)
            {
               // A failing row shows its error and is marked not upgraded, and the loop goes on to
               // the next row.
               MessageBox.Show(e.Message+": "+rows[i].Cells["FilePath"].Value.ToString(), "ERROR");
               bSuccess = false;
               showProgressArgs.ProjectsSoFar = i+1;
               showProgressArgs.ProjectUpgraded = false;
               ShowProgress(currentThread, showProgressArgs);
            }
         }
         _logger.Close();
         // One summary message is shown per run, chosen by the combined bSuccess.
         if (bSuccess)
         {
            var message = "Projects upgraded successfully...";
            message+="\n\nIt is recommended that you delete all assemblies from bin folder, and close down the Visual Studio IDE before rebuilding your application";
            MessageBox.Show(message, "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
         }
         else
         {
            MessageBox.Show("One or more Projects were not upgraded successfully...", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
         }
         Invoke((system::Action)(() => projProgressBar.Value = 0));
         // Clearing the flag lets the form close again.
         upgrading = false;
      }
      /// <summary>
      /// Builds the form on the first call and returns that same instance afterwards.
      /// </summary>
      public static UpgradeForm Create()
      {
         if (instanceFlag==false)
         {
            instance = new UpgradeForm();
            instanceFlag = true;
            return instance;
         }
         else
            return instance;
      }
   
      protected void Finalize()
      {
         // Clearing the flag makes the next Create build a new form.
         instanceFlag = false;
      }
      #region Event Handlers
      private void UpgradeForm_Closing(system::Object sender, system_components::CancelEventArgs e)
      {
         if (upgrading)
         {
            e.Cancel = true;
         }
      }
      /// <summary>
      /// A directory picked in the dialog is added as a new entry when row is the add row, or
      /// replaces the path of an existing row.
      /// </summary>
      private void addWebSite(infragistics_ultrawingridv51::UltraGridRow row)
      {
         if (WebSiteBrowser.ShowDialog()==DialogResult.OK)
         {
            var fileInfo = new FileInfo(WebSiteBrowser.DirectoryPath);
            if (row.IsAddRow||row.IsTemplateAddRow)
            {
               addProjectFile(WebSiteBrowser.DirectoryPath);
            }
            else
            {
               updateProjectInList(row, WebSiteBrowser.DirectoryPath);
            }
         }
      }
      /// <summary>
      /// Only .csproj and .vbproj files are accepted; the extension test is case-sensitive, so
      /// ".CSPROJ" is ignored.
      /// </summary>
      private void addNewItem(infragistics_ultrawingridv51::UltraGridRow row)
      {
         var d = new OpenFileDialog();
         d.Filter = "Visual Studio .Net (*.csproj;*.vbproj;)|*.csproj;*.vbproj;";
         if (d.ShowDialog()==DialogResult.OK)
         {
            var fileInfo = new FileInfo(d.FileName);
            if (fileInfo.Extension.Equals(".csproj")||fileInfo.Extension.Equals(".vbproj"))
            {
               if (row.IsAddRow||row.IsTemplateAddRow)
               {
                  addProjectFile(d.FileName);
               }
               else
               {
                  updateProjectInList(row, d.FileName);
               }
            }
         }
      }
      /// <summary>
      /// Adds a path unless it is already listed; the comparison is an exact, case-sensitive string
      /// match.
      /// </summary>
      private void addProjectFile(system::String FileName)
      {
         system::Boolean exists = false;
         foreach (system::String p in _ProjFileList)
         {
            if (p==FileName)
               exists = true;
         }
         if (!exists)
         {
            _ProjFileList.Add(FileName);
            var count = ultraGrid1.Rows.Count+1-IDCorrection;
            // FileName and DisplayName both start as the text after the last backslash, e.g.
            // "C:\src\App\App.csproj" gives "App.csproj"; a path with no backslash is used whole,
            // since LastIndexOf returns -1.
            _projFileList.Rows.Add(new object[]{count, FileName.Substring(FileName.LastIndexOf("\\")+1), FileName.Substring(FileName.LastIndexOf("\\")+1), FileName});
            ultraGrid1.Rows[0].Activate();
         }
      }
      /// <summary>
      /// Same as addProjectFile, but the shown name is the directory's own name.
      /// </summary>
      private void addWebsiteAsProject(system::String FileName, System.IO.DirectoryInfo di)
      {
         system::Boolean exists = false;
         foreach (system::String p in _ProjFileList)
         {
            if (p==FileName)
               exists = true;
         }
         if (!exists)
         {
            _ProjFileList.Add(FileName);
            var count = ultraGrid1.Rows.Count+1-IDCorrection;
            _projFileList.Rows.Add(new object[]{count, di.Name, di.Name, FileName});
            ultraGrid1.Rows[0].Activate();
         }
      }
      /// <summary>
      /// Replaces an existing row's path and names in place, using the same last-backslash split as
      /// addProjectFile.
      /// </summary>
      private void updateProjectInList(infragistics_ultrawingridv51::UltraGridRow row, system::String FileName)
      {
         row.Cells["FileName"].Value = FileName.Substring(FileName.LastIndexOf("\\")+1);
         row.Cells["FilePath"].Value = FileName;
         row.Cells["DisplayName"].Value = FileName.Substring(FileName.LastIndexOf("\\")+1);
      }
      private void removeItem()
      {
         // The grid allows single selection, so at most one row is deleted; the delete events then
         // rebuild the path lists.
         if (ultraGrid1.Selected.Rows.Count>0)
            ultraGrid1.Selected.Rows[0].Delete();
      }
      /// <summary>
      /// Switches off, or back on, everything that could add, remove or start work during a
      /// conversion.
      /// </summary>
      private void EnableGUI(system::Boolean enable)
      {
         ultraToolbarsManager1.Enabled = enable;
         upgrade.Enabled = enable;
         report.Enabled = enable;
         ultraGrid1.Enabled = enable;
         backup.Enabled = enable;
      }
      #endregion Event Handlers
   
      #region GUI Code
      public void UpgradeForm_Load(system::Object sender, system::EventArgs e)
      {
         cmbVersion = new infragistics_ultrawintoolbarsv51::ComboBoxTool("cmbVersion");
         // The toolbar manager's own tool replaces the one just created, so the combo that gets
         // filled is the one on the toolbar.
         cmbVersion = (infragistics_ultrawintoolbarsv51::ComboBoxTool)ultraToolbarsManager1.Tools["cmbVersion"];
         fillVersionCombo(RegBrowser.GetVersions());
         // DoOverride runs after filling because it may disable the combo or replace its tooltip.
         DoOverride();
         ultraGrid1.Select();
      }
      /// <summary>
      /// Repeats the load steps so the version list and override state are read again.
      /// </summary>
      public void UpgradeFormReload()
      {
         cmbVersion = new infragistics_ultrawintoolbarsv51::ComboBoxTool("cmbVersion");
         cmbVersion = (infragistics_ultrawintoolbarsv51::ComboBoxTool)ultraToolbarsManager1.Tools["cmbVersion"];
         fillVersionCombo(RegBrowser.GetVersions());
         DoOverride();
         ultraGrid1.Select();
      }
      /// <summary>
      /// Hands the chosen version to the RegBrowser and rebuilds its XML; without a selection the
      /// RegBrowser keeps whatever DoOverride set.
      /// </summary>
      private void setupUI()
      {
         if (cmbVersion.SelectedIndex>-1)
         {
            _rb.UpgradeVersion = (Version)((infragistics_win::ValueListItem)cmbVersion.SelectedItem).DataValue;
            _rb.CreateXml();
         }
      }
      private void fillVersionCombo(Version[] vArray)
      {
         var v = new infragistics_win::ValueList();
         foreach (Version version in vArray)
         {
            // Each item keeps the Version object as its value, which setupUI casts back to
            // Version.
            v.ValueListItems.Add(version, version.DisplayName);
         }
         cmbVersion.ValueList = v;
      }
      /// <summary>
      /// Dispatches toolbar clicks by tool key; unknown keys do nothing.
      /// </summary>
      private void ultraToolbarsManager1_ToolClick(system::Object sender, infragistics_ultrawintoolbarsv51::ToolClickEventArgs e)
      {
         var clr1Tool = (infragistics_ultrawintoolbarsv51::StateButtonTool)ultraToolbarsManager1.Tools["CLR1"];
         var clr2Tool = (infragistics_ultrawintoolbarsv51::StateButtonTool)ultraToolbarsManager1.Tools["CLR 2.0"];
         var registerDirectiveTool = (infragistics_ultrawintoolbarsv51::StateButtonTool)ultraToolbarsManager1.Tools["RegisterDirective"];
         var websiteTool = (infragistics_ultrawintoolbarsv51::ButtonTool)ultraToolbarsManager1.Tools["Website"];
         switch (e.Tool.Key)
         {
            case "Add":{
               IDCorrection = 0;
               // Passing the template add row makes addNewItem add a new entry instead of
               // replacing one.
               addNewItem(ultraGrid1.Rows.TemplateAddRow);
               break;
            }															
            case "Remove":{
               removeItem();
               break;
            }
            case "Close":{
               Close();
               break;
            }
            case "About":{
               var a = new About();
               a.ShowDialog();
               break;
            }
            case "HelpButton":{
               var fileInfo = new FileInfo(system_windows_forms::Application.ExecutablePath);
               system::String fname = fileInfo.DirectoryName+"\\readme.htm";
               fileInfo = null;
               if (system_io::File.Exists(fname))
               {
                  // The readme next to the executable is opened in Internet Explorer.
                  Process.Start("IExplore.exe", fname);
               }
            
               else
               {
                  MessageBox.Show("Cannot find readme.htm", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
               }
               break;
            }
            case "Website":{
               addWebSite(ultraGrid1.Rows.TemplateAddRow);
               break;
            }
            case "Settings":{
               // A new Settings window is created on each click.
               FormSettings = new Settings(this);
               FormSettings.Show();
               break;
            }
         }
      }
      /// <summary>
      /// Sets up the grid: an add row at the top, single-row selection, two unbound button columns
      /// and hidden data columns.
      /// </summary>
      private void ultraGrid1_InitializeLayout(system::Object sender, infragistics_ultrawingridv51::InitializeLayoutEventArgs e)
      {
         ultraGrid1.AllowDrop = true;
      
         e.Layout.AutoFitColumns = true;
         e.Layout.Bands[0].Override.AllowAddNew = infragistics_ultrawingridv51::AllowAddNew.TemplateOnTop;
         e.Layout.Bands[0].Override.SelectTypeRow = infragistics_ultrawingridv51::SelectType.Single;
         e.Layout.Bands[0].Override.RowSelectors = infragistics_win::DefaultableBoolean.False;
         var resources = new System.Resources.ResourceManager(typeof (UpgradeForm));
         // Unbound button column for picking a website folder; its icon comes from the toolbar's
         // Website tool.
         infragistics_ultrawingridv51::UltraGridColumn c = e.Layout.Bands[0].Columns.Add("AddWebSite");
         {
            c.CellButtonAppearance.Image = ultraToolbarsManager1.Tools["Website"].SharedProps.AppearancesSmall.Appearance.Image;
            c.CellButtonAppearance.ImageHAlign = infragistics_win::HAlign.Center;
            c.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
            c.ButtonDisplayStyle = infragistics_ultrawingridv51::ButtonDisplayStyle.Always;
            c.Header.VisiblePosition = 1;
            c.CellAppearance.FontData.Bold = infragistics_win::DefaultableBoolean.True;
            c.CellAppearance.TextHAlign = infragistics_win::HAlign.Center;
            c.Width = 25;
            c.MaxWidth = 25;
         }
         // Unbound button column for picking a project file; its icon comes from the toolbar's Add
         // tool.
         infragistics_ultrawingridv51::UltraGridColumn addProjectColumn = e.Layout.Bands[0].Columns.Add("AddProject");
         {
            addProjectColumn.CellButtonAppearance.Image = ultraToolbarsManager1.Tools["Add"].SharedProps.AppearancesSmall.Appearance.Image;
            addProjectColumn.CellButtonAppearance.ImageHAlign = infragistics_win::HAlign.Center;
            addProjectColumn.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
            addProjectColumn.ButtonDisplayStyle = infragistics_ultrawingridv51::ButtonDisplayStyle.Always;
            addProjectColumn.Header.VisiblePosition = 1;
            addProjectColumn.CellAppearance.FontData.Bold = infragistics_win::DefaultableBoolean.True;
            addProjectColumn.CellAppearance.TextHAlign = infragistics_win::HAlign.Center;
            addProjectColumn.Width = 25;
            addProjectColumn.MaxWidth = 25;
         }
      
         e.Layout.Bands[0].Columns["ID"].Hidden = true;
         e.Layout.Bands[0].Columns["FilePath"].Hidden = true;
         e.Layout.Bands[0].Columns["Upgraded"].Hidden = true;
         e.Layout.Bands[0].Columns["Upgraded"].DefaultCellValue = false;
         e.Layout.Bands[0].Columns["FileName"].Hidden = true;
         e.Layout.Bands[0].Columns["DisplayName"].Header.VisiblePosition = 0;
         // DisplayName only shows status text set by the code, so users cannot edit it.
         e.Layout.Bands[0].Columns["DisplayName"].CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
      
         e.Layout.Override.CellClickAction = infragistics_ultrawingridv51::CellClickAction.RowSelect;
         e.Layout.Bands[0].ColHeadersVisible = false;
      }
   
      private void ultraGrid1_InitializeRow(system::Object sender, infragistics_ultrawingridv51::InitializeRowEventArgs e)
      {
         // ultraGrid1_ClickCellButton tells the two buttons apart by these tooltip strings, so the
         // texts must stay identical.
         e.Row.Cells["AddProject"].ToolTipText = "Add Project";
         e.Row.Cells["AddWebSite"].ToolTipText = "Add WebSite";
         e.Row.Cells["Upgraded"].Value = false;
      }
   
      private void ultraGrid1_DragDrop(system::Object sender, system_windows_forms::DragEventArgs e)
      {
         // Only the first dropped item decides the mode: a directory is searched for project
         // files, otherwise every dropped path is added as is.
         var files = (system::String[])e.Data.GetData(DataFormats.FileDrop);
         var r = new system::Random();
         var solutionDir = new system_io::DirectoryInfo(files[0].ToString());
         if (solutionDir.Exists)
         {
            // After the traversal, the project files found are read from _db.ProjFiles; duplicates
            // are skipped by addProjectFile.
            _db.TraverseDirectory(solutionDir.FullName);
            for (var i = 0;i<_db.ProjFiles.Count;i++)
            {
               addProjectFile(_db.ProjFiles[i].ToString());
            }
         }
         else
         {
            for (var i = 0;i<files.Length;i++)
            {
               _db.ProjFiles.Add(files[i]);
               addProjectFile(files[i]);
            }
         }
      }
   
      private void ultraGrid1_DragEnter(system::Object sender, system_windows_forms::DragEventArgs e)
      {
         // The drop is allowed, as a copy, when any dropped item is a .csproj or .vbproj file (any
         // letter case) or an existing directory; otherwise the effect is left unchanged.
         var files = (system::String[])e.Data.GetData(DataFormats.FileDrop);
         if (files==null)
            return;
         foreach (var t in files)
         {
            var fileInfo = new FileInfo(t);
            var dirInfo = new DirectoryInfo(t);
            if (fileInfo.Extension.ToLower()==".csproj"||fileInfo.Extension.ToLower()==".vbproj"||dirInfo.Exists)
            {
               e.Effect = DragDropEffects.Copy;
            }
         }
      }
   
      private void upgrade_Click(system::Object sender, system::EventArgs e)
      {
         // Without a selected version, the upgrade continues only when an override assembly path
         // is set.
         if (cmbVersion.SelectedIndex<0&&properties.AssemblyPaths.WebAssemblyPath.Equals("")&&properties.AssemblyPaths.WinAssemblyPath.Equals(""))
         {
            MessageBox.Show("You must select an upgrade version.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
         }
         // The chosen version is applied on the UI thread before the worker starts.
         setupUI();
         bSuccess = true;
         // The read-only overwrite choice is reset so each run asks anew.
         utility.OverwriteReadOnly = upgrade_tool_base::OverwriteReadOnly.NotSet;
         // A run starts only if the first row has a non-empty FilePath; all rows are then
         // converted.
         if (ultraGrid1.Rows.Count>0&&system::Convert.ToString(ultraGrid1.Rows[0].Cells["FilePath"].Value).Length>0)
         {
            upgrading = true;
         
            var d = new ConvertProjDelegate(ConvertProjects);
            d.BeginInvoke(ultraGrid1.Rows.Count, null, null);
         }
      }
      private void ultraGrid1_Error(system::Object sender, infragistics_ultrawingridv51::ErrorEventArgs e)
      {
      }
      /// <summary>
      /// IDCorrection 1 offsets the row count for additions made through a grid cell button.
      /// </summary>
      private void ultraGrid1_ClickCellButton(system::Object sender, infragistics_ultrawingridv51::CellEventArgs e)
      {
         IDCorrection = 1;
         if (e.Cell.ToolTipText=="Add WebSite")
         {
            addWebSite(e.Cell.Row);
         }
         else
         {
            addNewItem(e.Cell.Row);
         }
      }
      private void report_Click(system::Object sender, system::EventArgs e)
      {
         // Shows the report gathered during the last conversion run.
         var form = new ReportForm(_report.GetReport());
         form.ShowDialog();
      }
      /// <summary>
      /// Reads OverrideSettings.xml from the startup folder and applies it: a valid file with both
      /// assembly paths set fixes the version and disables the combo. A file without them either
      /// keeps overriding or is reset to defaults and saved back.
      /// </summary>
      private void DoOverride()
      {
         var fileInfo = new FileInfo(Application.StartupPath+"\\OverrideSettings.xml");
         Version v = new Version();
         if (fileInfo.Exists)
         {
            properties = Override.Load(Application.StartupPath+"\\OverrideSettings.xml");
            if (properties.ValidatePathInput()&&!properties.AssemblyPaths.WebAssemblyPath.Equals("")&&!properties.AssemblyPaths.WinAssemblyPath.Equals(""))
            {
               // A version is built from the Win and Web assembly paths and becomes the
               // RegBrowser's upgrade version.
               v = RegBrowser.CreateOverrideVersion(properties.AssemblyPaths.WinAssemblyPath, properties.AssemblyPaths.WebAssemblyPath);
               _rb.UpgradeVersion = v;
               _rb.CreateXmlWithOverrride();
               var node = _rb.FindAssemblyNode("infragistics.webui.shared.v0.0");
               if (node!=null)
               {
                  // The third child of the assembly node holds a file path whose file version is
                  // copied into the override version.
                  var versionInfo = FileVersionInfo.GetVersionInfo(node.ChildNodes[2].InnerText);
                  v.SetVersionInfo(versionInfo.FileVersion);
               }
            
               cmbVersion.SharedProps.Enabled = false;
               cmbVersion.SharedProps.ToolTipText = "Properties are being Overridden from Saved Settings";
               IsOverriding = true;
            }
         
            else
            {
               // Without usable paths, another override type still counts as overriding but leaves
               // the version combo enabled.
               if (properties.OverrideBy!=Override.OverrideType.None)
               {
                  cmbVersion.SharedProps.Enabled = true;
                  IsOverriding = true;
               }
            
               else
               {
                  cmbVersion.SharedProps.Enabled = true;
                  cmbVersion.SharedProps.ToolTipText = "Version";
                  IsOverriding = false;
                  // With no override at all, the file is rewritten with defaults.
                  properties.SetDefault();
                  properties.Save(Application.StartupPath+"\\OverrideSettings.xml");
               }
            }
         }
      }
      private void ultraGrid1_BeforeRowsDeleted(system::Object sender, infragistics_ultrawingridv51::BeforeRowsDeletedEventArgs e)
      {
         // Rows are deleted without the grid's confirmation prompt.
         e.DisplayPromptMsg = false;
      }
      private void ultraGrid1_AfterRowsDeleted(system::Object sender, system::EventArgs e)
      {
         var projsCount = _projFileList.Rows.Count;
         // Both path lists are cleared and rebuilt from the rows that remain, stored in lowercase;
         // db.ProjFiles stays empty until the next directory drop or file drop.
         ProjFileList.RemoveRange(0, _ProjFileList.Count);
         db.ProjFiles.RemoveRange(0, _db.ProjFiles.Count);
         for (var i = 0;i<ultraGrid1.Rows.Count;i++)
         {
            var url = ultraGrid1.Rows[i].Cells["FilePath"].Value.ToString().ToLower();
            ProjFileList.Add(url);
         }
         ultraGrid1.Select();
      }
      #endregion GUI Code
   }
}
