using System;

namespace Infragistics.WebUI.WebSchedule
{
	/// <summary>
	/// Delegate ActiveDayChangingEventHandler.
	/// </summary>
	public delegate void ActiveDayChangingEventHandler(object sender, ActiveDayChangingEventArgs e);
}
