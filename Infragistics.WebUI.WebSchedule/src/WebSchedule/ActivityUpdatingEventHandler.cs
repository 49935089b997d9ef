using System;

namespace Infragistics.WebUI.WebSchedule
{
	/// <summary>
	/// Delegate ActivityUpdatingEventHandler.
	/// </summary>
	public delegate void ActivityUpdatingEventHandler(object sender, CancelableActivityEventArgs e);
}
