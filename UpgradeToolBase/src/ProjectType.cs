namespace UpgradeToolBase
{
	/// <summary>
	/// Visual Studio release format of a project file.
	/// </summary>
	public enum ProjectType
	{
		/// <summary>
		/// Visual Basic .NET C# Project
		/// </summary>		
		VS2002,
		/// <summary>
		/// Visual Basic .NET 2003 Project
		/// </summary>
		VS2003,
		/// <summary>
		/// Visual Basic .NET 2005 Project
		/// </summary>
		VS2005
	}
}
