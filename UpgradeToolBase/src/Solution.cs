/*
 * Solution pairs a name with Projects and Directories collections. Each constructor creates them
 * and they have getters only, so callers fill them rather than replace them; the default name is
 * an empty string. Solutions is a typed CollectionBase list whose indexer casts stored items back
 * to Solution.
 */
namespace UpgradeToolBase
{
	/// <summary>
	/// Summary description for Solution.
	/// </summary>
	public class Solution
	{
		public Solution()
		{
			projects = new Projects();
			directories = new Directories();
			name = "";
		}
		public Solution(string name)
		{
			projects = new Projects();
			directories = new Directories();
			this.name = name;
		}

		public Projects Projects
		{
			get{return projects;}
		}
		public Directories Directories
		{
			get{return directories;}
		}
		public string Name
		{
			get{return name;}
			set{name = value;}
		}

		private string name;
		private Projects projects;
		private Directories directories ;
	}

	/// <summary>
	/// Summary description for Solutions.
	/// </summary>
	public class Solutions : System.Collections.CollectionBase
	{
		public Solutions()
		{
		}
		public Solution this[int index] 
		{
			get    
			{
				return (Solution)(List[index]);
			}
			set    
			{
				List[index] = value;
			}    
		} 

		public void Add(Solution solution)
		{
			this.List.Add(solution);
		}

		public void AddRange(Solution[] solution)
		{
			foreach(Solution s in solution)
				this.List.Add(s);
		}

		public void Remove(Solution solution)
		{
			this.List.Remove(solution);
		}
	}
}
