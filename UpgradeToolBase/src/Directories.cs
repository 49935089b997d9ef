using System.Collections;

namespace UpgradeToolBase
{
	/// <summary>
	/// These classes are used to hold the exclusion list. Project upgrade will not occur
	/// to any paths that match the paths in the list.
	/// </summary>

	#region Directories Class

	public class Directories: CollectionBase
	{
		public Directories()
		{
		}
		// indexer
		public Directory this[int index]
		{
			get { return (Directory)List[index]; }
			set { List[index] = value; }
		}

		// Add
		public void Add(Directory directory)
		{
			List.Add(directory);
		}

		// AddRange
		public void AddRange(Directory[] directory)
		{
			foreach (Directory d in directory)
			{
				List.Add(d);
			}
		}

		// Remove
		public void Remove(Directory directory)
		{
			List.Remove(directory);
		}
	}

	#endregion Directories Class

	#region Directory Class

	/// <summary>
	/// An exclusion entry. A path ending in "*" is matched by prefix, any other path exactly.
	/// Include is not read by ExclusionList.
	/// </summary>
	public class Directory
	{
		// fields
		private string path;
		private string include;

		// properties
		public string Path { get { return path; } set { path = value; } }
		public string Include { get { return include; } set { include = value; } }
		
		// constructors
		public Directory()
		{
			this.path = "";
			this.include = "yes";
		}

		public Directory(string include, string path)
		{
			this.path = path;
			this.include = include;
		}
	}

	#endregion Directory Class
}
