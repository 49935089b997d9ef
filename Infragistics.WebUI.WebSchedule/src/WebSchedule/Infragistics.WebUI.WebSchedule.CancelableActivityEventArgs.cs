namespace Infragistics.WebUI.WebSchedule
{
	/// <summary>
	/// Event argument object passed to a cancelable event handler for an activity.
	/// </summary>
	public class CancelableActivityEventArgs : CancelableEventArgs
	{
		private Activity activity;
		/// <summary>
		/// This holds the source of the appointment, as given by the caller.
		/// </summary>
		private string source;

		/// <summary>
		/// Creates an instance of the CancelableActivityEventArgs class.
		/// </summary>
		/// <param name="activity">The activity to be passed to the event handler.</param>
		/// <param name="source">Indicates the source of the appointment.</param>
		public CancelableActivityEventArgs(Activity activity, string source)
		{
			this.activity = activity;
			this.source = source;
		}

		/// <summary>
		/// Gets a reference to the associated Activity.
		/// </summary>
		public Activity Activity
		{
			get { return this.activity; }
		}

		/// <summary>
		/// This returns the source string exactly as it was passed to the constructor.
		/// </summary>
		public string Source
		{
			get { return this.source;}
		}
	}
}
