/*
 * Delegate signature for progress notifications carrying a ShowProgressArgs payload.
 */
namespace UpgradeToolBase
{
    public delegate void ShowProgressHandler(object sender, ShowProgressArgs e);
}
