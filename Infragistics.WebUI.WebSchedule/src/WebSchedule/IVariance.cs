/*
 * Declares a settable original start, as a UTC and a non-UTC SmartDate, plus a removal flag.
 */
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.WebSchedule
{
	internal interface IVariance
	{
		SmartDate OriginalStartDateTimeUtc { get; set; }
		SmartDate OriginalStartDateTime { get; set; }
		bool IsRemoved { get; set; }

	}
}
