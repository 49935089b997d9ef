using System;
using System.Windows.Forms;

namespace Infragistics.WebUI.Design
{
	internal delegate void NavigateErrorEventHandler( object sender, NavigateErrorEventArgs e );

	/// <summary>
	/// The browser the preview panes show HTML in: wraps the browser control and hands out its
	/// document, raising DocumentCompleteEvent when a page is loaded and NavigateErrorEvent when it
	/// cannot be.
	/// </summary>
	internal class IGWebBrowser : UserControl
	{
		private mshtml.WebBrowserControl browser = new mshtml.WebBrowserControl();

		public event DocumentCompleteEventHandler DocumentCompleteEvent;

		public event NavigateErrorEventHandler NavigateErrorEvent;

		public IGWebBrowser()
		{
			browser.Dock = DockStyle.Fill;
			this.Controls.Add( browser );
			browser.DocumentComplete += ( s, e ) => { if ( DocumentCompleteEvent != null ) DocumentCompleteEvent( this, EventArgs.Empty ); };
			// 404: the page was not found.
			browser.NavigateError += ( s, url ) => { if ( NavigateErrorEvent != null ) NavigateErrorEvent( this, new NavigateErrorEventArgs( 404, url ) ); };
		}

		/// <summary>The form or user control the browser sits in.</summary>
		public Control ContainingControl { get; set; }

		public void Navigate( string url )
		{
			browser.Navigate( url );
		}

		/// <summary>The document of the page last loaded.</summary>
		public object GetDocument()
		{
			return browser.Document;
		}
	}
}
