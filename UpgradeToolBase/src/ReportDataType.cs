/*
 * Categories passed with each report entry: Project, Assembly or Aspx.
 */
namespace UpgradeToolBase
{
    public enum ReportDataType
    {
        Project,
        Assembly,
        Aspx
    }
}
