namespace Infragistics.WebUI.WebSchedule
{
#region Infragistics Source Cleanup Region

using System.Web.UI;
using System.Collections;
using Infragistics.WebUI.Shared.Render;
using System.Diagnostics;
using Infragistics.WebUI.Shared;
using System.Web.UI.WebControls;
using System;
using System.ComponentModel;
using System.Text;
using System.Reflection;
using System.Drawing;
using Infragistics.WebUI.WebControls;

#endregion // Infragistics Source Cleanup Region

		/// <summary>
		/// Maps each client event property to its name in clientNames by position, so that array's
		/// order has to match the indexes the properties below use.
		/// </summary>
		public class WebDayViewClientEvents : SmartClientEvents
		{
			/// <summary>
			/// Initializes a new instance of the WebDayViewClientEvents class.
			/// </summary>
			/// <param name="owner">The sub object's owner object.</param>
			/// <param name="trackViewState">Specifies whether view state changes should be tracked at start.</param>
			internal WebDayViewClientEvents(object owner, bool trackViewState) : base(owner, trackViewState) { }
	
			/// <summary>
			/// An array of strings that contains the client event names.
			/// </summary>
			private static readonly string[] clientNames = new string[] {
				"initialize", "navigatenext", "navigateprevious", "click", "dblclick", "mousedown", "mouseup"};
						
			/// <summary>
			/// Returns the client event names.
			/// </summary>
			/// <returns>An array of strings containing the client event names.</returns>
			protected override string[] GetClientEventNameList() { return WebDayViewClientEvents.clientNames; }
		
			/// <summary>
			/// Occurs when the client layout has been created.
			/// </summary>
			[NotifyParentProperty(true)]
			[DefaultValue("")]
			[LocalizedDescription("LC_WebDayViewClientEvents_P_Initialize")]
			[Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("oDayView")]
			[System.ComponentModel.Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
			public string Initialize 
			{ 
				// An unset handler reads as an empty string, not null, which matches the
				// DefaultValue("") attribute so the designer doesn't persist it.
				get { return base.GetValue(WebDayViewClientEvents.clientNames[0], string.Empty); } 
				set { base.SetValue(WebDayViewClientEvents.clientNames[0], value); } 
			}
	
			/// <summary>
			/// Occurs after clicking the Next navigation button on the caption.
			/// </summary>
			[NotifyParentProperty(true)]
			[DefaultValue("")]
			[LocalizedDescription("LC_WebDayViewClientEvents_P_NavigateNext")]
			[Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("oDayView, oEvent, numberOfDays")]
			[System.ComponentModel.Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
			public string NavigateNext 
			{ 
				// Index 1 has to stay "navigatenext". The handler receives oDayView, oEvent and
				// numberOfDays as its attribute declares.
				get { return base.GetValue(WebDayViewClientEvents.clientNames[1], string.Empty); } 
				set { base.SetValue(WebDayViewClientEvents.clientNames[1], value); } 
			}
	
			/// <summary>
			/// Occurs after clicking the Previous navigation button on the caption.
			/// </summary>
			[NotifyParentProperty(true)]
			[DefaultValue("")]
			[LocalizedDescription("LC_WebDayViewClientEvents_P_NavigatePrevious")]
			[Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("oDayView, oEvent, numberOfDays")]
			[System.ComponentModel.Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
			public string NavigatePrevious 
			{ 
				// Index 2 has to stay "navigateprevious".
				get { return base.GetValue(WebDayViewClientEvents.clientNames[2], string.Empty); } 
				set { base.SetValue(WebDayViewClientEvents.clientNames[2], value); } 
			}
	
			
			/// <summary>
			/// Occurs after clicking the Activity.
			/// </summary>
			[NotifyParentProperty(true)]
			[DefaultValue("")]
			[LocalizedDescription("LC_WebDayViewClientEvents_P_Click")]
			[Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("oDayView, oEvent, element")]
			[System.ComponentModel.Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
			public string Click 
			{ 
				// Index 3 has to stay "click". Click, DblClick, MouseDown and MouseUp all receive
				// the element under the pointer as their third argument.
				get { return base.GetValue(WebDayViewClientEvents.clientNames[3], string.Empty); } 
				set { base.SetValue(WebDayViewClientEvents.clientNames[3], value); } 
			}
	
			/// <summary>
			/// Occurs after double-clicking the Activity.
			/// </summary>
			[NotifyParentProperty(true)]
			[DefaultValue("")]
			[LocalizedDescription("LC_WebDayViewClientEvents_P_DblClick")]
			[Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("oDayView, oEvent, element")]
			[System.ComponentModel.Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
			public string DblClick 
			{ 
				// Index 4 has to stay "dblclick".
				get { return base.GetValue(WebDayViewClientEvents.clientNames[4], string.Empty); } 
				set { base.SetValue(WebDayViewClientEvents.clientNames[4], value); } 
			}
	
			/// <summary>
			/// Occurs after the mouse button is pressed down over the Activity.
			/// </summary>
			[NotifyParentProperty(true)]
			[DefaultValue("")]
			[LocalizedDescription("LC_WebDayViewClientEvents_P_MouseDown")]
			[Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("oDayView, oEvent, element")]
			[System.ComponentModel.Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
			public string MouseDown 
			{ 
				// Index 5 has to stay "mousedown".
				get { return base.GetValue(WebDayViewClientEvents.clientNames[5], string.Empty); } 
				set { base.SetValue(WebDayViewClientEvents.clientNames[5], value); } 
			}
	
			/// <summary>
			/// Occurs after the mouse button is released over the Activity.
			/// </summary>
			[NotifyParentProperty(true)]
			[DefaultValue("")]
			[LocalizedDescription("LC_WebDayViewClientEvents_P_MouseUp")]
			[Infragistics.WebUI.Design.ClientSideEventArgumentsAttribute("oDayView, oEvent, element")]
			[System.ComponentModel.Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
			public string MouseUp 
			{ 
				// Index 6 is the last entry. A new event name goes after it, together with a new
				// property using index 7.
				get { return base.GetValue(WebDayViewClientEvents.clientNames[6], string.Empty); } 
				set { base.SetValue(WebDayViewClientEvents.clientNames[6], value); } 
			}
	
	}	
	
	
	/// <summary>
	/// Renders the day view. It registers its styles and builds the positional argument list for
	/// the client script component.
	/// </summary>
	public class WebDayViewRenderer : Infragistics.WebUI.WebControls.SmartRenderer
	{    
		/// <summary>
		/// Built lazily by the Context property and reused within a render pass, so visible days,
		/// child slots and the working-slot start are computed once.
		/// </summary>
		private DayViewRenderContext context = null;
		/// <summary>
		/// Starts false. RenderContents sets it to true and nothing shown sets it back, so after
		/// the first render every read of Context builds a new DayViewRenderContext.
		/// </summary>
		private bool resetContext;

		public WebDayViewRenderer(WebDayView view)
			: base(view)
		{
		}

		private WebDayView View
		{
			// Returns null if the owning control isn't a WebDayView. The constructor only accepts
			// a WebDayView, so this cast holds for renderers made through it.
			get { return this.smartWebControl as WebDayView; }
		}

		private DayViewRenderContext Context
		{
			get
			{
				// Rebuilds when no context exists yet or when a reset has been requested. A
				// rebuild picks up any changes to the view's properties since the last one.
				if (this.context == null || this.resetContext)
				{
					// The context holds both the view and this renderer, so it has to be created
					// after the base constructor has set smartWebControl.
					this.context = new DayViewRenderContext(this.View, this);
				}

				return this.context;
			}
		}
		
		/// <summary>
		/// Initializes the styles for the control before render.
		/// </summary>
		/// <param name="styles">The styles to be added for the control's render.</param>
		protected override void InitializeStyles(StyleRepository styles)
		{
			// The third AddStyle argument is a per-style number passed to the repository. Base
			// area styles use -10 or -5. State styles such as hover, selected and the
			// busy/tentative/out-of-office/free edges use 10 to 20. If a style is added or moved,
			// keep it in the band of the styles it sits with.
			WebDayView view = this.View;

			styles.AddStyle(view, view.CaptionHeaderStyle, -10);
			styles.AddStyle(view, view.DayHeaderStyle, -10);

			// Working slots get -5 and non-working slots get -10, so the two are registered with
			// different values even though both are slot backgrounds.
			styles.AddStyle(view, view.WorkingTimeSlotStyle, -5);
			styles.AddStyle(view, view.NonWorkingTimeSlotStyle, -10);

			// The today header gets 10 while the plain day header gets -10, which keeps the two
			// apart.
			styles.AddStyle(view, view.TodayHeaderStyle, 10);

			styles.AddStyle(view, view.TimeSlotLabelStyle, -10);
			styles.AddStyle(view, view.TimeSlotLabelMinutesStyle, 10);

			// Selected variants of the all-day area and all-day event get 10, above their plain
			// forms at 5.
			styles.AddStyle(view, view.AllDayEventAreaStyle, 5);
			styles.AddStyle(view, view.AllDayEventAreaSelectedStyle, 10);

			styles.AddStyle(view, view.AllDayEventStyle, 5);
			styles.AddStyle(view, view.AllDayEventSelectedStyle, 10);

			styles.AddStyle(view, view.AppointmentStyle, 5);

			// The edge styles share 5 with the appointment style. The busy, tentative,
			// out-of-office and free edges below use 15.
			styles.AddStyle(view, view.ActivityEdgeStyle, 5);
			styles.AddStyle(view, view.ActivityEdgeStyle, 5);
			styles.AddStyle(view, view.ActivityEdgeLeftStyle, 5);

			styles.AddStyle(view, view.ActivityHoverStyle, 10);

			// The selected appointment gets 20, the highest value registered here.
			styles.AddStyle(view, view.SelectedAppointmentStyle, 20);

			styles.AddStyle(view, view.ActivityEdgeBusyStyle, 15);

			styles.AddStyle(view, view.ActivityEdgeTentativeStyle, 15);

			styles.AddStyle(view, view.ActivityEdgeOutofOfficeStyle, 15);

			styles.AddStyle(view, view.ActivityEdgeFreeStyle, 15);

			styles.AddStyle(view, view.NavigationButtonStyle, 15);

			// The base call comes last, so the day view's own styles are in the repository before
			// anything the base class adds.
			base.InitializeStyles(styles);
		}

		/// <summary>
		/// Implements rendering control properties to be passed on to javascript.
		/// </summary>
		/// <param name="propertyList">List of properties to render to the client Component.  Add to this list if you need to pass additional properties.</param>
		/// <param name="buffer">The StringBuilder used to build the startup JavaScript.
		/// Rendering of the primary control parameters uses this object as well.</param>
		protected override void RenderControlProperties(System.Collections.ArrayList propertyList, System.Text.StringBuilder buffer)
		{
			// Every Add below is a positional argument for the client component. The client reads
			// them by index, so adding, removing or reordering an entry here has to be matched in
			// the script.
			WebDayView view = this.View;

			// Render Control Info
			propertyList.Add(view.WebScheduleInfo.ClientID);

			// Render Visible Days
			StringBuilder visibleDays = new StringBuilder();
			// Writes each visible day as year-month-day, with all days joined by the same "-"
			// separator. The client has to read the result in groups of three numbers. Two days
			// with Year 2006, Month 3 and Days 9 and 10 become "2006-2-9-2006-2-10".
			for (int i = 0; i < this.Context.VisibleDays.Length; i++)
			{
				SmartDate date = this.Context.VisibleDays[i];
				if (i > 0)
				{
					visibleDays.Append("-");
				}

				// Month is written minus one because the browser's Date counts months from 0 to
				// 11. A Month of 1 is sent as 0.
				visibleDays.Append(date.Year).Append("-").Append(date.Month - 1).Append("-").Append(date.Day);
			}
			// If the context has no visible days, this adds an empty string, not an omitted
			// argument, so the later positions don't shift.
			propertyList.Add(visibleDays.ToString());

			// Render Time Slot Settings
			propertyList.Add(view.ActivityHeightMinimum);
			propertyList.Add(view.ActivityWidthMinimum);
			// The interval is cast to int so the enum is rendered as its number, not its name.
			propertyList.Add((int)view.TimeSlotInterval);
			// Each of these reads of Context goes through the getter, so after a reset each one
			// can build a new context.
			propertyList.Add(this.Context.ChildSlots);
			propertyList.Add(this.Context.View.ScrollPosition);
			propertyList.Add(this.Context.StartWorkingSlot);
			propertyList.Add(this.Context.View.Section508Compliant);
			propertyList.Add(this.Context.View.EnableKeyboardNavigation);
			// The slot range always covers a whole day, from 0 to 86,400,000 milliseconds (24 × 60
			// × 60 × 1000), whatever the working hours are.
			int slotStart = 0;
			int slotEnd = 24 * 60 * 60 * 1000; // Milliseconds in 24 Hours.
			propertyList.Add(slotStart);
			propertyList.Add(slotEnd);
			
			// Render Feature Settings
			propertyList.Add(view.EnableActivityMoving);
			propertyList.Add(view.EnableActivityResizing);
			propertyList.Add(view.EnableAutoActivityDialog);
			propertyList.Add(view.EnableInPlaceActivityEditing);
			propertyList.Add(view.Enabled);

			// Render Style Info
			propertyList.Add(view.ActivityHoverStyle);
			propertyList.Add(view.AllDayEventAreaSelectedStyle);
			propertyList.Add(view.AllDayEventSelectedStyle);
			propertyList.Add(view.ActivityEdgeBusyStyle);
			propertyList.Add(view.ActivityEdgeTentativeStyle);
			propertyList.Add(view.ActivityEdgeOutofOfficeStyle);
			propertyList.Add(view.ActivityEdgeFreeStyle);
			propertyList.Add(view.SelectedAppointmentStyle);
			// The caption visibility and the animation setting come after the styles. The
			// animation enum is cast to int for the same reason as the slot interval.
			propertyList.Add(view.CaptionHeaderVisible);
			propertyList.Add((int)this.View.NavigationAnimation);

			// The base call comes last. Its arguments follow the day view's own, and the list is
			// rendered into buffer from there.
			base.RenderControlProperties(propertyList, buffer);
		}

		/// <summary>
		/// Returns the client constructor arguments as a string, outside the normal render path.
		/// </summary>
		internal string GetControlProps()
		{
			ArrayList arrProps = new ArrayList();
            StringBuilder sb = new StringBuilder();

            // Fills sb through the same override used at render time, so this string and the
            // rendered startup script carry the same arguments.
            this.RenderControlProperties(arrProps, sb);
            // Removes the last comma in the text, which trims a trailing separator after the final
            // argument. It needs at least one comma in sb: with none, LastIndexOf returns -1 and
            // Remove throws ArgumentOutOfRangeException.
            sb.Remove(sb.ToString().LastIndexOf(","), 1);

            return sb.ToString(); 

		}

		/// <summary>
		/// Lets callers inside the assembly register the day view styles into a repository they
		/// supply, through the protected override.
		/// </summary>
		internal void initStyles(Infragistics.WebUI.Shared.StyleRepository styles)
		{
			this.InitializeStyles(styles);

		}


		/// <summary>
		/// Renders the html for the control.
		/// </summary>
		/// <param name="writer"></param>
		public override void RenderContents(System.Web.UI.HtmlTextWriter writer)
		{
			// The frame hands the outer host node back through outerHost. Only the frame itself is
			// used to render.
			IUIHierarchyNode outerHost = null;
			// The frame takes this pass's context before resetContext is set, so that render uses
			// the context already built.
			DayViewFrameUie frame = new DayViewFrameUie(this.Context, null, out outerHost);
			// Setting the flag after the frame has its context means any later read of Context
			// builds a fresh one.
			resetContext = true;
			frame.Render(writer);
		}
	}	

}

#region Infragistics Source Cleanup Region

namespace Infragistics.WebUI
{
	using System.Web.UI;
	using System;
	using System.Globalization;
	using System.ComponentModel;
	using System.Resources;
	using System.Web.UI.WebControls;
	using Infragistics.WebUI.WebControls;
	using Infragistics.WebUI.Shared;


	/// <summary>
	/// A strongly-typed resource class, for looking up localized strings, etc.
	/// </summary>
	internal sealed class SR {
		/// <summary>
		/// A single shared instance, created on first use by GetLoader.
		/// </summary>
		private static SR loader;

		private ResourceManager resources;
	    
	    /// <summary>
		/// Private constructor to prevent the creation of instances of
		/// this class.
	    /// </summary>
	    private SR() 
	    {
			// Looks up strings from the WebSchedule string table inside the assembly that defines
			// SR, even though SR is in the WebDialog namespace.
			string resourceName = "Infragistics.WebUI.WebSchedule.Strings";       
	
			resources = new System.Resources.ResourceManager(resourceName, this.GetType().Assembly);
	    }

		/// <summary>
		/// Double-checked creation. The inner null test stops two threads that both passed the
		/// outer test from each creating a ResourceManager.
		/// </summary>
		private static SR GetLoader() {
			if (loader == null)
			{
				// The lock is taken on the SR type object, so any other code locking on typeof(SR)
				// contends with this.
				lock (typeof(SR))
				{
					if (loader == null)
					{
						loader = new SR();
					}
				}
			}
			return loader;
		}
	
	    /// <summary>
	    /// Returns the string with the given name from the resource manager.
	    /// </summary>
	    /// <param name="name">The name of the string to retrieve.</param>
	    /// <returns>The string resource with the given name.</returns>
	    public static string GetString(string name) 
	    {
	        // A null culture makes ResourceManager use the current thread's UI culture.
	        return SR.GetString((CultureInfo)null, name);
	    }
	    
	    /// <summary>
	    /// Returns the string with the given name from the resource manager.
	    /// </summary>
	    /// <param name="name">The name of the string to retrieve.</param>
	    /// <param name="args">The arguments used to format the string.</param>
	    /// <returns>The string resource with the given name.</returns>
		public static string GetString(string name, params object[] args) 
	    {
	        // Formats with args in the current UI culture's resources.
	        return SR.GetString((CultureInfo)null, name, args);
	    }
	    
	    /// <summary>
	    /// Returns the string with the given name from the resource manager.
	    /// </summary>
	    /// <param name="culture">The culture of the string to retrieve.</param>
	    /// <param name="name">The name of the string to retrieve.</param>
	    /// <returns>The string resource with the given name.</returns>
	    public static string GetString(CultureInfo culture, string name)
	    {
	        // Casts null to object[] so the call resolves to the four-argument overload with no
	        // format arguments.
	        return  SR.GetString(culture, name, (object[])null);
	    }

		/// <summary>
		/// The main lookup. The other GetString overloads all end up here.
		/// </summary>
		public static string GetString(CultureInfo culture, string name, params object[] args)
		{
	        SR loader = GetLoader();
	        // Returns null only if no loader exists. GetLoader as shown always creates one.
	        if (loader == null)		{
	        	return null;
			}
	        
	        // ResourceManager.GetString returns null when the name isn't in the resources for the
	        // culture or its fallbacks.
	        string value = loader.resources.GetString(name, culture);
	    	// Formatting runs only when at least one argument is given, so a resource containing
	    	// braces is returned as-is when there are no arguments.
	    	if (args != null && args.Length > 0) {
				value = string.Format(value, args);
	    	}
	    
			// A missing resource falls back to the lookup key itself. A designer then shows names
			// such as "LC_WebDialogActivator_P_Name" instead of a blank.
			if (value == null)
	            value = name;
	
	        return value;
	    }
	}
	
	
	
	/// <summary>
	/// Localizable version of CategoryAttribute.  
	/// Uses the current thread's UI culture to lookup and localize the description,
	/// if a path to a string resource has been provided.
	/// If no resource a is available, uses the unlocalized description.
	/// </summary>
	/// <seealso cref="Infragistics.WebUI.WebDialog.SR"/>
	/// <seealso cref="System.ComponentModel.CategoryAttribute"/>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
	    /// <summary>
	    /// Initializes a new instance of the LocalizedCategoryAttribute class.
	    /// </summary>
	    /// <param name="category">The category to look up.</param>
	    public LocalizedCategoryAttribute(string category) : base(category) {}
	
	    /// <summary>
	    /// The framework calls this with the key passed to the constructor. Because of the fallback
	    /// in SR, an unknown key is shown as the key text.
	    /// </summary>
	    protected override string GetLocalizedString(string value)
		{            
	        // Use the SR GetString method to retrieve the description, which may 
	        // be using a resource located in an application-provided assembly. 
	        return SR.GetString(value);
	    }
	}


	/// <summary>
	/// Localizable version of DescriptionAttribute.
	/// Uses the current thread's UI culture to lookup and localize the description,
	/// if a path to a string resource has been provided.
	/// If no resource a is available, uses the unlocalized description.
	/// </summary>
	/// <seealso cref="Infragistics.WebUI.WebDialog.SR"/>
	/// <seealso cref="System.ComponentModel.DescriptionAttribute"/>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute {
	    
	    /// <summary>
	    /// A value indicating whether the attribute has been localized.
	    /// </summary>
	    // Default initializes to false.
	    private bool loaded;
	
	    /// <summary>
	    /// Initializes a new instance of the LocalizedDescriptionAttribute class.
	    /// </summary>
	    /// <param name="description">The description to look up.</param>
	    public LocalizedDescriptionAttribute(string description) : base(description) {}
	        
	    /// <summary>
		/// Returns the description stored in this attribute.
		/// </summary>
		/// <returns>The description stored in this attribute.</returns>
	    public override string Description 
		{
	        // The lookup runs only on the first read. After that, the localized text stays in
	        // DescriptionValue for the life of the attribute.
	        get 
			{
	            if (!this.loaded) 
				{    
					// The flag is set before the lookup, so if the lookup throws, later reads
					// return the raw key and don't try again.
					this.loaded = true;
	
					// Use the SR GetString method to retrieve the description, which may 
					// be using a resource located in an application-provided assembly. 		
					this.DescriptionValue = SR.GetString(base.Description);
	            }
	
	            // After the first read, base.Description holds the translated text or, when no
	            // resource exists, the original key.
	            return base.Description;
	        }
	    }
	}
}
#endregion

namespace Infragistics.WebUI.WebDialog
{
	#region Using Directives

	using System;
	using System.Collections;
	using Infragistics.WebUI.WebControls;
	using Infragistics.WebUI.Shared;
	using System.Text;
	using Infragistics.WebUI.Shared.Render;
	using System.ComponentModel;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Diagnostics;
	using System.Reflection;
	#endregion //Using Directives

	#region WebDialogActivator 
	/// <summary>
	/// Read-only. WebDialogActivator is used to create and configure WebDialog instances.
	/// </summary>
	[
	ToolboxItem(false),
	ToolboxData("<{0}:WebDialogActivator runat=server></{0}:WebDialogActivator>"),
	DefaultEvent(""),
	DefaultProperty(""),
	ParseChildren(true)
	]
	internal class WebDialogActivator : SmartWebControl
	{
		#region Fields

		/// <summary>
		/// The default value of a string property.
		/// </summary>
		private String defaultContentUrl = null;

		/// <summary>
		/// The view-state key for ContentUrl. Changing it means values stored under the old key are
		/// no longer read.
		/// </summary>
		private const string ContentUrlId = "ContentUrl"; 
	
		/// <summary>
		/// The default value of a string property.
		/// </summary>
		private String defaultName = null;

		/// <summary>
		/// The view-state key for Name.
		/// </summary>
		private const string NameId = "Name"; 
	
		/// <summary>
		/// The default value of a string property.
		/// </summary>
		private String defaultCaption = null;

		/// <summary>
		/// The view-state key for Caption.
		/// </summary>
		private const string CaptionId = "Caption"; 
	
		/// <summary>
		/// The default value of a int property.
		/// </summary>
		private Int32 defaultFormWidth;

		/// <summary>
		/// The view-state key for FormWidth. Its default is the field's zero.
		/// </summary>
		private const string FormWidthId = "FormWidth"; 
	
		/// <summary>
		/// The default value of a int property.
		/// </summary>
		private Int32 defaultFormHeight;

		/// <summary>
		/// The view-state key for FormHeight. Its default is also zero.
		/// </summary>
		private const string FormHeightId = "FormHeight"; 
	
		/// <summary>
		/// The default value of a enum property.
		/// </summary>
		private DialogModality defaultModality = DialogModality.SingleInstanceModal;

		/// <summary>
		/// The view-state key for Modality. Its default is SingleInstanceModal.
		/// </summary>
		private const string ModalityId = "Modality"; 
	

		#endregion Fields

		#region Constructor

		/// <summary>
		/// Read-only. Creates a new instance of the WebDialogActivator class.
		/// </summary>
		public WebDialogActivator()
		{	
			// Script registration uses this key and file name. The script itself comes from the
			// embedded resource named below.
			clientScriptRegisterKey = "ig_webdialog";
			javaScriptFile = "ig_webdialog.js";
			defaultJavaScriptFileName = "";

			// The embedded script is in the WebSchedule assembly's js folder, so the resource has
			// to stay at this path.
			resourceJavaScript = "Infragistics.WebUI.WebSchedule.js.ig_webdialog.js";
		}

		#endregion //Constructor

		#region CreateSubObject
		/// <summary>
		/// Lets the base class restore the ClientEvents sub-object by id while loading view state,
		/// through the same lazy getter the property uses.
		/// </summary>
		protected override System.Web.UI.IStateManager CreateSubObject(string id)
		{
			if ("ClientEvents" == id)
			{
				return this.ClientEvents;
			}
			return base.CreateSubObject(id);
		}

		#endregion //CreateSubObject

		#region CreateRenderer

		/// <summary>
		/// Overridden. Creates a new WebDialogActivatorRenderer object.
		/// </summary>
		/// <returns>A WebDialogActivatorRenderer instance.</returns>
		protected override SmartRenderer CreateRenderer()
		{
			// Each activator gets its own renderer, and RenderControlProperties casts the control
			// back to WebDialogActivator.
			return new WebDialogActivatorRenderer(this);
		}
		#endregion //CreateRenderer
	
		#region OnPreRender
		/// <summary>
		/// The renderer must exist before its PreRender runs. EnsureRenderer creates it through
		/// CreateRenderer if it is missing.
		/// </summary>
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);

			this.EnsureRenderer();

			renderer.PreRender();
		}
		#endregion //OnPreRender

		#region RenderContents

		/// <summary>
		/// Called before Render to ensure that the renderer is available prior to the render phase.
		/// </summary>
		protected override void RenderContents(HtmlTextWriter writer)
		{
			// This is called again here in case rendering happens without OnPreRender having run
			// first.
			this.EnsureRenderer();
	        
			// The order is the content, then the client create script, then the post-data field.
			// The manager renders its post-data field first.
			renderer.RenderContents(writer);

			renderer.RenderControlCreate(writer,"WebDialogActivator");

			renderer.RenderPostDataField(writer);
		}
		#endregion //RenderContents

		#region Properties

		/// <summary>
		/// Returns or sets the URL that will get loaded into the dialog.
		/// </summary>
		[LocalizedCategory("Behavior")]
		[LocalizedDescription("LC_WebDialogActivator_P_ContentUrl")]
		[NotifyParentProperty(true)]
		public string ContentUrl
		{
			get
			{
				// Falls back to null when unset. The renderer turns null into an empty string for
				// the client.
				return base.GetValue(ContentUrlId, this.defaultContentUrl);
			}
			set
			{
				base.SetValue(ContentUrlId, value);
			}
		}

		/// <summary>
		/// Returns or sets the name of the hidden field to persist the dialog (if empty then it isn't persisted).
		/// </summary>
		[LocalizedCategory("Appearance")]
		[LocalizedDescription("LC_WebDialogActivator_P_Name")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string Name
		{
			get
			{
				// Falls back to null even though DefaultValue declares "", so an unset Name reads
				// as null in code while the designer treats "" as the default.
				return base.GetValue(NameId, this.defaultName);
			}
			set
			{
				base.SetValue(NameId, value);
			}
		}

		/// <summary>
		/// Returns or sets the caption shown in the chrome of the dialog.
		/// </summary>
		[LocalizedCategory("Appearance")]
		[LocalizedDescription("LC_WebDialogActivator_P_Caption")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string Caption
		{
			get
			{
				// Falls back to null when unset. The renderer sends an empty string in that case.
				return base.GetValue(CaptionId, this.defaultCaption);
			}
			set
			{
				base.SetValue(CaptionId, value);
			}
		}

		/// <summary>
		/// Returns or sets the width of the dialog in pixels.
		/// </summary>
		[LocalizedCategory("Appearance")]
		[LocalizedDescription("LC_WebDialogActivator_P_FormWidth")]
		[NotifyParentProperty(true)]
		public int FormWidth
		{
			get
			{
				// Without a stored value this returns 0.
				return base.GetValue(FormWidthId, this.defaultFormWidth);
			}
			set
			{
				base.SetValue(FormWidthId, value);
			}
		}

		/// <summary>
		/// Returns or sets the height of the dialog in pixels.
		/// </summary>
		[LocalizedCategory("Appearance")]
		[LocalizedDescription("LC_WebDialogActivator_P_FormHeight")]
		[NotifyParentProperty(true)]
		public int FormHeight
		{
			get
			{
				// Without a stored value this returns 0.
				return base.GetValue(FormHeightId, this.defaultFormHeight);
			}
			set
			{
				base.SetValue(FormHeightId, value);
			}
		}

		/// <summary>
		/// Returns or sets the modality of the dialog.
		/// </summary>
		[LocalizedCategory("Behavior")]
		[LocalizedDescription("The mode of the Dialog")]
		[NotifyParentProperty(true)]
		public DialogModality Modality
		{
			get
			{
				// The stored enum, or the default when none is set.
				return base.GetValue(ModalityId, this.defaultModality);
			}
			set
			{
				// The stored value is the enum itself, which the getter reads back.
				base.SetValue(ModalityId, value);
			}
		}


		/// <summary>
		/// Returns a WebDialogActivatorClientEvents instance which allows you to specify client event handlers to events
		/// that are triggered on the client after the WebDialogActivator is loaded on the browser and ready for user
		/// interaction. 
		/// </summary>
		/// <remarks>
		/// <p>
		/// Returns a WebDialogActivatorClientEvents instance which allows you to specify client event handlers to events
		/// that are triggered on the client after the WebDialogActivator is loaded on the browser and ready for user
		/// interaction. 
		/// </p>
		/// </remarks>
		[LocalizedDescription("LC_WebDialogActivator_P_ClientEvents")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		public WebDialogActivatorClientEvents ClientEvents
		{
	  		// Created on first access and registered as a sub-object. Later reads return the same
	  		// instance, so handlers set on it persist.
	  		get
			{
				WebDialogActivatorClientEvents clientEvents = GetSubObject("ClientEvents") as WebDialogActivatorClientEvents;
				if (clientEvents == null)
				{
					// The new instance starts tracking view state only if the owner already is, so
					// changes made before tracking begins aren't saved as dirty.
					clientEvents = new WebDialogActivatorClientEvents(this, base.IsTrackingViewState);
					SetSubObject("ClientEvents", clientEvents);
				}

				return clientEvents;
			}

		}


		#endregion //Properties
	}
	#endregion WebDialogActivator

	#region WebDialogActivatorClientEvents
	/// <summary>
	/// Allows specification of client event handlers to WebDialogActivator client events.
	/// </summary>
	public class WebDialogActivatorClientEvents : SmartClientEvents
	{

		#region Private Methods

		/// <summary>Provides an array of string containing the client event names.</summary>
		private static readonly string[] clientNames = new String[] {
			"DialogLoading", "DialogLoaded", "DialogValidating", "DialogValidated", "DialogClosing", "DialogClosed"};

		/// <summary>
		/// Initializes a new instance of the WebDialogActivatorClientEvents class.
		/// </summary>
		/// <param name="owner">The sub object's owner object.</param>
		/// <param name="trackViewState">Specifies whether view state changes should be tracked at start.</param>
			internal WebDialogActivatorClientEvents(object owner, bool trackViewState) : base(owner, trackViewState) { }

		/// <summary>
		/// Returns the client event names.
		/// </summary>
		/// <returns>An array of strings containing the client event names.</returns>
		protected override string[] GetClientEventNameList() { return WebDialogActivatorClientEvents.clientNames; }
	   	#endregion //Private Methods

		#region Properties

		/// <summary>
		/// Occurs after the dialog has been created but before it is loaded visually in the browser.
		/// </summary>
		[LocalizedDescription("LC_WebDialogActivator_P_DialogLoading")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string DialogLoading
		{
			// Index 0 is "DialogLoading". The manager's client events use the same names in the
			// same order.
			get { return base.GetValue(clientNames[0], String.Empty); }
			set { base.SetValue(clientNames[0], value); }
		}

		/// <summary>
		/// Occurs after the dialog has been rendered.
		/// </summary>
		[LocalizedDescription("LC_WebDialogActivator_P_DialogLoaded")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string DialogLoaded
		{
			// Index 1 is "DialogLoaded".
			get { return base.GetValue(clientNames[1], String.Empty); }
			set { base.SetValue(clientNames[1], value); }
		}

		/// <summary>
		/// Occurs before the dialog has been validated due to a user action closing it.
		/// </summary>
		[LocalizedDescription("LC_WebDialogActivator_P_DialogValidating")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string DialogValidating
		{
			// Index 2 is "DialogValidating".
			get { return base.GetValue(clientNames[2], String.Empty); }
			set { base.SetValue(clientNames[2], value); }
		}

		/// <summary>
		/// Occurs after the dialog has been validated due to a user action closing it.
		/// </summary>
		[LocalizedDescription("LC_WebDialogActivator_P_DialogValidated")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string DialogValidated
		{
			// Index 3 is "DialogValidated".
			get { return base.GetValue(clientNames[3], String.Empty); }
			set { base.SetValue(clientNames[3], value); }
		}

		/// <summary>
		/// Occurs before the dialog is closed.
		/// </summary>
		[LocalizedDescription("LC_WebDialogActivator_P_DialogClosing")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string DialogClosing
		{
			// Index 4 is "DialogClosing".
			get { return base.GetValue(clientNames[4], String.Empty); }
			set { base.SetValue(clientNames[4], value); }
		}

		/// <summary>
		/// Occurs after the dialog is closed.
		/// </summary>
		[LocalizedDescription("LC_WebDialogActivator_P_DialogClosed")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string DialogClosed
		{
			// Index 5 is "DialogClosed", the last entry.
			get { return base.GetValue(clientNames[5], String.Empty); }
			set { base.SetValue(clientNames[5], value); }
		}

		#endregion //Properties
	}
	#endregion //WebDialogActivatorClientEvents

	#region WebDialogActivatorRenderer
	/// <summary>
	/// An object used to render the content of a WebDialogActivator. 
	/// </summary>
	/// <remarks>
	/// <p>
	/// Renderer object used to render a WebDialog.
	/// </p>
	/// </remarks>
	public class WebDialogActivatorRenderer : SmartRenderer
	{
		#region Constructor
		/// <summary>
		/// Initializes a new instance of the WebDialogActivatorRenderer class. 
		/// </summary>
		/// <param name="smartWebControl">A WebDialogActivator instance for which the renderer needs to be created.</param>
		public WebDialogActivatorRenderer(SmartWebControl smartWebControl)
			: base(smartWebControl)
		{

		}
		#endregion //Constructor

		#region Private/Internal methods

		#region RenderControlProperties

		/// <summary>
		/// Renders the control properties to be passed on to the client dialog component constructor.  
		/// </summary>
		/// <param name="propertyList">List of properties to render to the client Component.  Add to this list if you need to pass additional properties.</param>
		/// <param name="buffer">The StringBuilder used to build the startup JavaScript.  Note: The Renderer uses this
		/// object to render the primary properties contributed by the owning WebDialogActivator instance.  If you have a primary
		/// object makeup that is not dependant on the number of contributed properties, you ould build that in this method.</param>
		protected override void RenderControlProperties(ArrayList propertyList, StringBuilder buffer)
		{
			// The argument order is content URL, caption, width, height, modality. The client
			// dialog constructor reads them by position.
			if (((WebDialogActivator)this.smartWebControl).ContentUrl != null)
			{
				// A null URL becomes an empty string so its position is still filled.
				propertyList.Add(((WebDialogActivator)this.smartWebControl).ContentUrl.ToString());
			}
			else
			{
				propertyList.Add(String.Empty);
			}

			// A null caption also becomes an empty string.
			if (((WebDialogActivator)this.smartWebControl).Caption != null)
			{
				propertyList.Add(((WebDialogActivator)this.smartWebControl).Caption.ToString());
			}
			else
			{
				propertyList.Add(String.Empty);
			}

			// Width and height of 0 are sent as they are when unset.
			propertyList.Add(((WebDialogActivator)this.smartWebControl).FormWidth);
			propertyList.Add(((WebDialogActivator)this.smartWebControl).FormHeight);

			// Modality is added as the enum value, not cast to int like the day view's enums.
			propertyList.Add(((WebDialogActivator)this.smartWebControl).Modality);


	
			// The base call comes last, so the base class's arguments follow these five.
			base.RenderControlProperties(propertyList, buffer);
		}
		#endregion //RenderControlProperties

		#endregion //Private/Internal methods

		#region RenderContents

		/// <summary>
		/// Renders the html for the control.
		/// </summary>
		/// <param name="writer"></param>
		public override void RenderContents(HtmlTextWriter writer)
		{
		}
		#endregion //RenderContents
	}
	#endregion WebDialogActivatorRenderer

	#region WebDialogManager
	/// <summary>
	/// Read-only. WebDialog is a server control that can host additional HTML content in a draggable, floating window.
	/// </summary>
	[
	ToolboxItem(false),
	ToolboxData("<{0}:WebDialogManager runat=server></{0}:WebDialogManager>"),
	DefaultEvent(""),
	DefaultProperty(""),
	ParseChildren(true)
	]
	internal class WebDialogManager : SmartWebControl
	{
		#region Fields

		/// <summary>
		/// The default value of a string property.
		/// </summary>
		private String defaultContentUrl = null;

		/// <summary>
		/// The view-state key for ContentUrl.
		/// </summary>
		private const string ContentUrlId = "ContentUrl"; 
	
		/// <summary>
		/// The default value of a string property.
		/// </summary>
		private String defaultName = null;

		/// <summary>
		/// The view-state key for Name.
		/// </summary>
		private const string NameId = "Name"; 
	
		/// <summary>
		/// The default value of a string property.
		/// </summary>
		private String defaultCaption = null;

		/// <summary>
		/// The view-state key for Caption.
		/// </summary>
		private const string CaptionId = "Caption"; 
	
		/// <summary>
		/// The default value of a int property.
		/// </summary>
		private Int32 defaultFormWidth;

		/// <summary>
		/// The view-state key for FormWidth. Its default is zero.
		/// </summary>
		private const string FormWidthId = "FormWidth"; 
	
		/// <summary>
		/// The default value of a int property.
		/// </summary>
		private Int32 defaultFormHeight;

		/// <summary>
		/// The view-state key for FormHeight. Its default is zero.
		/// </summary>
		private const string FormHeightId = "FormHeight"; 
	
		/// <summary>
		/// The default value of a enum property.
		/// </summary>
		private DialogModality defaultModality = DialogModality.SingleInstanceModal;

		/// <summary>
		/// The view-state key for Modality. Its default is SingleInstanceModal.
		/// </summary>
		private const string ModalityId = "Modality"; 
	

		#endregion Fields

		#region Constructor

		/// <summary>
		/// Read-only. Creates a new instance of the WebDialogManager class.
		/// </summary>
		public WebDialogManager()
		{			
		}

		#endregion //Constructor

		#region CreateSubObject
		/// <summary>
		/// Restores the ClientEvents sub-object by id through the lazy getter.
		/// </summary>
		protected override System.Web.UI.IStateManager CreateSubObject(string id)
		{
			if ("ClientEvents" == id)
			{
				return this.ClientEvents;
			}
			return base.CreateSubObject(id);
		}

		#endregion //CreateSubObject

		#region CreateRenderer

		/// <summary>
		/// Overridden. Creates a new WebDialogManagerRenderer object.
		/// </summary>
		/// <returns>A WebDialogManagerRenderer instance.</returns>
		protected override SmartRenderer CreateRenderer()
		{
			// RenderControlProperties casts the control back to WebDialogManager.
			return new WebDialogManagerRenderer(this);
		}
		#endregion //CreateRenderer
	
		#region OnPreRender
		/// <summary>
		/// The renderer must exist before its PreRender runs.
		/// </summary>
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);

			this.EnsureRenderer();

			renderer.PreRender();
		}
		#endregion //OnPreRender

		#region RenderContents

		/// <summary>
		/// Called before Render to ensure that the renderer is available prior to the render phase.
		/// </summary>
		protected override void RenderContents(HtmlTextWriter writer)
		{
			// This covers rendering without OnPreRender having run first.
			this.EnsureRenderer();

			// The post-data field is written before the content and the create script, the reverse
			// of the activator's order.
			renderer.RenderPostDataField(writer);
	        
			renderer.RenderContents(writer);

			renderer.RenderControlCreate(writer,"WebDialogManager");
		}
		#endregion //RenderContents

		#region Properties

		/// <summary>
		/// Returns or sets the URL that will get loaded into the dialog.
		/// </summary>
		[LocalizedCategory("Behavior")]
		[LocalizedDescription("LC_WebDialogManager_P_ContentUrl")]
		[NotifyParentProperty(true)]
		public string ContentUrl
		{
			get
			{
				// Unset reads as null and is sent to the client as an empty string.
				return base.GetValue(ContentUrlId, this.defaultContentUrl);
			}
			set
			{
				base.SetValue(ContentUrlId, value);
			}
		}

		/// <summary>
		/// Returns or sets the name of the hidden field to persist the dialog (if empty then it isn't persisted).
		/// </summary>
		[LocalizedCategory("Appearance")]
		[LocalizedDescription("LC_WebDialogManager_P_Name")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string Name
		{
			get
			{
				// Unset reads as null even though DefaultValue declares "".
				return base.GetValue(NameId, this.defaultName);
			}
			set
			{
				base.SetValue(NameId, value);
			}
		}

		/// <summary>
		/// Returns or sets the caption shown in the chrome of the dialog.
		/// </summary>
		[LocalizedCategory("Appearance")]
		[LocalizedDescription("LC_WebDialogManager_P_Caption")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string Caption
		{
			get
			{
				// Unset reads as null and is sent as an empty string.
				return base.GetValue(CaptionId, this.defaultCaption);
			}
			set
			{
				base.SetValue(CaptionId, value);
			}
		}

		/// <summary>
		/// Returns or sets the width of the dialog in pixels.
		/// </summary>
		[LocalizedCategory("Appearance")]
		[LocalizedDescription("LC_WebDialogManager_P_FormWidth")]
		[NotifyParentProperty(true)]
		public int FormWidth
		{
			get
			{
				// Without a stored value this returns 0.
				return base.GetValue(FormWidthId, this.defaultFormWidth);
			}
			set
			{
				base.SetValue(FormWidthId, value);
			}
		}

		/// <summary>
		/// Returns or sets the height of the dialog in pixels.
		/// </summary>
		[LocalizedCategory("Appearance")]
		[LocalizedDescription("LC_WebDialogManager_P_FormHeight")]
		[NotifyParentProperty(true)]
		public int FormHeight
		{
			get
			{
				// Without a stored value this returns 0.
				return base.GetValue(FormHeightId, this.defaultFormHeight);
			}
			set
			{
				base.SetValue(FormHeightId, value);
			}
		}

		/// <summary>
		/// Returns or sets the modality of the dialog.
		/// </summary>
		[LocalizedCategory("Behavior")]
		[LocalizedDescription("The mode of the Dialog")]
		[NotifyParentProperty(true)]
		public DialogModality Modality
		{
			get
			{
				// The stored enum, or the default when none is set.
				return base.GetValue(ModalityId, this.defaultModality);
			}
			set
			{
				// The stored value is the enum, which the getter reads back.
				base.SetValue(ModalityId, value);
			}
		}


		/// <summary>
		/// Returns a WebDialogManagerClientEvents instance which allows you to specify client event handlers to events
		/// that are triggered on the client after the WebDialogManager is loaded on the browser and ready for user
		/// interaction. 
		/// </summary>
		/// <remarks>
		/// <p>
		/// Returns a WebDialogManagerClientEvents instance which allows you to specify client event handlers to events
		/// that are triggered on the client after the WebDialogManager is loaded on the browser and ready for user
		/// interaction. 
		/// </p>
		/// </remarks>
		[LocalizedDescription("LC_WebDialogManager_P_ClientEvents")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		public WebDialogManagerClientEvents ClientEvents
		{
	  		get
			{
				// Created once and registered so that the same instance carries the handlers
				// across reads.
				WebDialogManagerClientEvents clientEvents = GetSubObject("ClientEvents") as WebDialogManagerClientEvents;
				if (clientEvents == null)
				{
					// Starts tracking view state only if the owner already is.
					clientEvents = new WebDialogManagerClientEvents(this, base.IsTrackingViewState);
					SetSubObject("ClientEvents", clientEvents);
				}

				return clientEvents;
			}

		}


		#endregion //Properties
	}
	#endregion WebDialogManager

	#region WebDialogManagerClientEvents
	/// <summary>
	/// Allows specification of client event handlers to WebDialogManager client events.
	/// </summary>
	public class WebDialogManagerClientEvents : SmartClientEvents
	{
		#region Private Methods

		/// <summary>Provides an array of string containing the client event names.</summary>
		private static readonly string[] clientNames = new String[] {
			"DialogLoading", "DialogLoaded", "DialogValidating", "DialogValidated", "DialogClosing", "DialogClosed"};

		/// <summary>
		/// Initializes a new instance of the WebDialogManagerClientEvents class.
		/// </summary>
		/// <param name="owner">The sub object's owner object.</param>
		/// <param name="trackViewState">Specifies whether view state changes should be tracked at start.</param>
			internal WebDialogManagerClientEvents(object owner, bool trackViewState) : base(owner, trackViewState) { }

		/// <summary>
		/// Returns the client event names.
		/// </summary>
		/// <returns>An array of strings containing the client event names.</returns>
		protected override string[] GetClientEventNameList() { return WebDialogManagerClientEvents.clientNames; }
   		#endregion //Private Methods

		#region Properties

		/// <summary>
		/// Occurs after the dialog has been created but before it is loaded visually in the browser.
		/// </summary>
		[LocalizedDescription("LC_WebDialogManager_P_DialogLoading")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string DialogLoading
		{
			// Index 0 is "DialogLoading". This list matches the activator's list in order.
			get { return base.GetValue(clientNames[0], String.Empty); }
			set { base.SetValue(clientNames[0], value); }
		}

		/// <summary>
		/// Occurs after the dialog has been rendered.
		/// </summary>
		[LocalizedDescription("LC_WebDialogManager_P_DialogLoaded")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string DialogLoaded
		{
			// Index 1 is "DialogLoaded".
			get { return base.GetValue(clientNames[1], String.Empty); }
			set { base.SetValue(clientNames[1], value); }
		}

		/// <summary>
		/// Occurs before the dialog has been validated due to a user action closing it.
		/// </summary>
		[LocalizedDescription("LC_WebDialogManager_P_DialogValidating")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string DialogValidating
		{
			// Index 2 is "DialogValidating".
			get { return base.GetValue(clientNames[2], String.Empty); }
			set { base.SetValue(clientNames[2], value); }
		}

		/// <summary>
		/// Occurs after the dialog has been validated due to a user action closing it.
		/// </summary>
		[LocalizedDescription("LC_WebDialogManager_P_DialogValidated")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string DialogValidated
		{
			// Index 3 is "DialogValidated".
			get { return base.GetValue(clientNames[3], String.Empty); }
			set { base.SetValue(clientNames[3], value); }
		}

		/// <summary>
		/// Occurs before the dialog is closed.
		/// </summary>
		[LocalizedDescription("LC_WebDialogManager_P_DialogClosing")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string DialogClosing
		{
			// Index 4 is "DialogClosing".
			get { return base.GetValue(clientNames[4], String.Empty); }
			set { base.SetValue(clientNames[4], value); }
		}

		/// <summary>
		/// Occurs after the dialog is closed.
		/// </summary>
		[LocalizedDescription("LC_WebDialogManager_P_DialogClosed")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string DialogClosed
		{
			// Index 5 is "DialogClosed", the last entry.
			get { return base.GetValue(clientNames[5], String.Empty); }
			set { base.SetValue(clientNames[5], value); }
		}

		#endregion //Properties
	}
	#endregion //WebDialogManagerClientEvents

	#region WebDialogManagerRenderer
	/// <summary>
	/// An object used to render the content of a WebDialogManager. 
	/// </summary>
	/// <remarks>
	/// <p>
	/// Renderer object used to render a WebDialog.
	/// </p>
	/// </remarks>
	public class WebDialogManagerRenderer : SmartRenderer
	{
		#region Constructor
		/// <summary>
		/// Initializes a new instance of the WebDialogManagerRenderer class. 
		/// </summary>
		/// <param name="smartWebControl">A WebDialogManager instance for which the renderer needs to be created.</param>
		public WebDialogManagerRenderer(SmartWebControl smartWebControl)
			: base(smartWebControl)
		{

		}
		#endregion //Constructor

		#region Private/Internal methods

		#region RenderControlProperties

		/// <summary>
		/// Renders the control properties to be passed on to the client dialog component constructor.  
		/// </summary>
		/// <param name="propertyList">List of properties to render to the client Component.  Add to this list if you need to pass additional properties.</param>
		/// <param name="buffer">The StringBuilder used to build the startup JavaScript.  Note: The Renderer uses this
		/// object to render the primary properties contributed by the owning WebDialogManager instance.  If you have a primary
		/// object makeup that is not dependant on the number of contributed properties, you ould build that in this method.</param>
		protected override void RenderControlProperties(ArrayList propertyList, StringBuilder buffer)
		{
			// The argument order is content URL, caption, width, height, modality, the same as the
			// activator's.
			if (((WebDialogManager)this.smartWebControl).ContentUrl != null)
			{
				propertyList.Add(((WebDialogManager)this.smartWebControl).ContentUrl.ToString());
			}
			else
			{
				propertyList.Add(String.Empty);
			}

			// A null caption becomes an empty string so the positions stay fixed.
			if (((WebDialogManager)this.smartWebControl).Caption != null)
			{
				propertyList.Add(((WebDialogManager)this.smartWebControl).Caption.ToString());
			}
			else
			{
				propertyList.Add(String.Empty);
			}

			// Width and height of 0 are sent as they are when unset.
			propertyList.Add(((WebDialogManager)this.smartWebControl).FormWidth);
			propertyList.Add(((WebDialogManager)this.smartWebControl).FormHeight);

			propertyList.Add(((WebDialogManager)this.smartWebControl).Modality);


	
			// The base arguments follow these five.
			base.RenderControlProperties(propertyList, buffer);
		}
		#endregion //RenderControlProperties

		#endregion //Private/Internal methods

		#region RenderContents

		/// <summary>
		/// Renders the html for the control.
		/// </summary>
		/// <param name="writer"></param>
		public override void RenderContents(HtmlTextWriter writer)
		{
			// At run time this writes nothing. In the designer it writes the control name so the
			// control can be seen on the design surface.
			if ((this.Page.Site != null) && this.Page.Site.DesignMode)
			{
				writer.Write("WebDialogManager");
			}
		}
		#endregion //RenderContents
	}
	#endregion WebDialogManagerRenderer
}
