using System;
using System.Text;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Design;
using System.Reflection;
using System.Collections.Generic;

namespace Infragistics.WebUI.Design
{
	internal delegate void DocumentCompleteEventHandler( object sender, EventArgs e );

	/// <summary>
	/// Summary description for WebControlPreviewPane.
	/// </summary>
	public class WebControlPreviewPane : System.Windows.Forms.UserControl
	{
		

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Variables

		private IGWebBrowser browser;

		private WebControl control;
		private bool isBrowserInitialized;
		private PresetsManager presetsManager;
		/// <summary>
		/// This is set only when this pane copied the blank page itself. Dispose deletes the file
		/// at this path.
		/// </summary>
		private string _igBlank = string.Empty;
		string relativePath = string.Empty;
		
		#endregion // Variables
		
		#region Constructor

		public WebControlPreviewPane() : this( null )
		{
		}
		/// <summary>
		/// The control may be null, as with the parameterless constructor. In that case
		/// RefreshPreview() returns without rendering anything.
		/// </summary>
		public WebControlPreviewPane( WebControl control )
		{
			InitializeComponent();

			this.control = control;

			browser = new IGWebBrowser();
			this.Controls.Add( browser );
			browser.Dock = DockStyle.Fill;
			// The browser is docked to fill the pane and brought in front of any designer-added
			// children.
			browser.BringToFront();
			browser.Enabled = true;
			browser.ContainingControl = this;
		}

		#endregion // Constructor
		
		#region Properties

		#region Public

		public WebControl ControlToPreview
		{
			get
			{
				return this.control;
			}
			set
			{
				// Clearing the flag makes the next refresh navigate again, using the new control's
				// site.
				this.isBrowserInitialized = false;
				this.control = value;
			}
		}

		#endregion // Public

		#region Private

		private PresetsManager PresetsManager
		{
			get
			{
				if ( null == presetsManager )
					presetsManager = new PresetsManager();

				return presetsManager;
			}
		}
		/// <summary>
		/// The first non-empty result is cached in relativePath. Later calls return it without
		/// asking the document service again.
		/// </summary>
		private string RelativePath
		{
			get
			{
				// Set from RefreshPreview if there is an active project
				if ( null != relativePath && relativePath.Length > 0 )
					return relativePath;
				
				if ( null == this.control || null == this.control.Site )
					return string.Empty;
				
				// to get here, must be from a non-project scenario (ex: control built .cc)
				string documentFolder = DesignerHelper.GetActiveDocumentPath( this.control.Site );

				// The blank page is copied only when the document folder exists and lacks one, and
				// the presets folder has one. With overwrite false, an existing file is never
				// replaced.
				if ( null != documentFolder && documentFolder.Length > 0 && false == System.IO.File.Exists( documentFolder + "igblank.htm" ) 
					&& System.IO.Directory.Exists( documentFolder )
					&& System.IO.File.Exists( this.PresetsManager.WebPresetsFolder.FullName + "\\igblank.htm" ) )
				{
					_igBlank = documentFolder + "igblank.htm";
					System.IO.File.Copy( this.PresetsManager.WebPresetsFolder.FullName + "\\igblank.htm", this._igBlank, false );
				}
				
				// Use the document service when there is no project info
				string documentUrl = string.Empty;
				IWebFormsDocumentService service = control.Site.GetService( typeof(IWebFormsDocumentService) ) as IWebFormsDocumentService;

				// Grab the URL, not the text content, and get the path from it.
				// The URL has the full page uri.
				if (service != null)
					documentUrl = service.DocumentUrl;

				// An empty URL returns without caching, so the next call tries again.
				if ( documentUrl.Length > 0 )
				{
					// Start using the URL path
					// It should be in the format http://server/path/Default.aspx
					int ndx = documentUrl.LastIndexOf( "/" );
					if ( ndx >= 0 )
					{
						relativePath = documentUrl.Substring( 0,  ndx );	
					}
				}
				else
				{
					return string.Empty;
				}

				return relativePath;
			}
		}
		#endregion Private

		#endregion // Properties

		#region Methods

		#region Public

		public void RefreshPreview( string designTimeHtml )
		{
			// Navigation happens only on the first call after a reset. The document read next
			// belongs to that page.
			this.InitializeBrowser();
			
			// convert the browser.Document as mshtml.IHTMLDocument2 object
			object mshtmlDocument = browser.GetDocument();
			
			// load the mshtml component dynamically to avoid runtime dependencies on the component
			Assembly mshtml = Assembly.LoadWithPartialName( "Microsoft.mshtml" );
			
			// If the interop assembly cannot be loaded, the previous preview stays as it is.
			if ( null == mshtml )
				return;
			
			// convert the document to a IHTMLDocument2
			Type type = mshtml.GetType( "mshtml.IHTMLDocument2", false );

			if ( null != type && mshtmlDocument != null )
			{
				BindingFlags bindFlags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod;
				string script = string.Empty;
				// Returning true from window.onerror suppresses script error dialogs in the
				// embedded browser.
				script = "function ignoreErrors(){return true;}window.onerror=ignoreErrors;";

				// create the script element
				Type scriptElementType = mshtml.GetType( "mshtml.DispHTMLScriptElement" );
				Type headElementType = mshtml.GetType( "mshtml.DispHTMLHeadElement" );
				Type elementCollectionType = mshtml.GetType( "mshtml.IHTMLElementCollection" );
				object scriptTag = type.InvokeMember("createElement", bindFlags, null, mshtmlDocument, new object[]{ "SCRIPT" });
				scriptElementType.GetProperty( "type" ).SetValue( scriptTag, "text/javascript", BindingFlags.SetProperty, null, new object[] { }, System.Globalization.CultureInfo.InvariantCulture );
				scriptElementType.GetProperty( "text" ).SetValue( scriptTag, script, BindingFlags.SetProperty, null, new object[] { }, System.Globalization.CultureInfo.InvariantCulture );

				// get the head element
				object heads = type.InvokeMember( "getElementsByTagName", bindFlags, null, mshtmlDocument, new object[]{ "HEAD" } );
				if ( null == heads )
					return;

				// Passing item(0, 0) selects the first HEAD element.
				object head = elementCollectionType.InvokeMember( "item", bindFlags, null, heads, new object[] { 0,0 } );

				//add the script element to the head element
				headElementType.InvokeMember( "appendChild", bindFlags, null, head, new object[] { scriptTag } );

				//find the body element and set the inner html property to the design time html.
				PropertyInfo body = type.GetProperty("body");
				if ( null != body )
				{
					object bodyValue = body.GetValue( mshtmlDocument, new object[0] );
					if ( bodyValue != null )
					{
						// remove the border attribute (used for debugging) which will be applied to the browser if the property exists
						Type htmlStyle = mshtml.GetType( "mshtml.IHTMLStyle" ); 
						Type htmlElement = mshtml.GetType( "mshtml.IHTMLElement" ); 
						
						// The body variable is reused for each PropertyInfo lookup, not only for
						// the body property.
						body = htmlElement.GetProperty("style");
						if ( body != null )
						{
							object styleValue = body.GetValue(bodyValue, BindingFlags.GetProperty, null, new object[0], System.Globalization.CultureInfo.InvariantCulture );
							if ( styleValue != null )
							{
								body = htmlStyle.GetProperty("border");

								if (  null != body && null != body  )
									body.SetValue( styleValue, "none", BindingFlags.SetProperty, null, new object[0], System.Globalization.CultureInfo.InvariantCulture );
							}
						}

						body = htmlElement.GetProperty("innerHTML");
						if ( null != body )
						{
							// For example, "<span>x</span>" becomes "<div
							// align="center"><span>x</span></div>".
							string html = string.Format ("<div align=\"center\">{0}</div>", designTimeHtml);
							body.SetValue(bodyValue, html, BindingFlags.SetProperty, null, new object[0], System.Globalization.CultureInfo.InvariantCulture );
						}
					}
				}
			}
		}

		public void RefreshPreview()
		{
			// Without a control the current preview is left unchanged, not cleared.
			if ( null == this.control )
				return;
			
			string designTimeHtml = string.Empty;

			// Get the design time html
			#region Get Design Time Html
			if (this.control is IProvideDesignTimeHtml)
			{
				// if the control implements the IProvideDesignTimeHtml interface, simply use it to get optimized design time Html
				designTimeHtml = ((IProvideDesignTimeHtml)this.control).GetDesignTimeHtml();
			}
			else
			{
				// otherwise, create a designer and ask for the Html
				ControlDesigner designer = System.ComponentModel.TypeDescriptor.CreateDesigner( this.control, typeof(System.ComponentModel.Design.IDesigner) ) as ControlDesigner;
				if (null != designer)
				{
					// The designer lives only long enough to produce the HTML. It is disposed at
					// once.
					designer.Initialize(control);
					designTimeHtml = designer.GetDesignTimeHtml();
					designer.Dispose();
					designer = null;
				}
				else
				{
					// if all other approaches failed, render the control into a Page context and grab the output from that
					Page page = new Page();
					
					try 
					{
						StringBuilder sb = new StringBuilder();
						HtmlTextWriter tw = new HtmlTextWriter(new StringWriter(sb));
						// This needs a non-null site. The page joins the site's container for the
						// render, and the finally removes it even when rendering throws.
						this.control.Site.Container.Add(page);
						page.Controls.Add(new System.Web.UI.HtmlControls.HtmlForm());
						page.Controls[0].Controls.Add(this.control);
						this.control.RenderControl(tw);
						designTimeHtml = sb.ToString(); 
					}
					catch (System.Web.HttpException)
					{
						// we may end up here if there are internal references in the control / user code that make it not render properly at design time in which case it does not
						// break things, we just simply won't preview the control
					}
					finally
					{
						// Only HttpException is caught above. Other exceptions propagate after
						// this removal.
						this.control.Site.Container.Remove(page);
					}
				}
			}
			#endregion // Get Design Time Html

			// Update preview
			this.RefreshPreview( designTimeHtml );
		}

		#endregion // Public

		#region Protected
		
		/// <summary>
		/// Cleans up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( null != this.browser )
					this.browser.Dispose();

				this.browser = null;
				
				if ( null != this.components )
					this.components.Dispose();

				// Cleanup igblank.htm
				if ( this._igBlank != null && this._igBlank.Length > 0 && System.IO.File.Exists( this._igBlank ) )
				{
					// A failed delete is ignored, which leaves the file and the path in place.
					try
					{
						System.IO.File.Delete( this._igBlank );
						this._igBlank = string.Empty;
					}
					catch ( Exception )
					{
					}
				}
			}
			base.Dispose( disposing );
		}

		#endregion // Protected

		#region Private
		void InitializeBrowser()
		{
			if( true == this.isBrowserInitialized )
				return;
				
			// RelativePath fails ( not a valid web resource) in a non-project scenario of the .cc or .ocx
			string currentPath = this.RelativePath;
			// Only a non-file URL is navigated. File paths and an empty path show about:blank.
			if ( currentPath != null && currentPath.Length > 0 && !currentPath.StartsWith("file:") )
				this.browser.Navigate( relativePath + "\\igblank.htm" );
			else
			{
				this.browser.Navigate("about:blank");
			}
			// This pumps messages so the navigation can advance before callers read the document.
			Application.DoEvents();
		
			this.isBrowserInitialized = true;
		}
		#endregion

		#endregion // Methods

		#region Component Designer Generated Code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Name = "WebControlPreviewPane";
			this.Load += new System.EventHandler(this.WebControlPreviewPane_Load);
		}
		#endregion

		#region Events

		#region Handlers
		private void WebControlPreviewPane_Load( object sender, System.EventArgs e )
		{
			// Every Load resets the flag, so the browser navigates again even if a refresh already
			// ran.
			this.isBrowserInitialized = false;
			this.InitializeBrowser();
		}
		#endregion // Handlers

		#endregion // Events
	}
}
