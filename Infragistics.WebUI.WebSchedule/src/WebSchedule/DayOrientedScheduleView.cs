/*
 * Adds to the schedule view base the appearance settings shared by views laid out by days: eight
 * Style properties and two format strings. Each Style is kept under a string key through
 * GetSubObject and SetSubObject, and is created and initialized on the first read of its property.
 * Its ShouldSerialize and Reset methods read the stored object directly, so that checking or
 * resetting never creates one. The format strings go through GetValue and SetValue under their own
 * keys, with an empty string as the default.
 */
namespace Infragistics.WebUI.WebSchedule
{
	using System.ComponentModel;
	using System.Web.UI;
	using Infragistics.WebUI.Shared;
	using Style = Infragistics.WebUI.Shared.Style;

	/// <summary>
	/// Base of the views laid out by days (week and month): the styles of their captions, day
	/// headers, days and all-day events, and the formats of day headers and time labels. Licensed
	/// through <see cref="WebScheduleViewBase"/>.
	/// </summary>
	public abstract class DayOrientedScheduleView : WebScheduleViewBase
	{
		/// <summary>
		/// Each format string must have its own key; if both used one key, they would share one
		/// stored value.
		/// </summary>
		private const string DayHeaderFormatStringId = "DayHeaderFormatString";
		private const string TimeLabelFormatStringId = "TimeLabelFormatString";

		/// <summary>
		/// The getter, ShouldSerialize method and Reset method of the caption header style must all
		/// use this one key; each of the other seven styles below has its own key used the same
		/// way.
		/// </summary>
		private const string CaptionHeaderStyleId = "CaptionHeaderStyle";

		[LocalizedCategory("LC_Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter)), PersistenceMode(PersistenceMode.InnerProperty)]
		public Style CaptionHeaderStyle
		{
			get
			{
				// The as cast gives null both when nothing is stored and when the stored object is
				// not a Style; in either case a new style is made.
				Style style = this.GetSubObject(CaptionHeaderStyleId) as Style;
				if (style == null)
				{
					style = new Style();
					// The style is initialized under its key before it is stored, so later reads
					// return this same instance without repeating the setup.
					this.InitializeStyle(CaptionHeaderStyleId, style);
					this.SetSubObject(CaptionHeaderStyleId, style);
				}
				return style;
			}
		}

		/// <summary>
		/// Follows the ShouldSerialize naming that designers use to decide whether to persist a
		/// property. It reads the store rather than the property, because the getter would create a
		/// style only to test it. A style that was never created reaches Style.HasData as null.
		/// </summary>
		protected bool ShouldSerializeCaptionHeaderStyle()
		{
			return Infragistics.WebUI.Shared.Style.HasData(this.GetSubObject(CaptionHeaderStyleId) as Style);
		}

		/// <summary>
		/// Follows the matching Reset naming. When no style was ever created there is nothing to
		/// clear, so it returns without calling UpdateDesigner.
		/// </summary>
		public void ResetCaptionHeaderStyle()
		{
			Style style = this.GetSubObject(CaptionHeaderStyleId) as Style;
			if (style == null)
				return;
			style.Reset();
			// Passes the style's key to UpdateDesigner only after the style has been cleared.
			this.UpdateDesigner(CaptionHeaderStyleId);
		}

		private const string DayHeaderStyleId = "DayHeaderStyle";

		[LocalizedCategory("LC_Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter)), PersistenceMode(PersistenceMode.InnerProperty)]
		public Style DayHeaderStyle
		{
			get
			{
				// Same lazy pattern as CaptionHeaderStyle under its own key; each style property
				// below repeats it.
				Style style = this.GetSubObject(DayHeaderStyleId) as Style;
				if (style == null)
				{
					style = new Style();
					this.InitializeStyle(DayHeaderStyleId, style);
					this.SetSubObject(DayHeaderStyleId, style);
				}
				return style;
			}
		}

		protected bool ShouldSerializeDayHeaderStyle()
		{
			return Infragistics.WebUI.Shared.Style.HasData(this.GetSubObject(DayHeaderStyleId) as Style);
		}

		public void ResetDayHeaderStyle()
		{
			Style style = this.GetSubObject(DayHeaderStyleId) as Style;
			if (style == null)
				return;
			style.Reset();
			this.UpdateDesigner(DayHeaderStyleId);
		}

		private const string DayStyleId = "DayStyle";

		[LocalizedCategory("LC_Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter)), PersistenceMode(PersistenceMode.InnerProperty)]
		public Style DayStyle
		{
			get
			{
				// The same key must appear in the getter, ShouldSerializeDayStyle and
				// ResetDayStyle; a typo in one of them would split the style across two entries.
				Style style = this.GetSubObject(DayStyleId) as Style;
				if (style == null)
				{
					style = new Style();
					this.InitializeStyle(DayStyleId, style);
					this.SetSubObject(DayStyleId, style);
				}
				return style;
			}
		}

		protected bool ShouldSerializeDayStyle()
		{
			return Infragistics.WebUI.Shared.Style.HasData(this.GetSubObject(DayStyleId) as Style);
		}

		public void ResetDayStyle()
		{
			Style style = this.GetSubObject(DayStyleId) as Style;
			if (style == null)
				return;
			style.Reset();
			this.UpdateDesigner(DayStyleId);
		}

		private const string TodayStyleId = "TodayStyle";

		[LocalizedCategory("LC_Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter)), PersistenceMode(PersistenceMode.InnerProperty)]
		public Style TodayStyle
		{
			get
			{
				Style style = this.GetSubObject(TodayStyleId) as Style;
				if (style == null)
				{
					style = new Style();
					this.InitializeStyle(TodayStyleId, style);
					this.SetSubObject(TodayStyleId, style);
				}
				return style;
			}
		}

		protected bool ShouldSerializeTodayStyle()
		{
			return Infragistics.WebUI.Shared.Style.HasData(this.GetSubObject(TodayStyleId) as Style);
		}

		public void ResetTodayStyle()
		{
			Style style = this.GetSubObject(TodayStyleId) as Style;
			if (style == null)
				return;
			style.Reset();
			this.UpdateDesigner(TodayStyleId);
		}

		private const string TodayHeaderStyleId = "TodayHeaderStyle";

		[LocalizedCategory("LC_Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter)), PersistenceMode(PersistenceMode.InnerProperty)]
		public Style TodayHeaderStyle
		{
			get
			{
				Style style = this.GetSubObject(TodayHeaderStyleId) as Style;
				if (style == null)
				{
					style = new Style();
					this.InitializeStyle(TodayHeaderStyleId, style);
					this.SetSubObject(TodayHeaderStyleId, style);
				}
				return style;
			}
		}

		protected bool ShouldSerializeTodayHeaderStyle()
		{
			return Infragistics.WebUI.Shared.Style.HasData(this.GetSubObject(TodayHeaderStyleId) as Style);
		}

		public void ResetTodayHeaderStyle()
		{
			Style style = this.GetSubObject(TodayHeaderStyleId) as Style;
			if (style == null)
				return;
			style.Reset();
			this.UpdateDesigner(TodayHeaderStyleId);
		}

		private const string ActiveDayStyleId = "ActiveDayStyle";

		[LocalizedCategory("LC_Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter)), PersistenceMode(PersistenceMode.InnerProperty)]
		public Style ActiveDayStyle
		{
			get
			{
				Style style = this.GetSubObject(ActiveDayStyleId) as Style;
				if (style == null)
				{
					style = new Style();
					this.InitializeStyle(ActiveDayStyleId, style);
					this.SetSubObject(ActiveDayStyleId, style);
				}
				return style;
			}
		}

		protected bool ShouldSerializeActiveDayStyle()
		{
			return Infragistics.WebUI.Shared.Style.HasData(this.GetSubObject(ActiveDayStyleId) as Style);
		}

		public void ResetActiveDayStyle()
		{
			Style style = this.GetSubObject(ActiveDayStyleId) as Style;
			if (style == null)
				return;
			style.Reset();
			this.UpdateDesigner(ActiveDayStyleId);
		}

		private const string ActiveDayHeaderStyleId = "ActiveDayHeaderStyle";

		[LocalizedCategory("LC_Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter)), PersistenceMode(PersistenceMode.InnerProperty)]
		public Style ActiveDayHeaderStyle
		{
			get
			{
				Style style = this.GetSubObject(ActiveDayHeaderStyleId) as Style;
				if (style == null)
				{
					style = new Style();
					this.InitializeStyle(ActiveDayHeaderStyleId, style);
					this.SetSubObject(ActiveDayHeaderStyleId, style);
				}
				return style;
			}
		}

		protected bool ShouldSerializeActiveDayHeaderStyle()
		{
			return Infragistics.WebUI.Shared.Style.HasData(this.GetSubObject(ActiveDayHeaderStyleId) as Style);
		}

		public void ResetActiveDayHeaderStyle()
		{
			Style style = this.GetSubObject(ActiveDayHeaderStyleId) as Style;
			if (style == null)
				return;
			style.Reset();
			this.UpdateDesigner(ActiveDayHeaderStyleId);
		}

		private const string AllDayEventStyleId = "AllDayEventStyle";

		[LocalizedCategory("LC_Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter)), PersistenceMode(PersistenceMode.InnerProperty)]
		public Style AllDayEventStyle
		{
			get
			{
				// A new style property would copy this getter, its ShouldSerialize and Reset
				// methods, and add a key constant of its own.
				Style style = this.GetSubObject(AllDayEventStyleId) as Style;
				if (style == null)
				{
					style = new Style();
					this.InitializeStyle(AllDayEventStyleId, style);
					this.SetSubObject(AllDayEventStyleId, style);
				}
				return style;
			}
		}

		protected bool ShouldSerializeAllDayEventStyle()
		{
			return Infragistics.WebUI.Shared.Style.HasData(this.GetSubObject(AllDayEventStyleId) as Style);
		}

		public void ResetAllDayEventStyle()
		{
			Style style = this.GetSubObject(AllDayEventStyleId) as Style;
			if (style == null)
				return;
			style.Reset();
			this.UpdateDesigner(AllDayEventStyleId);
		}

		/// <summary>Format of the day headers; "" for the culture's long date without its year.</summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]
		public string DayHeaderFormatString
		{
			// Returns string.Empty when nothing is stored under the key. This matches
			// DefaultValue(""), so designers treat an unset value and an empty one alike.
			get { return this.GetValue(DayHeaderFormatStringId, string.Empty); }
			// Stores the value as given, null included; the format is not checked here.
			set { this.SetValue(DayHeaderFormatStringId, value); }
		}

		/// <summary>Format of the time labels; "" for the schedule's time display format.</summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]
		public string TimeLabelFormatString
		{
			// Same empty default as DayHeaderFormatString, read under its own key.
			get { return this.GetValue(TimeLabelFormatStringId, string.Empty); }
			set { this.SetValue(TimeLabelFormatStringId, value); }
		}
	}
}
