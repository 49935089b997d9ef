using System;

namespace Infragistics.WebUI.WebSchedule
{
	/// <summary>
	/// Delegate ActivityUpdatedEventHandler
	/// </summary>
	public delegate void ActivityUpdatedEventHandler(object sender, ActivityEventArgs e);
}
