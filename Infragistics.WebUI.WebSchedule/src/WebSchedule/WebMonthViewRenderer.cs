using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Text;
using Infragistics.Shared;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.WebSchedule;
using Infragistics.WebUI.Shared.Render;

namespace Infragistics.WebUI.WebSchedule
{
	/// <summary>
	///  A WebMonthView specific class used by WebMonthView to render itself.
	/// </summary>
	internal class WebMonthViewRenderer : DayOrientedScheduleViewRenderer
	{
		/// <summary>
		/// The default height of the WebMonthView in pixels.
		/// </summary>
		private const int DefaultHeight = 500;

		/// <summary>
		/// The default width of the WebMonthView in pixels.
		/// </summary>
		private const int DefaultWidth = 500;

		/// <summary>
		/// Gets the WebMonthView this renderer renders.
		/// </summary>
		private WebMonthView View
		{
			get
			{
				// Returns null if the base view is not a WebMonthView.
				return view as WebMonthView;
			}
		}

		/// <summary>
		/// Initializes a new instance of the WebMonthViewRenderer class.
		/// </summary>
		/// <param name="view">The WebMonthView the current instance of this renderer renders.</param>
		public WebMonthViewRenderer( WebMonthView view ): base( view )
		{
			// The base constructor may already have set view; it is assigned here only when it did
			// not.
			if ( this.view == null )
				this.view = view;
		}
		/// <summary>
		/// Registers the styles of the rendering elements with the passed in style repository.
		/// </summary>
		/// <param name="styles">The Style Repository for the current renderer.</param>
		protected override void InitializeStyles( StyleRepository styles )
		{
			Control smartWebControl = this.smartWebControl;

			// Add the different CSS of the rendering elements to the style repository.
			styles.AddStyle( smartWebControl, View.MonthStyle );
			styles.AddStyle( smartWebControl, View.MonthDayOfWeekHeaderStyle);
			styles.AddStyle( smartWebControl, View.WeekNumberStyle );
			// The other-month and compressed styles get order 10 so they are placed apart from the
			// base styles and can override them.
			styles.AddStyle( smartWebControl, View.OtherMonthDayHeaderStyle, 10 );
			styles.AddStyle( smartWebControl, View.OtherMonthDayStyle, 10 );
			styles.AddStyle( smartWebControl, View.CompressedDayStyle );
			styles.AddStyle( smartWebControl, View.OtherCompressedDayStyle, 10 );

			// Initialize the structures of the UI Elements.
			Infragistics.WebUI.Shared.Style compressedItemStyle = new Infragistics.WebUI.Shared.Style( false );
			// The compressed item is 16% wide; the full day item below is 14%, about one seventh
			// of the row for a seven-day week.
			compressedItemStyle.Width = Unit.Percentage( 16 );
			compressedItemStyle.Height = Unit.Percentage( 16 );

			Infragistics.WebUI.Shared.Style fullItemStyle = new Infragistics.WebUI.Shared.Style( false );
			fullItemStyle.Width = Unit.Percentage( 14 );
			fullItemStyle.Height = Unit.Percentage( 16 );

			// Use the remove order since it is added to the 
			// style that is used to allow overriding the border.
			//
			int	removeOrder = int.MaxValue - 1;

			// Both structure styles share the near-maximum remove order so they stay below the
			// border style and a border set there can still override them.
			styles.AddStyle( smartWebControl, compressedItemStyle, removeOrder );
			styles.AddStyle( smartWebControl, fullItemStyle, removeOrder );

			// The renderer looks these structures up later by the keys "MonthCItem" and
			// "MonthFItem".
			base.Structures.Add( "MonthCItem", compressedItemStyle );
			base.Structures.Add( "MonthFItem", fullItemStyle );

			// Call the Base Class to do generic initizlization.
			base.InitializeStyles( styles );

			// initialize the style context.
			this.styleContext.AddStyle( typeof( DayFrameUIElement ), "OtherMonthDay", View.OtherMonthDayStyle );

			// All style mappings must be added before Close; the context is not usable until it is
			// closed.
			this.styleContext.AddStyle( typeof( MonthFrameUIElement ), "Month", View.MonthStyle );
			this.styleContext.AddStyle( typeof( DayOfWeekHeadersUIElement ), "MonthDayOfWeekHeader", View.MonthDayOfWeekHeaderStyle );
			this.styleContext.AddStyle( typeof( MonthHeaderCaptionUIElement ), "CaptionHeader", View.CaptionHeaderStyle );
			this.styleContext.AddStyle( typeof( DayHeadingUIElement ), "OtherMonthDayHeader", View.OtherMonthDayHeaderStyle );
			this.styleContext.AddStyle( typeof( WeekNumberUIElement ), "WeekNumber", View.WeekNumberStyle );

			// close the style context so it can be used.
			this.styleContext.Close( );
		}

		/// <summary>
		/// Renders the configuration object for switching between Month Views.
		/// </summary>
		/// <param name="propertyList">A list of properties to be used when rendering the configuration object.</param>
		/// <param name="buffer">A StringBuilder used store the values in the propertyList when constructing the configuration object.</param>
		protected override void RenderControlProperties( ArrayList propertyList, StringBuilder buffer )
		{
			// The Document Type for this view.
			WebMonthView view = ( WebMonthView )this.view;
			// The doc type picks which style properties are sent below and is also rendered as a
			// number.
			DocType docType = view.ResolveDocType( );

			// render properties that are unique to the view.
			propertyList.Add( ( ( WebMonthView ) smartWebControl ).DayOfWeekHeaderFormat );
			propertyList.Add( ( ( WebMonthView ) smartWebControl ).DayOfWeekHeadersVisible );
			propertyList.Add( ( ( WebMonthView ) smartWebControl ).WeekNumbersVisible );
			propertyList.Add( ( ( WebMonthView ) smartWebControl ).CaptionHeaderVisible );
			propertyList.Add( ( ( WebMonthView ) smartWebControl ).EnableAutoActivityDialog );
			propertyList.Add( ( ( WebMonthView ) smartWebControl ).WebScheduleInfo.ClientID );
			propertyList.Add( ( ( WebMonthView ) smartWebControl ).FirstVisibleDay.Value );
			propertyList.Add(((WebMonthView)smartWebControl).CurrentMonth.Value);
			// WeekNumbersVisible is added a second time here; removing either entry would shift
			// every later value on the client.
			propertyList.Add( ( ( WebMonthView ) smartWebControl ).WeekNumbersVisible );
			propertyList.Add( ( ( WebMonthView ) smartWebControl ).MonthDayOfWeekHeaderStyle );
			propertyList.Add( ( ( DayOrientedScheduleView ) smartWebControl ).CaptionHeaderStyle );
			propertyList.Add( ( ( WebMonthView ) smartWebControl ).MonthStyle );
			propertyList.Add( ( ( WebMonthView ) smartWebControl ).OtherMonthDayHeaderStyle );
			propertyList.Add( ( ( WebMonthView ) smartWebControl ).OtherMonthDayStyle );

			// Check the doctype this is rendering to, add new properties if needed.
            if ( docType == DocType.XHTML )
            {
	            propertyList.Add( ( ( WebMonthView ) smartWebControl ).CompressedDayStyle );
	            propertyList.Add( ( ( WebMonthView ) smartWebControl ).OtherCompressedDayStyle );
            }
            else
            {
	            // HTML output still adds two empty entries so the positions of the later
	            // properties stay the same for both doc types.
	            propertyList.Add( string.Empty );
	            propertyList.Add( string.Empty );
            }

			// The doc type is sent as its integer value, not its name.
			propertyList.Add( ( ( int ) docType ).ToString( ) );

			// Navigation animation
			propertyList.Add( ( int ) ( ( WebScheduleViewBase ) smartWebControl ).NavigationAnimation );

			// Section 508 Compliance
			propertyList.Add( ( ( WebScheduleViewBase ) smartWebControl ).Section508Compliant );

			// These view-specific values go before the base properties, so the base entries always
			// follow them.
			propertyList.Add( ( ( WebScheduleViewBase ) smartWebControl ).EnableKeyboardNavigation );

			// Call the base class method to render the generic properties.
			base.RenderControlProperties( propertyList, buffer );
		}

		/// <summary>
		/// Actually constructs the UIElement Hierarchy and renders the HTML for the WebMonthView.
		/// </summary>
		/// <param name="writer">The HtmlTextWriter we render the WebMonthView's HTML to.</param>
		public override void RenderContents( HtmlTextWriter writer )
		{
			// get the view to help us with our rendreing.
			WebMonthView view = ( WebMonthView )this.view;

			// figure out what we are rendering to.
			DocType docType = view.ResolveDocType( );

			// construct the UIElement tree.
			IUIHierarchyNode root = null;

			// create a month UIElement context.
			MonthRenderContext context = new MonthRenderContext( view, view.WebScheduleInfo as WebScheduleInfo, this, this.styleContext );

			UIElement monthViewContainer = null;
			// Only HTML and XHTML build a container; for any other doc type monthViewContainer
			// stays null and the Render call below throws.
			if ( docType == DocType.HTML )
				monthViewContainer = new MonthFrameUIElement( context, view.FirstVisibleDay, out root );
			else if ( docType == DocType.XHTML )
				monthViewContainer = new WebMonthViewFrame( context, null );

			Unit size = View.Width;
			// An unset width becomes 500px, so the outer div never renders without a size.
			if ( size.IsEmpty ) size = Unit.Pixel( WebMonthViewRenderer.DefaultWidth );
			writer.AddStyleAttribute( "width", size.ToString( ) );

			size = View.Height;
			// An unset height falls back to 500px in the same way.
			if ( size.IsEmpty ) size = Unit.Pixel( WebMonthViewRenderer.DefaultHeight );
			writer.AddStyleAttribute ( "height", size.ToString( ) );

			System.Web.UI.AttributeCollection attrs = this.View.Attributes;

			// Render the attributes.
			if ( attrs != null)
			{
				// Entries from the inline style bag become style attributes, merged with the width
				// and height added above.
				if (attrs.CssStyle != null)
				{
					foreach ( String key in attrs.CssStyle.Keys )
						writer.AddStyleAttribute( key, attrs.CssStyle[key] );
				}
				// The "style" attribute is skipped case-insensitively because its entries were
				// already written from CssStyle; writing it again would add a second style
				// attribute.
				foreach( String key in attrs.Keys )
				{
					// the style is done through the css property bag
					if (!key.ToUpper().Equals("STYLE") )
						writer.AddAttribute( key, attrs[key] );
				}
			}

			// Add the tooltip of this view in case it has one.
			string toolTip = this.View.ToolTip;
			// The title attribute is added only when a tooltip is set.
			if ( toolTip.Length > 0 )
			{
				writer.AddAttribute( HtmlTextWriterAttribute.Title, toolTip );
			}

			// DocType specific rendering.
			if ( docType == DocType.XHTML )
			{
				RenderStyle( writer, ( (WebMonthView) smartWebControl).MonthStyle ); 
			}

			writer.AddAttribute( "ig_mark", ( (WebMonthView) smartWebControl).ClientID );

			// The outer div's id is the control's ClientID with "_main" added, e.g. "MonthView1"
			// becomes "MonthView1_main".
			writer.AddAttribute( HtmlTextWriterAttribute.Id, string.Format( "{0}_main", ( (WebMonthView) smartWebControl ).ClientID ) );

			// Section 508 Compliance
			if ( ( view).EnableKeyboardNavigation || ( view).Section508Compliant )
				writer.AddAttribute( HtmlTextWriterAttribute.Tabindex, view.TabIndex.ToString() );
			// Every attribute queued on the writer since the last tag is emitted on this div.
			writer.RenderBeginTag( HtmlTextWriterTag.Div );

			// render the month view.
			monthViewContainer.Render( writer );

			// finish up the month view.
			writer.RenderEndTag( );
		}
		/// <summary>
		/// Lets other classes run the protected style setup.
		/// </summary>
		internal void initStyles( StyleRepository styles )
		{
			this.InitializeStyles( styles );
		}

		internal string GetControlProps()
		{
			// UniqueID and ClientID go first, ahead of everything RenderControlProperties adds.
			ArrayList propertyList = new ArrayList();
			StringBuilder buffer = new StringBuilder ( );

			// Frequently used property strings.
			propertyList.Add( this.UniqueID );
			propertyList.Add( this.ClientID );

			// RenderControlProperties is expected to leave a trailing comma in the buffer; the
			// line below removes the last one. If the buffer has no comma, LastIndexOf returns -1
			// and Remove throws.
			this.RenderControlProperties( propertyList, buffer );

			// Remove that last comma on the list.
			buffer.Remove( buffer.ToString ( ).LastIndexOf (","), 1 );	

			return buffer.ToString();	
		}

		
	}
}
