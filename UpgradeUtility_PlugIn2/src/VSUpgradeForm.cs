using System;
using System.Data;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text;
using Microsoft.VisualStudio.CommandBars;
using EnvDTE;
using EnvDTE80;
using System.Reflection;
using System.Resources;
using Utilities;
using UpgradeToolBase;
using Project = EnvDTE.Project;
using File = System.IO.File;
using Directory = System.IO.Directory;

namespace UpgradeUtility_PlugIn2
{
	public class VSUpgradeForm : System.Windows.Forms.Form
	{
		private const String resourceName = "UpgradeUtility_PlugIn2.Resource1";

		private UpgradeResult result = UpgradeResult.NotSet;
		private System.Data.DataTable dtProjects;
		private System.Windows.Forms.Panel VSUpgradeForm_Fill_Panel;
		private ArrayList lstProjects;
		private ArrayList lstCheckoutFiles;

		private System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.Button btnUpgrade;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.CheckBox chkBackup;
		private System.Windows.Forms.DataGrid dgProjects;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ComboBox cmbVersions;
		private System.Windows.Forms.Label lblUpgradeVersion;
		private bool haveShownErrorMessage;
		private System.Windows.Forms.CheckBox chkAddToWebConfig;
		private StringBuilder additionalMessageText = new StringBuilder();
		private bool solutionContainsWebProjects;
		private bool solutionContainsWinProjects;
		private string fullSolutionPath = string.Empty;
		private bool needPerformIndividualUpgrades;

		private AddInLogger logger;
		private DTE2 applicationObject;

		#region Properties

		/// <summary>
		/// Setting this rebuilds the bound table and the grid style, so it has to be set after
		/// construction and before the form is shown.
		/// </summary>
		public ArrayList ProjectList
		{
			get
			{
				return this.lstProjects;
			}
			set
			{
				this.lstProjects = value;
				dtProjects = GenerateDataTable();
				if (dtProjects == null)
				{
					dgProjects.DataSource = null;
					return;
				}
				DataView dv = dtProjects.DefaultView; 
				// Rows cannot be added or removed through the grid, so the rows stay the projects
				// built by GenerateDataTable. Row order is relied on by the row-index loops and by
				// AutoSizeGrid.
				dv.AllowDelete = false;
				dv.AllowNew = false;
				dgProjects.DataSource = dv;
				
				InitializeDataGrid();
			}
		}

		public DTE2 ApplicationObject
		{
			get
			{
				return this.applicationObject;
			}
			set
			{
				this.applicationObject = value;
			}
		}

		public ArrayList FilesToBeCheckedOut
		{
			get
			{
				return this.lstCheckoutFiles;
			}
			set
			{
				this.lstCheckoutFiles = value;
			}
		}

		public UpgradeResult Result
		{
			get { return result; } 
		}

		public bool HaveShownErrorMessage
		{
			get { return this.haveShownErrorMessage; }
		}

		public string AdditionalMessageText
		{
			get { return this.additionalMessageText.ToString(); }
		}

		public bool ShowWebConfigCheckbox
		{
			get { return this.chkAddToWebConfig.Visible; }
			set { this.chkAddToWebConfig.Visible = value; }
		}

		public bool SolutionContainsWebProjects
		{
			get { return this.solutionContainsWebProjects; }
			set { this.solutionContainsWebProjects = value; }
		}

		public bool SolutionContainsWinProjects
		{
			get { return this.solutionContainsWinProjects; }
			set { this.solutionContainsWinProjects = value; }
		}

		public ResourceManager AddInResourceManager
		{
			get { return m_ResourceManager; }
			set{ m_ResourceManager = value; }
		}
		#endregion

		#region Methods
		#region Initialization

		/// <summary>
		/// Generates the data table that will be bound to the data grid.
		/// </summary>
		/// <returns>a newly generated data table of projects.</returns>
		private DataTable GenerateDataTable()
		{
			// Returns null for a null or empty list. The ProjectList setter then leaves the grid
			// without rows.
			if(lstProjects == null || lstProjects.Count == 0)
			{
				return null;
			}

			DataTable table = new DataTable("Projects");

			DataColumn dcProjectName = table.Columns.Add("Name", typeof(string));
			dcProjectName.ReadOnly = true;
			DataColumn canUpgrade = table.Columns.Add("Upgrade", typeof(bool));
			canUpgrade.AllowDBNull = false;
			table.Columns.Add("Path", typeof (string)).ColumnMapping = MappingType.Hidden;
			// Index into lstProjects, kept because entries that are neither VSProject2 nor Project
			// are skipped, so row and list positions can differ. Example: list [project, other,
			// project] gives rows 0 and 1 with indices 0 and 2.
			table.Columns.Add("lstProjectIndex", typeof(int)).ColumnMapping = MappingType.Hidden;
			table.Columns.Add("IsWebsite", typeof(bool)).ColumnMapping = MappingType.Hidden;

			// Now populate the table
			for(int i = 0; i < lstProjects.Count; i++)
			{
				VSLangProj80.VSProject2 proj2 = null;
				// Tested before the plain Project case. These rows take their path from
				// Project.FullName.
				if(lstProjects[i] is VSLangProj80.VSProject2)
				{
					proj2 = (VSLangProj80.VSProject2)lstProjects[i];
				}

				if(proj2 != null)
				{
					DataRow row = table.NewRow();
					row["Name"] = proj2.Project.UniqueName;
					row["Path"] = proj2.Project.FullName;
					row["lstProjectIndex"] = i;
					row["IsWebsite"] = false;
					row["Upgrade"] = true;
					table.Rows.Add(row);
					continue;
				}

				Project proj = lstProjects[i] as Project;
				if(proj == null)
				{
					continue;
				}

				if( File.Exists( proj.FileName ) )
				{
					DataRow row = table.NewRow();
					row["Name"] = proj.UniqueName;
					row["Path"] = proj.FileName;
					row["lstProjectIndex"] = i;
					row["IsWebsite"] = false;
					row["Upgrade"] = true;
					table.Rows.Add(row);
				}
				else // web project probably has  no .csproj/.vbproj/.iisproj/.webproj file
				{
					string fullPath = proj.Properties.Item("FullPath").Value.ToString();
					if( Directory.Exists( fullPath ) )
					{
						DataRow row = table.NewRow();
						row["Name"] = proj.UniqueName;
						row["Path"] = fullPath;
						row["lstProjectIndex"] = i;
						row["IsWebsite"] = true;
						row["Upgrade"] = true;
						table.Rows.Add(row);
						this.needPerformIndividualUpgrades = true;
					}
				}
			}

			return table;
		}

		/// <summary>
		/// Generates the list of available version of NetAdvantage.
		/// </summary>
		private void GenerateVersionList()
		{
			DataTable dtVerions = new DataTable("Versions");
			dtVerions.Columns.Add("Version", typeof(string));
			dtVerions.Columns.Add("VersionObj", typeof(object));

			UpgradeToolBase.Version[] versions = RegBrowser.GetVersions();

			foreach(UpgradeToolBase.Version v in versions)
			{
				DataRow dr = dtVerions.NewRow();
				dr["Version"] = v.DisplayName;
				dr["VersionObj"] = v;
				dtVerions.Rows.Add(dr);
			}

			this.cmbVersions.DataSource = dtVerions;
			this.cmbVersions.DisplayMember = "Version";
			this.cmbVersions.ValueMember = "VersionObj";
			// No version is preselected, so the user must pick one explicitly before upgrading.
			this.cmbVersions.SelectedItem = null;
		}

		#endregion Initialization

		#region Command Line

        /// <summary>
        /// Generates the command line arguments that will be passed to the 
        /// upgrade tool.
        /// </summary>
        /// <returns>Command line arguments to be used</returns>
        private string[] GenerateCommandLineArgs()
        {
            return GenerateCommandLineArgs(-1);
        }
		/// <summary>
		/// Generates the command line arguments that will be passed to the 
		/// upgrade tool.
		/// </summary>
        /// <param name="projectIndex">Index of the project to create the commandline args for</param>
		/// <returns>Command line arguments to be used</returns>
        private string[] GenerateCommandLineArgs(int projectIndex)
		{
			ArrayList cArgs = new ArrayList();

			// Assumes a version is selected. AreSelectionsValid rejects a null selection before
			// any caller gets here, and the combo box's ValueMember makes SelectedValue the
			// Version object itself.
			UpgradeToolBase.Version selectedVersion = this.cmbVersions.SelectedValue as UpgradeToolBase.Version;
			cArgs.Add(string.Format("/windir:{0}", selectedVersion.WinDir));
			cArgs.Add(string.Format("/webdir:{0}", selectedVersion.WebDir));
            if (projectIndex > -1)
            {
                DataRow dataRow = dtProjects.Rows[projectIndex];
                if ((bool)dataRow["Upgrade"])
                {
                    string path = dataRow["Path"].ToString();
                    if ((bool)dataRow["IsWebsite"])
                    {
                        cArgs.Add(string.Format("/directory:{0}", path));
                    }
                    else
                    {
                        cArgs.Add(string.Format("/proj:{0}", path));
                    }
                }
            }
            else
            {
                foreach (DataRow dr in dtProjects.Rows)
                {
                    if ((bool)dr["Upgrade"])
                    {
                        string path = dr["Path"].ToString();
                        if ((bool)dr["IsWebsite"])
                        {
                            cArgs.Add(string.Format("/directory:{0}", path));
                        }
                        else
                        {
                            cArgs.Add(string.Format("/proj:{0}", path));
                        }
                    }
                }
            }

			cArgs.Add(string.Format("/backup:{0}", this.chkBackup.Checked ? "+" : "-"));
			// A hidden checkbox counts as unchecked even though the designer sets it Checked.
			cArgs.Add(string.Format("/addasmtoconfig:{0}", this.chkAddToWebConfig.Checked && this.chkAddToWebConfig.Visible ? "+" : "-"));

            // always add WebUISharedConfig flag if AddAssembliesToWebConfig is checked
            cArgs.Add(string.Format("/webuishared:{0}", this.chkAddToWebConfig.Checked && this.chkAddToWebConfig.Visible ? "+" : "-"));

			return (string[])cArgs.ToArray(typeof(string));
		}

		#endregion Command Line

		#region Validation

		/// <summary>
		/// Validates the selected data prior to upgrading.
		/// </summary>
		/// <returns>True if the selected data is valid, false otherwise.</returns>
		private bool AreSelectionsValid()
		{
			StringBuilder sbMessage = new StringBuilder();
			bool valid = true;

			if(this.cmbVersions.SelectedItem == null)
			{
				valid = false;
				sbMessage.Append(m_ResourceManager.GetString("errorNoVersionSelected") + "\n");
			}

			bool projectChecked = false;
			foreach(DataRow row in this.dtProjects.Rows)
			{
				if((bool)row["Upgrade"])
				{
					projectChecked = true;
					break;
				}
			}

			if(!projectChecked)
			{
				sbMessage.Append("\n" + m_ResourceManager.GetString("errorNoProjectsSelected"));
			}

			if(sbMessage.Length > 0)
			{
				MessageBox.Show(this, sbMessage.ToString());
			}

			if(!valid)
			{
				return false;
			}

			return projectChecked;
		}

		/// <summary>
		/// Gets the list of selected projects.
		/// </summary>
		/// <returns>A list of selected projects, or null if no projects were found.</returns>
		private Project[] GetSelectedProjects()
		{
			if(this.lstProjects == null || this.lstProjects.Count == 0)
			{
				return null;
			}

			ArrayList selectedProjectIndices = new ArrayList();
			for(int i = 0; i < dtProjects.Rows.Count; i++)
			{
				DataRow dr = dtProjects.Rows[i];
				if((bool)dr["Upgrade"])
				{
					int index = (int)dr["lstProjectIndex"];
					selectedProjectIndices.Add(index);
				}
			}

			if(selectedProjectIndices.Count == 0)
			{
				return null;
			}

			Project[] projects = new Project[selectedProjectIndices.Count];

			for(int i = 0; i < selectedProjectIndices.Count; i++)
			{
                    try
                    {
                        int y = (int)selectedProjectIndices[i];
                        projects[i] = (Project)this.lstProjects[y];
                    }
                    catch( System.Exception e )
                    {
                        string msg = String.Format("Error in 'GetSelectedProjects' with the project at index {0}: {1}", i, e.Message) ;
                        logger.WriteLine(msg) ;
                    }
			}

			return projects;
		}

		/// <summary>
		/// Checks the list of selected projects for a project type
		/// </summary>
		/// <param name="type">The type of project to search for.</param>
		/// <returns>True if the project type exists, false otherwise.</returns>
		private bool SelectedProjectsContainType(NADirectoryType type)
		{
			switch(type)
			{
				case NADirectoryType.Web:
					return this.solutionContainsWebProjects;
				case NADirectoryType.Win:
					return this.solutionContainsWinProjects;
				default:
					return false;
			}
		}

		#endregion Validation

		#region Source Control

		/// <summary>
		/// Checkes out the files that we need to be checked out.
		/// </summary>
		/// <returns>True if all the files that need checking out were checked out, false otherwise.</returns>
		private bool CheckOutRequiredFiles()
		{
			if(this.lstCheckoutFiles == null || this.lstCheckoutFiles.Count == 0)
			{
				return true;
			}

			if(this.applicationObject == null)
			{
				return false;
			}
				
			// figure out which files are not under SCC but are read-only
			// then just inform the user that they are read-only and offer
			// to abort
			object[] todoPaths = lstCheckoutFiles.ToArray();
			object[] unboundReadOnlyFilePaths = GetUnboundReadOnlyFiles( ref todoPaths );
			if(unboundReadOnlyFilePaths != null)
			{
				StringBuilder sb = new StringBuilder("\n");
				foreach(string readOnlyFile in unboundReadOnlyFilePaths)
				{
					sb.AppendFormat("\n{0}", readOnlyFile);
				}

				MessageBox.Show(this, m_ResourceManager.GetString("msgRequiredFilesReadOnly") + sb.ToString(), m_ResourceManager.GetString("errorDuringUpgradeTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			// now check out any files that are read-only and under SCC
			object[] files = GetCheckedOutReadOnlyFiles( ref todoPaths );
			if(files != null)
			{
				StringBuilder sb = new StringBuilder(m_ResourceManager.GetString("msgCheckedOutReadOnly") + "\n");
				foreach(string readOnlyFile in files)
				{
					sb.AppendFormat("\n{0}", readOnlyFile);
				}

				MessageBox.Show(this, sb.ToString(), m_ResourceManager.GetString("errorDuringUpgradeTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			// collect all the files that are under SCC but aren't checked out into a list
			object[] filesCollection = GetCheckedInFilesFromList( ref todoPaths );
			if(filesCollection != null)
			{
				// check all those files in at once
				try
				{
					// One batch call for all checked-in files. A false return lists every file in
					// the batch, because the call does not say which ones failed.
					bool success = this.applicationObject.SourceControl.CheckOutItems(ref filesCollection);
					if(!success)
					{
						StringBuilder sb = new StringBuilder(m_ResourceManager.GetString("msgErrorCheckingOutFiles") + "\n");
						foreach(string checkedInFile in filesCollection)
						{
							sb.AppendFormat("\n{0}", checkedInFile);
						}
						sb.Append("\n\n" + m_ResourceManager.GetString("msgErrorCheckingOutFilesDirections"));
                        
						MessageBox.Show(this, sb.ToString(), m_ResourceManager.GetString("errorDuringUpgradeTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}
				}
				catch( System.Exception e )
				{
					string msg = string.Format("Exception thrown trying to check out items from source control: {0}", e.Message);
					this.logger.WriteLine(msg);
				}
			}
			
			ArrayList failedFiles = null;
			bool areFilesWritable = VerifyFilesAreWritable(out failedFiles);
			if(!areFilesWritable)
			{
				StringBuilder sb = new StringBuilder("\n");
				foreach(string failedFile in failedFiles)
				{
					sb.AppendFormat("\n{0}", failedFile);
				}

				MessageBox.Show(this,
					m_ResourceManager.GetString("msgRequiredFilesReadOnly") + sb.ToString(), 
					m_ResourceManager.GetString("errorDuringUpgradeTitle"), 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Error);

				return false;
			}

			return true;
		}

		/// <summary>
		/// Filters a collection based on read-only status, then the resulting collection on whether the files are under SCC.
		/// </summary>
		/// <param name="filePaths">A collection of file paths to parse.</param>
		/// <returns>A collection of files that are read-only and not under SCC, or null if no files were found.</returns>
		private object[] GetUnboundReadOnlyFiles(ref object[] filePaths)
		{
			if(filePaths == null || filePaths.Length == 0)
			{
				return null;
			}

			ArrayList arrList = new ArrayList(filePaths.Length);
			foreach(string s in filePaths)
			{
				try
				{
					// Short-circuit order: the source control query runs only for files that are
					// read-only. A file whose query throws is logged and left out of this result.
					if(UpgradeToolBase.Utility.IsFileReadOnly( s ) && !this.applicationObject.SourceControl.IsItemUnderSCC(s))
					{
						arrList.Add(s);
					}
				}
				catch( System.Exception e)
				{
					string msg = string.Format("Exception thrown trying to query ReadOnly or IsItemUnderSCC for file {0}: {1}", s, e.Message);
					this.logger.WriteLine(msg);
				}
			}

			if(arrList.Count == 0)
			{
				return null;
			}

			return arrList.ToArray();
		}

		/// <summary>
		/// Filters a collection based on read-only status, then the resulting collection on whether
		/// the items in that collection are checked out.
		/// </summary>
		/// <param name="filePaths">The collection of items to apply the filter to.</param>
		/// <returns>A collection of items that are marked as read-only and are checked out.  Returns null if no files were found.</returns>
		private object[] GetCheckedOutReadOnlyFiles(ref object[] filePaths)
		{
			if(filePaths == null || filePaths.Length == 0)
			{
				return null;
			}

			ArrayList arrList = new ArrayList(filePaths.Length);
			foreach(string s in filePaths)
			{
				try
				{
					// A file counts here only when it is under source control, read-only and
					// already checked out.
					if(this.applicationObject.SourceControl.IsItemUnderSCC(s) && UpgradeToolBase.Utility.IsFileReadOnly( s ) && this.applicationObject.SourceControl.IsItemCheckedOut(s))
					{
						arrList.Add(s);
					}
				}
				catch( System.Exception e )
				{
					string msg = string.Format("Exception thrown trying to query ReadOnly or IsItemCheckedOut for file {0}: {1}", s, e.Message);
					this.logger.WriteLine(msg);
				}
			}

			if(arrList.Count == 0)
			{
				return null;
			}

			return arrList.ToArray();
		}

		/// <summary>
		/// Filters a collection of files for items that are under SCC but aren't checked out.
		/// </summary>
		/// <param name="fileList">The collection of items to apply the filter to.</param>
		/// <returns>A collection of items that are under SCC but aren't checked out.</returns>
		private object[] GetCheckedInFilesFromList(ref object[] fileList)
		{
			if(fileList == null || fileList.Length == 0)
			{
				return null;
			}

			ArrayList arrList = new ArrayList(fileList.Length);
			for(int i = 0; i < fileList.Length; i++)
			{
				string filePath = fileList[i].ToString() ;
				try
				{
					if(this.applicationObject.SourceControl.IsItemUnderSCC(filePath) && !this.applicationObject.SourceControl.IsItemCheckedOut(filePath))
					{
						arrList.Add(filePath);
					}
				}
				catch( System.Exception e )
				{
					string msg = string.Format("Exception thrown querying IsItemUnderSCC or IsItemCheckedOut for file {0}: {1}", filePath, e.Message);
					this.logger.WriteLine(msg);
				}
			}

			if(arrList.Count == 0)
			{
				return null;
			}

			return arrList.ToArray();
		}

		/// <summary>
		/// Verifies all the files we want to check out are now writable.
		/// </summary>
		/// <param name="failedFiles">A collection used to accumulate the list of failed files.</param>
		/// <returns>True if all the files are writable, false otherwise.</returns>
		private bool VerifyFilesAreWritable(out ArrayList failedFiles)
		{
			// Stays null when nothing fails. The caller reads it only after a false return.
			failedFiles = null;
			if(this.lstCheckoutFiles == null || this.lstCheckoutFiles.Count == 0)
			{
				return true;
			}

			bool allFilesAreWritable = true;
			foreach(string s in this.lstCheckoutFiles)
			{
				try
				{
					if( UpgradeToolBase.Utility.IsFileReadOnly( s ) )
					{
						allFilesAreWritable = false;
						if(failedFiles == null)
						{
							failedFiles = new ArrayList();
						}
						failedFiles.Add(s);
					}
				}
				catch(Exception )
				{
					if(failedFiles == null)
					{
						failedFiles = new ArrayList();
					}
					failedFiles.Add(s);
				}
			}

			return allFilesAreWritable;
		}

		#endregion Source Control

		#region UI Helpers

		/// <summary>
		/// Initializes the datagrid styles and format.
		/// </summary>
		private void InitializeDataGrid()
		{
			if(this.dgProjects == null || this.dtProjects == null || this.dtProjects.Columns["Name"] == null)
			{
				return;
			}

			//Create a DataGridTableStyle and pass the
			//name of the DataTable as an argument.
			DataGridTableStyle projectsTableStyle = new DataGridTableStyle();
			projectsTableStyle.MappingName = this.dtProjects.TableName;
	
			//Create the first DataGridColumn and set
			// the MappingName to the name of a column in the
			//table. Set the width of the column and the header text.
			DataGridTextBoxColumn nameColumnStyle = new DataGridTextBoxColumn();
			nameColumnStyle.MappingName = "Name";
			// The 25 pixels of the grid's width not given to the name column are shared with the
			// 20-pixel Upgrade column.
			nameColumnStyle.Width = this.dgProjects.Width - 25;
			nameColumnStyle.HeaderText = this.m_ResourceManager.GetString("datatableNameColumn");
			nameColumnStyle.ReadOnly = true;
			nameColumnStyle.TextBox.WordWrap = true;
			nameColumnStyle.TextBox.Multiline = true;
			
			// Add this DataGridColumn to the DataGridTableStyle.
			projectsTableStyle.GridColumnStyles.Add(nameColumnStyle);
            
			//Create the second DataGridColumn for the upgrade flag.
			DataGridBoolColumn upgradeColumnStyle = new DataGridBoolColumn();
			upgradeColumnStyle.Width = 20;
			upgradeColumnStyle.MappingName = "Upgrade";
			upgradeColumnStyle.AllowNull = false;
			upgradeColumnStyle.HeaderText = this.m_ResourceManager.GetString("datatableUpgradeColumn");

			// Add the second DataGridColumn to the
			// DataGridTableStyle.
			projectsTableStyle.GridColumnStyles.Add(upgradeColumnStyle);

			projectsTableStyle.AlternatingBackColor = Color.FromArgb(0xf3, 0xf3, 0xf3);
			projectsTableStyle.RowHeadersVisible = false;

			// Add the DataGridTableStyle instances to the
			// GridTableStylesCollection.
			dgProjects.TableStyles.Add(projectsTableStyle);

			// set the height of the rows properly so they are only as big as they need to be			
			this.AutoSizeGrid();
		}

		/// <summary>
		/// Row heights are set on the grid's non-public row objects found by reflection. Only rows
		/// whose type name ends in DataGridRelationshipRow are adjusted. The i-th such row is
		/// assumed to be table row i, and column 0 is the Name column.
		/// </summary>
		public void AutoSizeGrid()
		{
			// the datagrid measures the height of a row as if its text were a single line,
			// so the text of each row is measured here with wrapping and the row heights are set
			// through reflection.
			int rowCount = this.dtProjects.Rows.Count;

			// Reading Handle creates the grid's window if it does not exist yet, so text can be
			// measured before the form is shown.
			Graphics textMeasuringGraphicsWrapper = Graphics.FromHwnd(this.dgProjects.Handle);
			StringFormat formatting = new StringFormat(StringFormat.GenericTypographic);

			SizeF measuredStringSize;
			
			Type dataGridType = this.dgProjects.GetType();
			MethodInfo dataGridRowGetter = dataGridType.GetMethod("get_DataGridRows", BindingFlags.NonPublic|BindingFlags.Instance|BindingFlags.IgnoreCase|BindingFlags.FlattenHierarchy|BindingFlags.Public|BindingFlags.Static);
			Array currentlyShowingGridRows = (Array)dataGridRowGetter.Invoke(this.dgProjects, null);

			ArrayList adjustableGridRows = new ArrayList();
			foreach(object gridRowObject in currentlyShowingGridRows)
			{
				if(gridRowObject.ToString().EndsWith("DataGridRelationshipRow"))
				{
					adjustableGridRows.Add(gridRowObject);
				}
			}

			for(int rowNum = 0; rowNum < rowCount; rowNum++)
			{
                string cellString = this.dgProjects[rowNum, 0].ToString();

				// Measured at the same width given to the Name column in InitializeDataGrid, so
				// the text wraps the way it is drawn.
				measuredStringSize = textMeasuringGraphicsWrapper.MeasureString(cellString, this.dgProjects.Font, this.dgProjects.Width - 25, formatting);

				int heightOfThisString = Convert.ToInt32(measuredStringSize.Height);
			
				// we found that we need a bit extra to accomodate space between the cell borders and the text;
				// if we don't add this, we'll clip the text.
				heightOfThisString += 8;

				// have to resize the individual row, the grid only pays attention to the first row when auto-resizing the rows.
				PropertyInfo heightManager = adjustableGridRows[rowNum].GetType().GetProperty("Height");
				heightManager.SetValue(adjustableGridRows[rowNum], heightOfThisString, null);
			}

			textMeasuringGraphicsWrapper.Dispose();
		}

		#endregion UI Helpers

		#region Save Files

		/// <summary>
		/// Determines if any solution items are dirty.
		/// </summary>
		/// <returns>True if an item is dirty, false otherwise</returns>
		private bool AreSolutionFilesDirtied()
		{
			if(this.applicationObject == null)
			{
				return false;
			}

			foreach(Project project in this.applicationObject.Solution.Projects)
			{
				foreach(ProjectItem item in project.ProjectItems)
				{
					if(AreSolutionFilesDirtiedHelper(item))
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// A helper method for determining if an item is dirty.
		/// </summary>
		/// <param name="item">The item to verify dirty status</param>
		/// <returns>True if the item is dirty, false otherwise.</returns>
		private bool AreSolutionFilesDirtiedHelper(ProjectItem item)
		{
			if(item.Properties == null || item.Properties.Item("FullPath") == null)
			{
				try
				{
					return item.IsDirty;
				}
				catch( System.Exception )
				{
					return false;
				}
			}

			string folderPath = item.Properties.Item("FullPath").Value.ToString();
			if(Directory.Exists(folderPath))
			{
				foreach(ProjectItem subItem in item.ProjectItems)
				{
					if(AreSolutionFilesDirtiedHelper(subItem))
					{
						return true;
					}
				}
			}

			try
			{
				return item.IsDirty;
			}
			catch {}
			return false;
		}

		/// <summary>
		/// Saves the solution and projects
		/// </summary>
		/// <param name="solutionName">The name of the newly saved solution.</param>
		/// <returns>True if saved or not prompted to save, false otherwise.</returns>
		private bool SaveSolutionItems(ref string solutionName)
		{
			try
			{
				// Save the files to disk
				bool saved = false;
				ArrayList paths = null;
				EnvDTE.Solution unsavedSolution = this.applicationObject.Solution;

				if(!unsavedSolution.Saved && unsavedSolution.FullName == string.Empty)
				{
					// the solution is not saved and the user hasn't saved it to disk, so prompt to save it.
					SaveFileDialog sfd = new SaveFileDialog();

					FileInfo fi = new FileInfo(unsavedSolution.Properties.Item("Path").Value.ToString());
					sfd.InitialDirectory = fi.DirectoryName;
					fullSolutionPath = fi.DirectoryName;
					sfd.Filter = this.m_ResourceManager.GetString("sfdSolutionFilter") + " (*.sln)|*.sln";
					sfd.FileName = unsavedSolution.FileName;

					if(sfd.FileName == string.Empty)
					{
						// EnvDTE collections are 1-based, so this is the first project. Its name
						// becomes the suggested solution file name.
						sfd.FileName = unsavedSolution.Projects.Item(1).Name;
						// A name containing a slash is treated as a path or URL, as web sites are
						// named. The suggestion then becomes the file name of the project's
						// FullPath, and the dialog starts in that location.
						if(sfd.FileName.IndexOf('\\') != -1 || sfd.FileName.IndexOf('/') != -1)
						{
							Uri parsedUri;
							bool isUri = Uri.TryCreate(sfd.FileName, UriKind.RelativeOrAbsolute, out parsedUri);
							if(isUri)
							{
								string projectPath = unsavedSolution.Projects.Item(1).Properties.Item("FullPath").Value.ToString();
								FileInfo fiTemp = new FileInfo(projectPath);
								sfd.FileName = fiTemp.Name;
								fullSolutionPath = sfd.InitialDirectory = projectPath;
							}
						}

						DirectoryInfo di = new DirectoryInfo(sfd.FileName);
						if(di.Exists)
						{
							sfd.FileName = di.Name;
						}
					}
					if(!sfd.FileName.EndsWith(".sln"))
					{
						sfd.FileName += ".sln";
					}

					DialogResult dlgRslt = sfd.ShowDialog(this);
					if(dlgRslt == DialogResult.OK)
					{
						solutionName = sfd.FileName;
						FileInfo fileInfo = new FileInfo(solutionName);

						// save path names also (from project collection), because we'll need them for the soluiton recreation later.
						// web site projects are kept by their directory, all others by their project file
						paths = new ArrayList();
						// Create starts a new, empty solution, so the project locations are
						// recorded first and re-added afterwards.
						foreach(Project project in unsavedSolution.Projects)
						{
							string projectPath = project.Properties.Item("FullPath").Value.ToString();
							// An existing directory that is not a web site is replaced by the
							// project file path. Only web sites are kept by directory, and the
							// loop below reopens directories as web sites.
							if(Directory.Exists(projectPath) && !(project.Object is VsWebSite.VSWebSite) )
							{
								projectPath = project.FileName; 
							}
							paths.Add(projectPath);
						}

						// Add the path as the solution is created
						unsavedSolution.Create(fileInfo.Directory.FullName, fileInfo.Name);
						saved = true;
						fullSolutionPath = fileInfo.Directory.FullName;
					}
					else
					{
						DialogResult result = MessageBox.Show(string.Format("{0}\n\n{1}", this.m_ResourceManager.GetString("msgPromptToContinueWithoutSolution"), this.m_ResourceManager.GetString("msgPromptToContinueWithoutSolutionNote")), 
							this.m_ResourceManager.GetString("msgPromptToContinueWithoutSolutionTitle"), 
							MessageBoxButtons.YesNo, 
							MessageBoxIcon.Question,
							MessageBoxDefaultButton.Button2);
						if(result == DialogResult.No)
						{
							this.result = UpgradeResult.Cancel;
							return false;
						}
					}

					if(saved)
					{
						// readd all the projects
						for(int i = 0; i < paths.Count; i++)
						{
							string projectPath = paths[i].ToString();
							if(System.IO.Directory.Exists(projectPath))
							{
								VsWebSite.VSWebPackage package = (VsWebSite.VSWebPackage)this.applicationObject.GetObject("WebPackage");
								package.OpenWebSite(projectPath, VsWebSite.OpenWebsiteOptions.OpenWebsiteOption_None, true);
							}
							else
							{
								unsavedSolution.AddFromFile(projectPath, false);
							}
						}
						// and save it as is
						unsavedSolution.SaveAs(solutionName);
					}
				}
				return true;
			}
			catch( System.Exception e)
			{
				string msg = string.Format("Exception thrown while trying to save solution: {0}", e.Message);
				this.logger.WriteLine(msg);
				return false;
			}
		}

		#endregion Save Files

		private void LocalizeUI()
		{
			this.btnCancel.Text = m_ResourceManager.GetString("btnCancel");
			this.btnUpgrade.Text = m_ResourceManager.GetString("btnUpgrade");
			this.chkAddToWebConfig.Text = m_ResourceManager.GetString("chkAddReferencesToWebConfig");
			this.chkBackup.Text = m_ResourceManager.GetString("chkBackupFiles");
			this.lblUpgradeVersion.Text = m_ResourceManager.GetString("lblUpgradeVersion");
			this.Text = m_ResourceManager.GetString("ProductTitle");
		}

		/// <summary>
		/// Runs the tool once per ticked row, each with its own arguments and a new CommandLine.
		/// Returns true only when no run returned nonzero and none threw. Arguments that fail to
		/// parse are logged but do not clear the return value. The caller maps true to 0 and false
		/// to 1.
		/// </summary>
		private bool PerformIndividualUpgrades(string directory)
		{
			bool hadFailure = false;
			for (int i = 0; i < this.dtProjects.Rows.Count; i++)
			{
				try
				{
                    if ((bool)this.dtProjects.Rows[i]["Upgrade"])
                    {
                        string[] cArgs = this.GenerateCommandLineArgs(i);
                        CommandLineArguments args = new CommandLineArguments();
                        bool parsedArgsSuccessfully = Utilities.Utility.ParseCommandLineArguments(cArgs, args);

                        if (parsedArgsSuccessfully)
                        {
                            CommandLine cl = new CommandLine(false, directory);
                            cl.RequestInvalidDirectoryAction += new CommandLine.RequestInvalidDirectoryActionHandler(cl_RequestInvalidDirectoryAction);
                            int intResult = cl.processCommandLine(args);
                            if (intResult != 0)
                            {
                                string s = string.Format("There was an error upgrading the project: {0}", this.dtProjects.Rows[i]["Name"]);
                                this.logger.WriteLine(s);
                                hadFailure = true;
                            }
                        }
                        else
                        {
                            StringBuilder sb = new StringBuilder();
                            foreach (string x in cArgs)
                            {
                                sb.AppendFormat(" {0}", x);
                            }

                            string msg = String.Format("Incorrect commandline args generated for project at index {0}: {1}", i, sb.ToString());
                            this.logger.WriteLine(msg);
                        }
                    }
				}
				catch(System.Exception e)
				{
					string msg = String.Format("An exception was thrown while trying to upgrade the project at index {0}: {1}", i, e.Message);
					this.logger.WriteLine(msg);
					
					hadFailure = true;
				}
			}
			
			return (hadFailure == false);
		}
		#endregion Methods
		#region "Events"

		public VSUpgradeForm():base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Opened here and closed in the upgrade button's finally block.
			logger = AddInLogger.GetLogger();
			logger.Open();
			// Created here. AddInResourceManager can replace it before the form is used.
			this.m_ResourceManager = new ResourceManager("UpgradeUtility_PlugIn.Resource1", this.GetType().Assembly);
		}

		#endregion Constructor

		private void VSUpgradeForm_Load(object sender, System.EventArgs e)
		{
			this.GenerateVersionList();
		}

		#region Button Events

		private void btnUpgrade_Click(object sender, System.EventArgs e)
		{
            if( ! this.AreSelectionsValid() )
                return;

            // Reset only after validation passes, so a failed validation leaves the previous
            // value.
            this.haveShownErrorMessage = false;

            // generate command line args with user input
            string[] cArgs = this.GenerateCommandLineArgs();
            CommandLineArguments argsObject = new CommandLineArguments();

            try
            {
                Boolean commandLineIsValid;
                // Web site rows need one tool run per project, so the combined arguments are not
                // parsed here; PerformIndividualUpgrades builds and parses arguments per row
                // instead. In that case argsObject stays empty and is never used.
                if (this.needPerformIndividualUpgrades)
                {
                    commandLineIsValid = true;
                }
                else
                {
                    commandLineIsValid = Utilities.Utility.ParseCommandLineArguments(cArgs, argsObject);
                }
                if (!commandLineIsValid)
                {
                    StringBuilder sbCArgs = new StringBuilder();
                    foreach (string x in cArgs)
                    {
                        sbCArgs.AppendFormat(" {0}", x);
                    }

                    logger.WriteLine(String.Format("Invalid CommandArgs generated:{0}", sbCArgs.ToString()));

                    this.result = UpgradeResult.Failure;
                    return;
                }

                // check out the required files from SCC, if any and
                // exit if not all files could be checked out
                if (!CheckOutRequiredFiles())
                {
                    Close();
                    return;
                }

                //
                // == BEGIN: runs the huge set of commands that we need to run to run the upgrade tool
                //
                int exitCode = 0;
                bool succeeded = false;
                bool cancelled = false;
                string solutionName = String.Empty;
                try
                {
                    bool saveAll = false;

                    #region Check for unsaved files and prompt for save
                    if (AreSolutionFilesDirtied() || !this.applicationObject.Solution.Saved || this.applicationObject.Solution.IsDirty)
                    {

                        string msg = m_ResourceManager.GetString("msgPromptUserToSave");
                        if (!this.applicationObject.Solution.Saved && this.applicationObject.Solution.FullName == string.Empty)
                        {
                            msg = msg + "\n\n" + m_ResourceManager.GetString("msgPromptUserToSaveSolution");
                        }

                        switch (MessageBox.Show(this,
                            msg,
                            this.m_ResourceManager.GetString("msgPromptUserToSaveTitle"),
                            MessageBoxButtons.YesNoCancel,
                            MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button3))
                        {
                            case DialogResult.Yes:
                                saveAll = true;
                                break;

                            case DialogResult.No:
                                saveAll = false;
                                break;

                            // Closing the box counts as cancel. Nothing has been closed yet, and
                            // cancelled keeps the finally block from reopening anything.
                            case DialogResult.Cancel:
                            default:
                                cancelled = true;
                                this.result = UpgradeResult.Cancel;
                                return;
                        }
                    }
                    #endregion

                    // Read after the save prompt and before any close. SaveSolutionItems can
                    // replace it with the file name picked in the save dialog, and it becomes both
                    // the log directory source and the path reopened at the end.
                    solutionName = this.applicationObject.Solution.FullName;

                    // if the saveAll is checked, save all files first...
                    if (saveAll)
                    {
                        // A named solution skips SaveSolutionItems. The Close(saveAll) call
                        // before the upgrade then saves it and its items.
                        if (solutionName == String.Empty)
                        {
                            bool okToContinue = this.SaveSolutionItems(ref solutionName);
                            // user hit yes to save, but canceled out of the saveAs dialog
                            if (!okToContinue)
                            {
                                // in that case, cancel out
                                this.result = UpgradeResult.Cancel;
                                return;
                            }

                            // Closed without saving because SaveSolutionItems has just written it.
                            // Once it is closed, the IsOpen check before the upgrade skips the
                            // second close.
                            this.applicationObject.Solution.Close(false);
                            // assume solution will be opened at the end.
                        }
                    }

                    #region Determine output directory for logfile
                    // what follows is one huge test to determine the directory in which we need to place the log file.
                    // order of preference for directories is: 
                    // 1.) the solution directory (if solution is saved - can't check Saved or IsDirty, because those are usually true when having a new solution.)
                    // 2.) the project directory of the first project in the list
                    // 3.) the user's desktop folder
                    // sometimes the solution property '.Saved' is incorrectly true when there is really no solution on disk.
                    // when the solution is saved, get the directory from the solution name (the full path is given)
                    // when the solution is not saved, get the directory from the saved solution path (doesn't have to be saved only by us, can be loaded from disk.)
                    string solutionDirectory = string.Empty;
                    // fullSolutionPath is set only by SaveSolutionItems, so it can hold the
                    // dialog's start folder even when no file was saved.
                    if (solutionName == string.Empty)
                    {
                        // solution is new; user has canceled out of the save dialog
                        // or there isn't a path to the new solution.
                        solutionDirectory = fullSolutionPath;
                    }
                    else
                    {
                        FileInfo info = new FileInfo(solutionName);
                        solutionDirectory = info.DirectoryName;
                    }

                    // Fallback to the first project: a web site's FullName is a directory, an
                    // ordinary project's is a file. The FullPath property is the last try. If all
                    // of these are empty, the user gets a note about the log file location.
                    if (solutionDirectory == string.Empty)
                    {
                        // fallback to projects, if no solution exists;
                        Project p = this.applicationObject.Solution.Projects.Item(1);
                        if (System.IO.Directory.Exists(p.FullName))
                        {
                            solutionDirectory = p.FullName;
                        }
                        else
                        {
                            if (System.IO.File.Exists(p.FullName))
                            {
                                FileInfo fi = new FileInfo(p.FullName);
                                solutionDirectory = fi.DirectoryName;
                            }

                            // special treatment for website projects
                            string projectPath = p.Properties.Item("FullPath").Value.ToString();
                            if (solutionDirectory == string.Empty && System.IO.Directory.Exists(projectPath))
                            {
                                solutionDirectory = projectPath;
                            }

                            if (solutionDirectory == string.Empty)
                            {
                                this.additionalMessageText.AppendFormat("\n{0}", this.m_ResourceManager.GetString("msgLogFileOnDesktop"));
                            }
                        }
                    }

                    // last resort: deposit temp file in desktop folder
                    logger.Directory = solutionDirectory;
                    #endregion

                    #region Close solution and run
                    // The upgrade runs with the solution closed. When the user answered No to the
                    // save prompt, Close(false) discards the unsaved changes. With no prompt,
                    // saveAll is false.
                    if (this.applicationObject.Solution.IsOpen)
                    {
                        this.applicationObject.Solution.Close(saveAll);
                    }

                    // remember if we need to open the solution again at the end
                    succeeded = !this.applicationObject.Solution.IsOpen && solutionName != string.Empty;

                    // and finally, get to the upgrade
                    if (!needPerformIndividualUpgrades)
                    {
                        CommandLine cl = new CommandLine(false, solutionDirectory);
                        cl.RequestInvalidDirectoryAction += new CommandLine.RequestInvalidDirectoryActionHandler(cl_RequestInvalidDirectoryAction);
                        exitCode = cl.processCommandLine(argsObject);
                    }
                    else
                    {
                        exitCode = (PerformIndividualUpgrades(solutionDirectory)) ? 0 : 1;
                    }
                    #endregion
                }
                catch (System.Exception ex)
                {
                    string strError = this.m_ResourceManager.GetString("errorUpgradingException") + "\n\n" + ex.Message;
                    MessageBox.Show(this, strError, this.m_ResourceManager.GetString("errorUpgradingExceptionTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.logger.WriteLine(strError);
                    this.result = UpgradeResult.Failure;
                    this.haveShownErrorMessage = true;
                    this.Close();
                    return;
                }
                finally
                {
                    // Try to reopen the last solution 
                    // even if the conversion tool barfed
                    try
                    {
                        // This finally also runs on the early returns above. If the user cancelled
                        // the save prompt, nothing was closed, so nothing is reopened. If the Save
                        // As dialog was declined, succeeded is still false, which also skips the
                        // reopen.
                        if (!cancelled)
                        {
                            if (succeeded)
                            {
                                this.applicationObject.Solution.Open(solutionName);
                            }
                        }

                        if (this.logger.HaveWrittenErrors)
                        {
                            this.additionalMessageText.Append(m_ResourceManager.GetString("msgErrorsInAddInLog"));
                            this.result = UpgradeResult.Failure;
                        }
                    }
                    catch
                    {
                        StringBuilder sb = new StringBuilder();
                        if (!this.applicationObject.Solution.IsOpen)
                        {
                            sb.AppendFormat("{0}\n", this.m_ResourceManager.GetString("msgFailedToReopenSolution") + solutionName);
                        }
                        if (this.logger.LoggerError != null)
                        {
                            sb.AppendFormat("{0}\n", this.logger.LoggerError.Message);
                        }
                        if (sb.Length > 0)
                        {
                            MessageBox.Show(this, sb.ToString(), this.m_ResourceManager.GetString("errorUpgradingExceptionTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }

                // if we have a problem having to do with the upgrade itself, but we haven't thrown
                // an exception (the result > 0 in the above code), then inform the user that there
                // was a problem and abort.
                if (exitCode != 0)
                {
                    this.result = UpgradeResult.Failure;

                    this.Close();
                }
                else
                {
                    if (!succeeded)
                    {
                        this.additionalMessageText.Append(this.m_ResourceManager.GetString("msgNoSolutionFileToReopen"));
                    }

                    this.result = this.logger.HaveWrittenErrors ? UpgradeResult.Failure : UpgradeResult.Success;
                    this.Close();
                }
            }
            finally
            {
                // Runs on every exit from the handler, including validation failures and cancels.
                // Any result other than Success, including Cancel and NotSet, is logged as
                // "Failure". The logger opened in the constructor is closed here.
                string outcome = this.result == UpgradeResult.Success ? "Success" : "Failure";
                logger.WriteLine(outcome);
                logger.Close();
            }
        }
		#endregion

		#region CommandLineEvents

		private void cl_RequestInvalidDirectoryAction(object sender, CommandLine.InvalidNADirectoryEventArgs e)
		{
			// When the solution has no projects of the missing directory's type, the request is
			// cancelled and no message is shown. Otherwise the user is told, the result becomes
			// Failure, and the form closes.
			if(!this.SelectedProjectsContainType(e.DirectoryType))
			{
				e.Cancel = true;
				return;
			}

			string message;
			if(e.DirectoryType == NADirectoryType.Web)
			{
				message = m_ResourceManager.GetString("errorNoASPDlls");
			}
			else
			{
				message = m_ResourceManager.GetString("errorNoWinFormsDlls");
			}

			MessageBox.Show(this, message, m_ResourceManager.GetString("errorNoDLLsTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
			this.haveShownErrorMessage = true;
			this.result = UpgradeResult.Failure;
			this.Close();
		}
		#endregion

		#region WindowsFormsCode
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(this.components != null)
				{
					this.components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			this.VSUpgradeForm_Fill_Panel = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.cmbVersions = new System.Windows.Forms.ComboBox();
			this.lblUpgradeVersion = new System.Windows.Forms.Label();
			this.chkBackup = new System.Windows.Forms.CheckBox();
			this.dgProjects = new System.Windows.Forms.DataGrid();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.chkAddToWebConfig = new System.Windows.Forms.CheckBox();
			this.btnUpgrade = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.VSUpgradeForm_Fill_Panel.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgProjects)).BeginInit();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// VSUpgradeForm_Fill_Panel
			// 
			this.VSUpgradeForm_Fill_Panel.Controls.AddRange(new System.Windows.Forms.Control[] {
																								   this.panel1,
																								   this.dgProjects,
																								   this.pnlButtons});
			this.VSUpgradeForm_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
			this.VSUpgradeForm_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.VSUpgradeForm_Fill_Panel.Name = "VSUpgradeForm_Fill_Panel";
			this.VSUpgradeForm_Fill_Panel.Size = new System.Drawing.Size(394, 272);
			this.VSUpgradeForm_Fill_Panel.TabIndex = 0;
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.cmbVersions,
																				 this.lblUpgradeVersion,
																				 this.chkBackup});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(394, 40);
			this.panel1.TabIndex = 10;
			// 
			// cmbVersions
			// 
			this.cmbVersions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbVersions.Location = new System.Drawing.Point(120, 8);
			this.cmbVersions.Name = "cmbVersions";
			this.cmbVersions.Size = new System.Drawing.Size(176, 21);
			this.cmbVersions.TabIndex = 0;
			// 
			// lblUpgradeVersion
			// 
			this.lblUpgradeVersion.AutoSize = true;
			this.lblUpgradeVersion.Location = new System.Drawing.Point(8, 12);
			this.lblUpgradeVersion.Name = "lblUpgradeVersion";
			this.lblUpgradeVersion.Size = new System.Drawing.Size(114, 13);
			this.lblUpgradeVersion.TabIndex = 9;
			this.lblUpgradeVersion.Text = "Upgrade To Version:  ";
			this.lblUpgradeVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// chkBackup
			// 
			this.chkBackup.Checked = true;
			this.chkBackup.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkBackup.Location = new System.Drawing.Point(306, 6);
			this.chkBackup.Name = "chkBackup";
			this.chkBackup.Size = new System.Drawing.Size(88, 24);
			this.chkBackup.TabIndex = 1;
			this.chkBackup.Text = "Backup Files";
			// 
			// dgProjects
			// 
			this.dgProjects.AllowNavigation = false;
			this.dgProjects.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dgProjects.DataMember = "";
			this.dgProjects.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgProjects.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgProjects.Name = "dgProjects";
			this.dgProjects.Size = new System.Drawing.Size(394, 224);
			this.dgProjects.TabIndex = 2;
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.chkAddToWebConfig,
																					 this.btnUpgrade,
																					 this.btnCancel});
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlButtons.Location = new System.Drawing.Point(0, 224);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(394, 48);
			this.pnlButtons.TabIndex = 6;
			// 
			// chkAddToWebConfig
			// 
			this.chkAddToWebConfig.Checked = true;
			this.chkAddToWebConfig.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkAddToWebConfig.Location = new System.Drawing.Point(9, 19);
			this.chkAddToWebConfig.Name = "chkAddToWebConfig";
			this.chkAddToWebConfig.Size = new System.Drawing.Size(165, 17);
			this.chkAddToWebConfig.TabIndex = 3;
			this.chkAddToWebConfig.Text = "Add references to web.config";
			this.chkAddToWebConfig.Visible = false;
			// 
			// btnUpgrade
			// 
			this.btnUpgrade.Location = new System.Drawing.Point(312, 16);
			this.btnUpgrade.Name = "btnUpgrade";
			this.btnUpgrade.TabIndex = 5;
			this.btnUpgrade.Text = "&Upgrade";
			this.btnUpgrade.Click += new System.EventHandler(this.btnUpgrade_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(232, 16);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "&Cancel";
			// 
			// VSUpgradeForm
			// 
			this.AcceptButton = this.btnUpgrade;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(394, 272);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.VSUpgradeForm_Fill_Panel});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "VSUpgradeForm";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Infragistics .NET Project Upgrade Add-In";
			this.Load += new System.EventHandler(this.VSUpgradeForm_Load);
			this.VSUpgradeForm_Fill_Panel.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgProjects)).EndInit();
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region data members
		
		private System.Resources.ResourceManager m_ResourceManager = null;

		#endregion // data members


	}
}
