using System;

namespace Infragistics.WebUI.WebSchedule
{
	/// <summary>
	/// Delegate ActivityAddedEventHandler
	/// </summary>
	public delegate void ActivityAddedEventHandler(object sender, ActivityEventArgs e);
}
