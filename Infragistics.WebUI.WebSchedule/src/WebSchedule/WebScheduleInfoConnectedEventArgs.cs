/*
 * Event data for a change of the connected WebScheduleInfo, holding the previous and the new
 * instance exactly as passed to the constructor. Neither is checked, so either may be null.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.WebSchedule
{
	internal class WebScheduleInfoConnectedEventArgs : EventArgs
	{
		private WebScheduleInfo oldScheduleInfo;
		private WebScheduleInfo newScheduleInfo;

		public WebScheduleInfoConnectedEventArgs( WebScheduleInfo oldScheduleInfo, WebScheduleInfo newScheduleInfo )
		{
			this.oldScheduleInfo = oldScheduleInfo;
			this.newScheduleInfo = newScheduleInfo;
		}

		internal WebScheduleInfo OldScheduleInfo
		{
			get { return this.oldScheduleInfo; }
		}

		internal WebScheduleInfo NewScheduleInfo
		{
			get { return this.newScheduleInfo; }
		}
	}
}
