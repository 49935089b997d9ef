using System;

namespace Infragistics.WebUI.WebSchedule
{
	/// <summary>
	/// Delegate ActivityDeletedEventHandler
	/// </summary>
	public delegate void ActivityDeletedEventHandler(object sender, ActivityEventArgs e);
}
