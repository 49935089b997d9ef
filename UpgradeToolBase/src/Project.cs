/*
 * Pairs a project name with its own Files collection, which either constructor creates empty and
 * which has no setter.
 */
namespace UpgradeToolBase
{
	public class Project
	{
		private string name;
		private Files files;
		public Project()
		{
			files = new Files();
			name = "";
		}

		public Project(string name)
		{
			files = new Files();
			this.name = name;
		}
		public Files Files
		{
			get
			{
				return files;
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}
	}
}
