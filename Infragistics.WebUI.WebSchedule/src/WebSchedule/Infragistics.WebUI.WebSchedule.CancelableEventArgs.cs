namespace Infragistics.WebUI.WebSchedule
{
	using System;

	/// <summary>
	/// A EventArgs descendant that has a Cancel property.
	/// </summary>
	public class CancelableEventArgs : System.EventArgs
	{
		/// <summary>
		/// By default the action goes ahead unless a handler sets Cancel to true.
		/// </summary>
		private bool cancel = false;

		/// <summary>
		/// Gets or sets the <i>Cancel</i> property.
		/// </summary>
        public bool Cancel
		{
            get { return this.cancel; }
			set	{ this.cancel = value; }
        }

    }
}
