namespace Infragistics.WebUI.WebSchedule
{
	/// <summary>
	/// Represents the method that will handle the FrameIntervalChanging event of a Calendar.
	/// </summary>
	public delegate void FrameIntervalChangingEventHandler(object sender, FrameIntervalChangingEventArgs e);
}
