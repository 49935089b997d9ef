/*
 * Typed list of Project objects built on CollectionBase; the indexer casts stored items back to
 * Project, and AddRange appends each array element in order.
 */
using System.Xml.XPath;
using System.Collections;

namespace UpgradeToolBase
{
	/// <summary>
	/// Summary description for Project.
	/// </summary>
	public class Projects : System.Collections.CollectionBase
	{
		public Projects()
		{
		}
		public Project this[int index] 
		{
			get    
			{
				return (Project)(List[index]);
			}
			set    
			{
				List[index] = value;
			}    
		} 

		public void Add(Project project)
		{
			this.List.Add(project);
		}

		public void AddRange(Project[] project)
		{
			foreach(Project p in project)
				this.List.Add(p);
		}

		public void Remove(Project project)
		{
			this.List.Remove(project);
		}
	}
}
