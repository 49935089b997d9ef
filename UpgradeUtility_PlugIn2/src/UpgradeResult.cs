namespace UpgradeUtility_PlugIn2
{
	/// <summary>How the upgrade dialog ended; NotSet until it decides.</summary>
	public enum UpgradeResult
	{
		NotSet,
		Success,
		Failure,
		Cancel
	}
}
