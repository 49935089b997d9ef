using System;
using System.Collections;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using Extensibility;

namespace UpgradeUtility_PlugIn2
{
	/// <summary>The object for implementing an Add-in.</summary>
	/// <seealso class='IDTExtensibility2' />
	public partial class Connect : IDTExtensibility2, IDTCommandTarget
	{
		/// <summary>
		/// Per-invocation scan state; Exec resets the three flags before each scan, and
		/// GetUpgradableProjects replaces the file list when it already holds entries.
		/// </summary>
		DTE2 applicationObject;
		AddIn addInInstance;
		bool showWebConfigCheckbox;
		bool solutionContainsWebProjects;
		bool solutionContainsWinProjects;
		ArrayList filesRequiringUpdate = new ArrayList();

		const string resourceName = "UpgradeUtility_PlugIn2.Resource1";
		ResourceManager m_ResourceManager =
			new ResourceManager(resourceName, Assembly.GetExecutingAssembly());

		/// <summary>Implements the constructor for the Add-in object. Place your initialization code within this method.</summary>
		public Connect()
		{
		}

		/// <summary>Implements the OnDisconnection method of the IDTExtensibility2 interface. Receives notification that the Add-in is being unloaded.</summary>
		/// <param term='disconnectMode'>Describes how the Add-in is being unloaded.</param>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />		
		public void OnDisconnection(Extensibility.ext_DisconnectMode disconnectMode, ref System.Array custom)
		{
		}

		/// <summary>Implements the OnAddInsUpdate method of the IDTExtensibility2 interface. Receives notification when the collection of Add-ins has changed.</summary>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />		
		public void OnAddInsUpdate(ref System.Array custom)
		{
		}

		/// <summary>Implements the OnStartupComplete method of the IDTExtensibility2 interface. Receives notification that the host application has completed loading.</summary>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnStartupComplete(ref System.Array custom)
		{
		}

		/// <summary>Implements the OnBeginShutdown method of the IDTExtensibility2 interface. Receives notification that the host application is being unloaded.</summary>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />	
		public void OnBeginShutdown(ref System.Array custom)
		{
		}

		/// <summary>Implements the QueryStatus method of the IDTCommandTarget interface. This is called when the command's availability is updated</summary>
		/// <param term='commandName'>The name of the command to determine state for.</param>
		/// <param term='neededText'>Text that is needed for the command.</param>
		/// <param term='status'>The state of the command in the user interface.</param>
		/// <param term='commandText'>Text requested by the neededText parameter.</param>
		/// <seealso class='Exec' />
		public void QueryStatus(string commandName, vsCommandStatusTextWanted neededText, ref vsCommandStatus status, ref object commandText)
		{
			// Only the plain status query is answered; requests for command text leave status
			// unchanged.
			if (neededText == vsCommandStatusTextWanted.vsCommandStatusTextWantedNone)
			{
				if (commandName == "UpgradeUtility_PlugIn2.Connect.UpgradeUtility_PlugIn2")
				{
					status = vsCommandStatus.vsCommandStatusSupported | vsCommandStatus.vsCommandStatusEnabled;
					return;
				}
			}
		}

		/// <summary>Implements the Exec method of the IDTCommandTarget interface. This is called when the command is invoked.</summary>
		/// <param term='commandName'>The name of the command to execute.</param>
		/// <param term='executeOption'>Describes how the command should be run.</param>
		/// <param term='varIn'>Parameters passed from the caller to the command handler.</param>
		/// <param term='varOut'>Parameters passed from the command handler to the caller.</param>
		/// <param term='handled'>Informs the caller if the command was handled or not.</param>
		/// <seealso class='Exec' />
		public void Exec(string commandName, vsCommandExecOption executeOption, ref object varIn, ref object varOut, ref bool handled)
		{
			handled = false;
			if (executeOption == vsCommandExecOption.vsCommandExecOptionDoDefault)
			{
				if (commandName == "UpgradeUtility_PlugIn2.Connect.UpgradeUtility_PlugIn2")
				{
					handled = true;
					// The main window is used as owner so the message boxes and the dialog stay
					// modal to the host.
					IWin32Window hwndOwner = (IWin32Window)applicationObject.MainWindow.Object;
					showWebConfigCheckbox = false;
					solutionContainsWebProjects = false;
					solutionContainsWinProjects = false;

					ArrayList projectList = GetUpgradableProjects();
					// A null list means the solution has no projects or none of them qualified.
					if (projectList == null)
					{
						MessageBox.Show(hwndOwner,
										m_ResourceManager.GetString("msgNoUpgradableProjects"),
										"No Upgradable Projects",
										MessageBoxButtons.OK,
										MessageBoxIcon.Hand);
						return;
					}

					// The form gets the scan results, including the collected file list, before it
					// is shown; it decides the result and any extra text.
					VSUpgradeForm form = null;
					form = new VSUpgradeForm();
					form.AddInResourceManager = m_ResourceManager;
					form.ProjectList = projectList;
					form.ShowWebConfigCheckbox = showWebConfigCheckbox;
					form.SolutionContainsWebProjects = solutionContainsWebProjects;
					form.SolutionContainsWinProjects = solutionContainsWinProjects;
					form.FilesToBeCheckedOut = filesRequiringUpdate;
					form.ApplicationObject = applicationObject;

					form.ShowDialog(hwndOwner);
					UpgradeResult result = form.Result;
					StringBuilder finalMsg = new StringBuilder();
					string messageTitle = string.Empty;
					if (result == UpgradeResult.Success)
					{
						finalMsg.Append(m_ResourceManager.GetString("msgSuccessfulUpgrade"));
						messageTitle = m_ResourceManager.GetString("msgSuccessfulUpgradeTitle");
					}
					else if (result == UpgradeResult.Failure && !form.HaveShownErrorMessage)
					{
						finalMsg.Append(m_ResourceManager.GetString("msgFailedUpgrade"));
						messageTitle = m_ResourceManager.GetString("msgFailedUpgradeTitle");
					}
					else if (result == UpgradeResult.Cancel)
					{
						finalMsg.Append(m_ResourceManager.GetString("msgCancelledUpgrade"));
						messageTitle = m_ResourceManager.GetString("msgCancelledUpgradeTitle");
					}

					if (form.AdditionalMessageText.Length > 0)
					{
						finalMsg.AppendFormat("\n\n{0}", form.AdditionalMessageText);
					}

					// Nothing is shown when the result matched no branch and there is no
					// additional text.
					if (finalMsg.Length > 0)
					{
						MessageBox.Show(hwndOwner, finalMsg.ToString(), messageTitle);
					}
				}
			}
		}

		/// <summary>
		/// Fills projList and filesRequiringUpdate and sets the solution flags. Windows projects
		/// are added as their VSProject object, while the other kinds are added as the
		/// EnvDTE.Project itself.
		/// </summary>
		private ArrayList GetUpgradableProjects()
		{
			// This fuction runs through each project in the solution and returns an
			// arraylist of projects containing Infragistics references.

			EnvDTE.Projects projects = applicationObject.Solution.Projects;
			if (projects.Count == 0)
			{
				return null;
			}

			ArrayList projList = new ArrayList();
			// Creates a new list instead of clearing the old one, so an ArrayList already passed
			// to a form keeps its contents.
			if ((filesRequiringUpdate != null) && filesRequiringUpdate.Count > 0)
				filesRequiringUpdate = new ArrayList();
			for (int projCount = 1; projCount <= projects.Count; ++projCount)
			{
				try
				{
					EnvDTE.Project project = projects.Item(projCount);
					string projName = project.Name;
					// The test order matters: a VSProject is classified by its references only and
					// never reaches the web.config test, and a web site reaches its own test only
					// when its web.config check failed.
					if (project.Object is VSLangProj.VSProject)
					{
						if (Utils.IsWinProject(ref project))
						{
							projList.Add(project.Object);
							DetermineRequiredFiles(ref project, false);
							solutionContainsWinProjects = true;
						}
						else if (Utils.IsWebProject(ref project))
						{
							projList.Add(project);
							DetermineRequiredFiles(ref project, true);
							solutionContainsWebProjects = true;
						}
					}
					else if (Utils.IsWebConfigUpgradable(ref project))
					{
						projList.Add(project);
						DetermineRequiredFiles(ref project, true);
						solutionContainsWebProjects = true;
					}
					else if (project.Object is VsWebSite.VSWebSite)
					{
						VsWebSite.VSWebSite vsWebSiteProj = project.Object as VsWebSite.VSWebSite;
						if (Utils.IsWebSiteUpgradable(ref vsWebSiteProj))
						{
							projList.Add(project);
							DetermineRequiredFiles(ref project, true);
							// Only the web-site path enables the web.config checkbox.
							showWebConfigCheckbox = true;
							solutionContainsWebProjects = true;
						}
					}
				}
				catch (Exception)
				{
					continue;
				}
			}
			return projList.Count == 0 ? null : projList;
		}

		/// <summary>
		/// Walks the item tree and records, with no duplicates, every licenses.licx file and, for
		/// web projects, each upgradable web.config and page file.
		/// </summary>
		private void ProcessProjectItem(EnvDTE.ProjectItem item, bool isWebProject, ref EnvDTE.Project containingProject)
		{
			string filePath = item.Properties.Item("FullPath").Value.ToString();

			if (System.IO.Directory.Exists(filePath))
			{
				foreach (EnvDTE.ProjectItem curItem in item.ProjectItems)
				{
					ProcessProjectItem(curItem, isWebProject, ref containingProject);
				}
			}
			else
			{
				if (item.Name.ToLower() == "licenses.licx")
				{
					if (!filesRequiringUpdate.Contains(filePath))
						filesRequiringUpdate.Add(filePath);
				}
				else
				{
					if (isWebProject)
					{
						if (item.Name.ToLower() == "web.config")
						{
							// This rereads the first web.config of the whole project, not
							// necessarily this item, so every item named web.config is judged by
							// that file.
							if (Utils.IsWebConfigUpgradable(ref containingProject))
							{
								if (!filesRequiringUpdate.Contains(filePath))
									filesRequiringUpdate.Add(filePath);
							}
						}
						else
						{
							if (UpgradeToolBase.Utility.IsFileUpgradable(filePath))
							{
								if (!filesRequiringUpdate.Contains(filePath))
									filesRequiringUpdate.Add(filePath);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The project file itself is added without a duplicate check, so a project processed twice
		/// would appear twice.
		/// </summary>
		private void DetermineRequiredFiles(ref EnvDTE.Project proj, bool isWebProject)
		{
			if (proj.Object is VSLangProj.VSProject)
			{
				string path = proj.Properties.Item("FullPath").Value.ToString();
				string name = proj.Properties.Item("FileName").Value.ToString();
				// Joined by plain concatenation, so this relies on FullPath ending with a
				// separator, e.g. "C:\\App\\" + "App.csproj".
				filesRequiringUpdate.Add(path + name);
			}

			foreach (EnvDTE.ProjectItem item in proj.ProjectItems)
			{
				ProcessProjectItem(item, isWebProject, ref proj);
			}
		}
	}
}
