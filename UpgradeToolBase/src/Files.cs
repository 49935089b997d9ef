/*
 * Typed list of File objects built on CollectionBase, whose indexer casts stored items back to
 * File; a wrong type surfaces at the cast.
 */
using System.Collections;

namespace UpgradeToolBase
{
	public class Files: CollectionBase
	{
		public Files()
		{
		}

		// indexer
		public File this[int index]
		{
			get { return (File)List[index]; }
			set { List[index] = value; }
		}

		// Add
		public void Add(File file)
		{
			List.Add(file);
		}

		// AddRange
		public void AddRange(File[] file)
		{
			foreach (File f in file)
			{
				List.Add(f);
			}
		}

		// Remove
		public void Remove(File file)
		{
			List.Remove(file);
		}
	}
}
