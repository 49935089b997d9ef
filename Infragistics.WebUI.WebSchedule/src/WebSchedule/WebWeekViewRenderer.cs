using System;
using System.Text;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared; 

namespace Infragistics.WebUI.WebSchedule
{
	internal class WebWeekViewRenderer : DayOrientedScheduleViewRenderer
	{
		#region --- defines 
		/// <summary>
		/// Pixel sizes used when Width or Height is not set.
		/// </summary>
		private const int DefaultHeight  = 350;
		private const int DefaultWidth   = 550;
		internal const int DefaultCaptionHeight = 26;
		internal const int DefaultHeaderHeight = 18;
		#endregion --- defines

		private WebWeekView View
		{
			get { return this.view as WebWeekView; }
		}

		public WebWeekViewRenderer( WebWeekView view ) : base( view )
		{
			if (this.view == null)
				this.view = view;
		}


		/// <summary>
		/// The day area style is added before the base styles, so more general styles come first.
		/// </summary>
		protected override void InitializeStyles( StyleRepository styles )
		{
			Control c = this.smartWebControl;

			//styles can be added in order
			// styles should be added based on their specificity - more general styles should be added first
			// rendering code should combine them based on this order for optimized class based styling
			//control level styles
			styles.AddStyle(c, this.View.WeekViewDayAreaStyle, 0);

			base.InitializeStyles(styles);

			styleContext.AddStyle(typeof(WebWeekViewCaptionHeader), "WeekCaptionHeader", this.View.CaptionHeaderStyle);
			styleContext.AddStyle(typeof(WebWeekViewDayArea), "DayArea", this.View.WeekViewDayAreaStyle);

			// Closes the style context after all styles are added.
			styleContext.Close();
		}

		/// <summary>
		/// The order of the values must match what the client script expects; base properties
		/// follow these.
		/// </summary>
		protected override void RenderControlProperties( ArrayList propertyList, StringBuilder buffer )
		{
			propertyList.Add( ( (WebWeekView)smartWebControl ).CaptionHeaderVisible );
			propertyList.Add( ( (WebWeekView)smartWebControl ).EnableAutoActivityDialogResolved );
			propertyList.Add( ( (WebWeekView)smartWebControl ).WebScheduleInfo.ClientID );
			propertyList.Add( ( (WebWeekView)smartWebControl ).ControlStyle );
			propertyList.Add( ( (WebWeekView)smartWebControl ).CaptionHeaderStyle );
			propertyList.Add( ( (WebWeekView)smartWebControl ).WeekViewDayAreaStyle );
			propertyList.Add( (int)((WebWeekView)smartWebControl).NavigationAnimation );
			propertyList.Add( ( (WebWeekView)smartWebControl ).Section508Compliant );
			propertyList.Add( ( (WebWeekView)smartWebControl ).EnableKeyboardNavigation );

			base.RenderControlProperties( propertyList, buffer );
		}

		public override void RenderContents( HtmlTextWriter writer )
		{

			WeekViewRenderContext context = new WeekViewRenderContext(this.View, this);

			// Width and height are written as style attributes just before the frame renders, so
			// they apply to the frame's outer element.
			WebWeekViewFrame frame = new WebWeekViewFrame(context, null );
			Unit width = this.View.Width;
			if( width.IsEmpty )
				width = Unit.Pixel( DefaultWidth );

			/////compute the day view row height
			Unit height = this.View.Height;
			// Non-pixel heights are kept only for IE; other browsers get the 350px default.
			if( height.IsEmpty || (!height.Type.Equals(UnitType.Pixel) && !this.View.Client.IsIE)  )
				height = Unit.Pixel( DefaultHeight );
			// A height that is not given in pixels leaves the row height unset.
			context.rowHeight = height.Type.Equals( UnitType.Pixel ) ? (int)height.Value : 0;
			if (context.rowHeight > 0)
			{
				if (this.View.CaptionHeaderVisible)
					context.rowHeight -= WebWeekViewRenderer.DefaultCaptionHeight;
				// The height is split across 3 rows. For example, 350 - 26 caption = 324, and 324
				// / 3 = 108px per row.
				context.rowHeight = context.rowHeight / 3;
				
				//the minheight of a row is 40px + 4 to accommodate the all day events and so there won't be clipping for the views with less 
				//than 40 pixels
				int minHeightForArea = 40 + 4;

				// Below 44px a row is raised to 44, and the height grows to match: 44 * 3 + 26 =
				// 158px with a caption, or 132px without.
				if (context.rowHeight < minHeightForArea)
				{
					context.rowHeight = minHeightForArea;
					height = Unit.Pixel(minHeightForArea * 3 + (this.View.CaptionHeaderVisible ? WebWeekViewRenderer.DefaultCaptionHeight : 0));
				}

			}
			writer.AddStyleAttribute( HtmlTextWriterStyle.Width, width.ToString() );
			writer.AddStyleAttribute( HtmlTextWriterStyle.Height, height.ToString() );
			frame.Render( writer );
		
		}
		/// <summary>
		/// Lets the callback path run style setup, which is otherwise protected.
		/// </summary>
		internal void initStyles(StyleRepository styles)
		{
			this.InitializeStyles(styles);
		}
	}
}
