/*
 * Report output formats: XML, CommDelimitedText and TabDelimitedText.
 */
namespace UpgradeToolBase
{
	public enum ReportType
	{
		XML,
		CommDelimitedText,
		TabDelimitedText
	}
}
