/*
 * Enumerates the overwrite choice for read-only files: NotSet, YesToAll, NoToAll.
 */
namespace UpgradeToolBase
{
	public enum OverwriteReadOnly
	{
		NotSet  ,
		YesToAll,
		NoToAll	
	}
}
