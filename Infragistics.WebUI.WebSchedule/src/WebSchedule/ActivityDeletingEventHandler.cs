using System;

namespace Infragistics.WebUI.WebSchedule
{
	/// <summary>
	/// Delegate ActivityDeletingEventHandler
	/// </summary>
	public delegate void ActivityDeletingEventHandler(object sender, CancelableActivityEventArgs e);
}
