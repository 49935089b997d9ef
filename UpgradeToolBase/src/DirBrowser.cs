/*
 * Collects .csproj and .vbproj paths into ProjFiles by walking a directory tree recursively. A
 * directory named "backup" that holds project files asks the user whether to include them, unless
 * SupressDialog is set. The constructor creates ProjFileList with its columns, but nothing here
 * adds rows to it.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Collections;

namespace UpgradeToolBase
{
	/// <summary>
	/// Summary description for DirBrowser.
	/// </summary>
	public class DirBrowser
	{
		/// <summary>
		/// A table with five columns (ID, FileName, DisplayName, FilePath, Upgraded), built empty
		/// by CreateSource.
		/// </summary>
		private DataTable _ProjFileList;
		
		public bool SupressDialog
		{
			set { _SupressDialog = value; }
			get { return _SupressDialog; }
		}
		private bool _SupressDialog = false;
	
		private ArrayList _ProjFiles = new ArrayList();
		public ArrayList ProjFiles
		{
			set { _ProjFiles = value; }
			get { return _ProjFiles; }
		}

		public DataTable ProjFileList
		{
			set { _ProjFileList = value; }
			get { return _ProjFileList; }
		}

		private int _FileCount = 0;
		public int FileCount
		{
			set { _FileCount = value; }
			get { return _FileCount; }
		}

		private string _Framework;
		public string FrameWork
		{
			set { _Framework = value; }
			get { return _Framework; }
		}
	
		public DirBrowser()
		{
			CreateSource();
		}

		private void CreateSource()
		{
			ProjFileList = new DataTable();

			ProjFileList.Columns.Add( "ID" , typeof(System.Int32) );
			ProjFileList.Columns.Add( "FileName" );
			ProjFileList.Columns.Add( "DisplayName" );
			ProjFileList.Columns.Add( "FilePath" );
			ProjFileList.Columns.Add( "Upgraded" , typeof(System.Boolean));
		}

		public void ShowDialog(FileInfo[] df)
		{
			// Only Yes adds the backup folder's projects; No, Cancel or closing the box skips
			// them, and TraverseDirectory still visits its subdirectories.
			DialogResult dres = MessageBox.Show("Upgrade Utility has detected a backup folder that contains a project file. \n Would you like to add this to the list of projects to upgrade?", "Error", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Information);
			switch (dres)
			{
				case DialogResult.Yes:
					foreach (FileInfo f in df)
					{
						if (f.Extension.ToLower() == ".csproj" ||
							f.Extension.ToLower() == ".vbproj")
						{
							AddProject(f.FullName);
						}
					}
					break;
				default:
					break;
			}


		}

		/// <summary>
		/// Appends without checking for duplicates, so a project given with -p and also found by
		/// the scan is listed twice.
		/// </summary>
		public void AddProject(string filename)
		{
			_ProjFiles.Add(filename);
		}
		public void TraverseDirectory(string path)
		{
			DirectoryInfo di = new DirectoryInfo(path);
			FileInfo[] fis = di.GetFiles();
			// A "backup" directory that holds a project file is only handled by the dialog when
			// SupressDialog is false; otherwise its projects are added like any others. Its
			// subdirectories are always visited.
			if ( (di.Name.ToLower() == "backup") && SupressDialog == false &&
				Array.Exists(fis, f => f.Extension.ToLower() == ".csproj" || f.Extension.ToLower() == ".vbproj"))
			{
				ShowDialog(fis);
			}
			else
			{
				foreach(FileInfo f in fis)
				{
					// The comparison ignores case, so "App.CSPROJ" is added too.
					if (f.Extension.ToLower() == ".csproj" ||
						f.Extension.ToLower() == ".vbproj")
					{
						AddProject(f.FullName);
					}
				}
			}
			string[] dirs;
			dirs = System.IO.Directory.GetDirectories(path);
			foreach (string dir in dirs)
			{
				TraverseDirectory(dir);
			}
		}
	}
}
