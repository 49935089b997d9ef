namespace UpgradeToolBase
{
	/// <summary>
	/// Define the types of directories that the upgrade tool manages
	/// </summary>
	public enum NADirectoryType
	{
		/// <summary>
		/// Windows based directory
		/// </summary>
		Win,
		/// <summary>
		/// Web based directory
		/// </summary>
		Web
	}
}
