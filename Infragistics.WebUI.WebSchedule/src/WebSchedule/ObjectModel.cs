namespace Infragistics.WebUI.WebSchedule
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using Infragistics.WebUI.Shared;

	/// <summary>Event data of an activity that was added, updated or deleted.</summary>
	public class ActivityEventArgs : EventArgs
	{
		private Activity activity;
		private string source;

		public ActivityEventArgs(Activity activity, string source)
		{
			this.activity = activity;
			this.source = source;
		}

		public Activity Activity { get { return this.activity; } }

		public string Source { get { return this.source; } }
	}

	internal delegate void WebScheduleInfoConnectedEventHandler(object sender, WebScheduleInfoConnectedEventArgs e);

	/// <summary>The window of time whose activities a schedule loads and renders.</summary>
	public class FrameInterval
	{
		private WebScheduleInfo scheduleInfo;
		private SmartDate startDateUtc;
		private SmartDate endDateUtc;

		/// <summary>Makes the window from its start and end in the schedule's time zone.</summary>
		public FrameInterval(WebScheduleInfo scheduleInfo, SmartDate startDate, SmartDate endDate)
		{
			this.scheduleInfo = scheduleInfo;
			this.StartDate = startDate;
			this.EndDate = endDate;
		}

		public SmartDate StartDateUTC
		{
			get { return this.startDateUtc; }
			set { this.startDateUtc = value; }
		}

		public SmartDate EndDateUTC
		{
			get { return this.endDateUtc; }
			set { this.endDateUtc = value; }
		}

		/// <summary>The start in the schedule's time zone.</summary>
		public SmartDate StartDate
		{
			get { return this.ToLocal(this.startDateUtc); }
			set { this.startDateUtc = this.ToUtc(value); }
		}

		/// <summary>The end in the schedule's time zone.</summary>
		public SmartDate EndDate
		{
			get { return this.ToLocal(this.endDateUtc); }
			set { this.endDateUtc = this.ToUtc(value); }
		}

		private SmartDate ToLocal(SmartDate utc)
		{
			return this.scheduleInfo == null ? utc : this.scheduleInfo.ConvertUtcToTimeZoneTime(utc);
		}

		private SmartDate ToUtc(SmartDate local)
		{
			return this.scheduleInfo == null ? local : this.scheduleInfo.ConvertTimeZoneTimeToUtc(local);
		}
	}

	/// <summary>Event data of <see cref="WebScheduleInfo.FrameIntervalChanging"/>; a view that set the window reports Updated.</summary>
	public class FrameIntervalChangingEventArgs : EventArgs
	{
		private FrameInterval frameInterval;
		private bool updated;

		public FrameIntervalChangingEventArgs(FrameInterval frameInterval)
		{
			this.frameInterval = frameInterval;
		}

		public FrameInterval FrameInterval { get { return this.frameInterval; } }

		public bool Updated
		{
			get { return this.updated; }
			set { this.updated = value; }
		}
	}

	/// <summary>A person or room whose activities a schedule shows.</summary>
	public class Resource : WebDataObject
	{
		/// <summary>The key of the resource that activities with no resource belong to.</summary>
		public const string UnassignedResourceKey = "-999";

		public Resource()
		{
		}

		public Resource(string key, string name)
		{
			this.Key = key;
			this.Name = name;
		}

		public string Name
		{
			get { return this.GetValue("Name", string.Empty); }
			set { this.SetValue("Name", value); }
		}

		public bool Visible
		{
			get { return this.GetValue("Visible", true); }
			set { this.SetValue("Visible", value); }
		}

		/// <summary>Whether the resource's activities remind; Default leaves it to the activity.</summary>
		public DefaultableBoolean EnableReminders
		{
			get { return this.GetValue("EnableReminders", DefaultableBoolean.Default); }
			set { this.SetValue("EnableReminders", value); }
		}

		public bool IsUnassigned
		{
			get { return this.Key == UnassignedResourceKey; }
		}
	}

	/// <summary>The resources of a schedule, found by index or key.</summary>
	public class ResourcesCollection : WebDataObjectsCollection
	{
		private Resource unassigned;

		public Resource this[int index]
		{
			get { return (Resource)this.GetItem(index); }
		}

		/// <summary>The resource of the key; null when there is none.</summary>
		public Resource this[string key]
		{
			get
			{
				if (key == null)
					return null;
				foreach (Resource resource in this.InnerList)
					if (resource.Key == key)
						return resource;
				return null;
			}
		}

		public Resource Add(Resource resource)
		{
			this.InternalAdd(resource);
			return resource;
		}

		public bool ContainsKey(string key)
		{
			return this[key] != null;
		}

		/// <summary>The resource of unassigned activities: the one in the list, else one made once.</summary>
		public Resource UnassignedResource
		{
			get
			{
				Resource resource = this[Resource.UnassignedResourceKey];
				if (resource != null)
					return resource;
				if (this.unassigned == null)
					this.unassigned = new Resource(Resource.UnassignedResourceKey, string.Empty);
				return this.unassigned;
			}
		}

		public override WebObjectBase CreateObjectType(int index)
		{
			return new Resource();
		}
	}

	/// <summary>A reminder put off: the activity's key, for how long, and when it was last snoozed (time since 1970-01-01).</summary>
	public class Snooze
	{
		private string activityKey;
		private TimeSpan interval;
		private TimeSpan lastSnooze;

		public Snooze(string activityKey, TimeSpan interval, TimeSpan lastSnooze)
		{
			this.activityKey = activityKey;
			this.interval = interval;
			this.lastSnooze = lastSnooze;
		}

		public string ActivityKey { get { return this.activityKey; } }

		public TimeSpan Interval { get { return this.interval; } }

		public TimeSpan LastSnooze { get { return this.lastSnooze; } }
	}

	/// <summary>An occurrence of a recurring appointment that was moved, changed or removed.</summary>
	public class AppointmentVariance : Appointment, IVariance
	{
		private const string IsRemovedId = "IsRemoved";

		public AppointmentVariance(WebScheduleInfo scheduleInfo, Recurrence recurrence) : base(recurrence)
		{
			this.InitScheduleInfo(scheduleInfo);
			this.Kind = ActivityKind.Variance;
		}

		/// <summary>The start, in UTC, of the occurrence this variance replaces.</summary>
		public new SmartDate OriginalStartDateTimeUtc
		{
			get { return base.OriginalStartDateTimeUtc; }
			set { this.SetValue(OriginalStartDateTimeUtcId, value); }
		}

		/// <summary>The replaced occurrence's start in the schedule's time zone.</summary>
		public SmartDate OriginalStartDateTime
		{
			get
			{
				SmartDate utc = this.OriginalStartDateTimeUtc;
				return utc == null || this.ScheduleInfo == null ? utc : this.ScheduleInfo.ConvertUtcToTimeZoneTime(utc);
			}
			set
			{
				this.OriginalStartDateTimeUtc = value == null || this.ScheduleInfo == null ? value : this.ScheduleInfo.ConvertTimeZoneTimeToUtc(value);
			}
		}

		/// <summary>Whether the occurrence was deleted rather than changed.</summary>
		public bool IsRemoved
		{
			get { return this.GetValue(IsRemovedId, false); }
			set { this.SetValue(IsRemovedId, value); }
		}
	}

	/// <summary>The variances of one recurrence, found by the start of the occurrence they replace.</summary>
	public class VariancesCollection : WebDataObjectsCollection
	{
		private Recurrence recurrence;

		public VariancesCollection(Recurrence recurrence)
		{
			this.recurrence = recurrence;
			this.Owner = recurrence;
		}

		public AppointmentVariance Add(AppointmentVariance variance)
		{
			this.InternalAdd(variance);
			this.recurrence.BumpVariancesVersion();
			return variance;
		}

		public AppointmentVariance this[int index]
		{
			get { return (AppointmentVariance)this.GetItem(index); }
		}

		/// <summary>The variance of the occurrence starting at the UTC time (or on the UTC day, for a date alone); null when there is none.</summary>
		public AppointmentVariance this[SmartDate originalStartDateTimeUtc]
		{
			get
			{
				if (originalStartDateTimeUtc == null)
					return null;
				bool dayOnly = originalStartDateTimeUtc.TimeOfDay == TimeSpan.Zero;
				foreach (AppointmentVariance variance in this.InnerList)
				{
					SmartDate original = variance.OriginalStartDateTimeUtc;
					if (original == null)
						continue;
					if (original == originalStartDateTimeUtc || (dayOnly && original.Date == originalStartDateTimeUtc))
						return variance;
				}
				return null;
			}
		}

		public override WebObjectBase CreateObjectType(int index)
		{
			return new AppointmentVariance(this.recurrence.ScheduleInfo, this.recurrence);
		}
	}

	/// <summary>What a data provider is asked to do.</summary>
	public enum DataOperation
	{
		Fetch,
		Add,
		Update,
		Delete
	}

	/// <summary>
	/// What a schedule hands its data provider: the schedule, the window to read, the active and
	/// visible resources, and for an update the changed activity and the operation.
	/// </summary>
	public class DataContext
	{
		private WebScheduleInfo scheduleInfo;
		private DataOperation operation;
		private Activity activity;

		public DataContext(WebScheduleInfo scheduleInfo, DataOperation operation, Activity activity)
		{
			this.scheduleInfo = scheduleInfo;
			this.operation = operation;
			this.activity = activity;
		}

		public WebScheduleInfo ScheduleInfo { get { return this.scheduleInfo; } }

		public FrameInterval FrameInterval { get { return this.scheduleInfo.FrameInterval; } }

		public Resource ActiveResource { get { return this.scheduleInfo.ActiveResource; } }

		public ResourcesCollection VisibleResources { get { return this.scheduleInfo.VisibleResources; } }

		public DataOperation Operation { get { return this.operation; } }

		/// <summary>The activity added, updated or deleted; null for a fetch.</summary>
		public Activity Activity { get { return this.activity; } }

		/// <summary>The recurrence of the changed activity, if it has one.</summary>
		public Recurrence Recurrence { get { return this.activity == null ? null : this.activity.Recurrence; } }
	}
}
