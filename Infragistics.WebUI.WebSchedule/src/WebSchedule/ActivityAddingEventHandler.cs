using System;

namespace Infragistics.WebUI.WebSchedule
{
	/// <summary>
	/// Delegate ActivityAddingEventHandler
	/// </summary>
	public delegate void ActivityAddingEventHandler(object sender, CancelableActivityEventArgs e);
}
