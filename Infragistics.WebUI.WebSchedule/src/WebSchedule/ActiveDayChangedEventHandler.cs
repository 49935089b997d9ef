using System;

namespace Infragistics.WebUI.WebSchedule
{
	/// <summary>
	/// Delegate ActiveDayChangedEventHandler.
	/// </summary>
	public delegate void ActiveDayChangedEventHandler(object sender, ActiveDayChangedEventArgs e);
}
