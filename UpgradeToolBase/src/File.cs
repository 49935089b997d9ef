namespace UpgradeToolBase
{
	/// <summary>
	/// Summary description for File.
	/// </summary>
	public class File
	{
		public string Name
		{
			get {return name;}
			set {name=value;}
		}
		
		private string name;

		public File()
		{
			Name = "";
		}

		public File(string name)
		{
			this.name = name;
		}

	}
}
