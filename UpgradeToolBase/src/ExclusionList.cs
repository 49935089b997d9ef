using System;

namespace UpgradeToolBase
{
	/// <summary>
	/// Handles the exclusion of specific directories or files from 
	/// project upgrade.
	/// </summary>

	public class ExclusionList
	{
        /// <summary>
        /// Static, so all callers in the process share one list.
        /// </summary>
        private static Directories directories = new Directories();

		public ExclusionList()
		{
		}

		/// <summary>
		/// Gets the list of excluded directories.
		/// </summary>
		public static Directories Directories
		{
			get { return directories; }
		}

		public static void Add(Directory directory)
		{
			directories.Add(directory);
		}

		/// <summary>
		/// Returns true if directory is under the list of excluded directories.
		/// </summary>
		/// <param name="directory"></param>
		public static bool isInList(string directory)
		{
			foreach (Directory dir in directories)
			{
				if (dir.Path.EndsWith("*"))
				{
					string _dir = dir.Path.Substring(0, dir.Path.Length-2);
					if (directory.StartsWith(_dir))
					{
						return true;
					}
				}
				else
				{
					if (dir.Path == directory)
					{
						return true;
					}
				}
			}
			return false;
		}
	}
}
