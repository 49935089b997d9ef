/*
 * Carries the error code and URL of a failed navigation to event handlers; both are set once at
 * construction and are read-only afterwards.
 */
using System;

namespace Infragistics.WebUI.Design
{
	internal class NavigateErrorEventArgs:EventArgs
	{
		private string url = string.Empty;
		private int errorcode = -1;
		internal NavigateErrorEventArgs( int errorCode,string url )
		{
			this.url = url ;
			this.errorcode = errorCode;
		}
		public int ErrorCode
		{
			get
			{
				return errorcode;
			}
		}
		public string URL
		{
			get
			{
				return url;
			}
		}
	}
}
