/*
 * Decides whether a project or web site refers to a given family of assemblies and so can be
 * offered for upgrade. The project checks walk a VSLangProj project's references: each name is
 * lowercased and split on dots, and the first and second parts are matched. A reference also needs
 * the fixed strong-name token or version 0.0.0.0. The web site check tries references first, then
 * walks project items recursively, asking UpgradeToolBase.Utility.IsFileUpgradable about each
 * file. The web.config check reads the assembly entries of the first web.config found.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using VSLangProj;



namespace UpgradeUtility_PlugIn2
{
	internal class Utils
	{

		internal static bool IsWinProject(ref EnvDTE.Project project)
		{
			if ((project != null) && project.Object is VSLangProj.VSProject)
			{
				VSLangProj.References references = ((VSLangProj.VSProject)project.Object).References;
				foreach (VSLangProj.Reference curRef in references)
				{
					try
					{
						string[] nameParts;

						// A name with no dot yields one part, so nameParts[1] throws; the empty
						// catch swallows that or any other failure and moves on to the next
						// reference.
						nameParts = curRef.Name.ToLower().Split('.');
						if (nameParts[0].StartsWith("infragistics"))
						{
							if (nameParts[1] == "win" || nameParts[1] == "shared")
							{
								// For example "Infragistics.Win.Misc" splits into infragistics,
								// win and misc, which passes the name tests above.
								if ((curRef.StrongName && curRef.PublicKeyToken == "7DD5C3163F2CD0CB") || curRef.Version.ToString() == "0.0.0.0")
								{
									return true;
								}
							}
						}
					}
					catch
					{
					}
				}
			}
			return false;
		}

		internal static bool IsWebProject(ref EnvDTE.Project project)
		{
			if ((project != null) && project.Object is VSLangProj.VSProject)
			{
				VSLangProj.References references = ((VSLangProj.VSProject)project.Object).References;
				foreach (VSLangProj.Reference curRef in references)
				{
					try
					{
						string[] nameParts;

						nameParts = curRef.Name.ToLower().Split('.');
						if (nameParts[0].StartsWith("infragistics"))
						{
							if (nameParts[1] == "webui")
							{
								if ((curRef.StrongName && curRef.PublicKeyToken == "7DD5C3163F2CD0CB") || curRef.Version.ToString() == "0.0.0.0")
								{
									return true;
								}
							}
						}
					}
					catch
					{
					}
				}
			}
			return false;
		}

		internal static bool IsWebSiteUpgradable(ref VsWebSite.VSWebSite website)
		{
			if (website == null)
				return false;

			foreach (VsWebSite.AssemblyReference curRef in website.References)
			{
				try
				{
					string[] nameParts;

					// Unlike the project checks, any matching web site reference counts, with no
					// token or version test.
					nameParts = curRef.Name.ToLower().Split('.');
					if (nameParts[0].StartsWith("infragistics"))
					{
						if (nameParts[1] == "webui")
						{
							return true;
						}
					}
				}
				catch
				{
				}
			}

			// DTE collections are 1-based, so the loop runs from 1 up to and including Count.
			for (int fileCount = 1; fileCount <= website.Project.ProjectItems.Count; fileCount++)
			{
				EnvDTE.ProjectItem pItem = website.Project.ProjectItems.Item(fileCount);
				if (IsWebSiteUpgradableHelper(ref pItem))
					return true;
			}
			return false;
		}

		private static bool IsWebSiteUpgradableHelper(ref EnvDTE.ProjectItem pItem)
		{
			string[] nameParts = pItem.Name.Split('.');
			string extension = nameParts[(nameParts.Length - 1)].ToLower();
			string filePath = pItem.Properties.Item("FullPath").Value.ToString();
			DirectoryInfo di = new DirectoryInfo(filePath);
			// A folder fails the file test here, but its children are still visited below.
			if (!di.Exists && UpgradeToolBase.Utility.IsFileUpgradable(filePath))
			{
				return true;
			}

			if (pItem.ProjectItems != null)
			{
				for (int innerCount = 1; innerCount <= pItem.ProjectItems.Count; innerCount++)
				{
					EnvDTE.ProjectItem innerItem = pItem.ProjectItems.Item(innerCount);
					if (IsWebSiteUpgradableHelper(ref innerItem))
						return true;
				}
			}

			return false;
		}

		internal static bool IsWebConfigUpgradable(ref EnvDTE.Project project)
		{
			foreach (EnvDTE.ProjectItem pItem in project.ProjectItems)
			{
				if (pItem.Name.ToLower() == "web.config")
				{
					XmlTextReader reader = null;
					try
					{
						string filePath = pItem.Properties.Item("FullPath").Value.ToString();
						reader = new XmlTextReader(filePath);
						reader.XmlResolver = null;
						XmlDocument doc = new XmlDocument();
						doc.XmlResolver = null;
						doc.Load(reader);
						// Selects every child element of any assemblies element, at any depth in
						// the file.
						XmlNodeList nodeList = doc.SelectNodes("//assemblies/*");
						foreach (XmlNode node in nodeList)
						{
							// An entry under assemblies without an "assembly" attribute, such as
							// clear, is skipped.
							XmlAttribute assemblyAttr = node.Attributes["assembly"];
							if (assemblyAttr == null)
								continue;
							string assemblyNameAttr = assemblyAttr.Value.ToLower();
							if (assemblyNameAttr.StartsWith("infragistics"))
							{
								// For example "infragistics.webui.grid, version=..." contains
								// ".webui." and matches.
								int indexOfWebUI = assemblyNameAttr.IndexOf(".webui.");
								if (indexOfWebUI >= 0)
								{
									return true;
								}
							}
						}
						// Stops after the first web.config even when nothing matched, so false is
						// returned.
						break;
					}
					catch (Exception)
					{
						// A load or parse failure counts as not upgradable; the finally block
						// closes the reader either way.
						return false;
					}
					finally
					{
						if (reader != null)
							reader.Close();
					}
				}
			}
			return false;
		}
	}
}
