namespace Infragistics.WebUI.Data
{
	using System;
	using System.Data;
	using Infragistics.WebUI.WebSchedule;

	/// <summary>
	/// Event data of <see cref="WebScheduleDbProvider.DataProviderError"/>: what failed, the
	/// exception, the activity being stored (null for a fetch), and what the provider does next.
	/// </summary>
	public class DataProviderErrorEventArgs : EventArgs
	{
		private ErrorCondition errorCondition;
		private Exception exception;
		private Activity activity;
		internal RecoveryStatus recoveryStatus;

		internal DataProviderErrorEventArgs(ErrorCondition errorCondition, Exception exception, Activity activity, RecoveryStatus recoveryStatus)
		{
			this.errorCondition = errorCondition;
			this.exception = exception;
			this.activity = activity;
			this.recoveryStatus = recoveryStatus;
		}

		public ErrorCondition ErrorCondition { get { return this.errorCondition; } }

		public Exception Exception { get { return this.exception; } }

		public Activity Activity { get { return this.activity; } }
	}

	/// <summary>
	/// Event data of the Initialize* events: the row read, and the object made for it. A handler
	/// may set the object to one of its own type before the provider fills it.
	/// </summary>
	public class InitializeActivityEventArgs : EventArgs
	{
		private IDataRecord record;
		private Activity activity;

		internal InitializeActivityEventArgs(IDataRecord record, Activity activity)
		{
			this.record = record;
			this.activity = activity;
		}

		public IDataRecord Record { get { return this.record; } }

		public Activity Activity
		{
			get { return this.activity; }
			set { this.activity = value; }
		}
	}

	/// <summary>Event data of <see cref="WebScheduleDbProvider.InitializeRecurrence"/>: the row read and the recurrence filled from it.</summary>
	public class InitializeRecurrenceEventArgs : EventArgs
	{
		private IDataRecord record;
		private Recurrence recurrence;

		internal InitializeRecurrenceEventArgs(IDataRecord record, Recurrence recurrence)
		{
			this.record = record;
			this.recurrence = recurrence;
		}

		public IDataRecord Record { get { return this.record; } }

		public Recurrence Recurrence { get { return this.recurrence; } }
	}

	/// <summary>Event data of <see cref="WebScheduleDbProvider.InitializeResource"/>.</summary>
	public class InitializeResourceEventArgs : EventArgs
	{
		private IDataRecord record;
		private Resource resource;

		internal InitializeResourceEventArgs(IDataRecord record, Resource resource)
		{
			this.record = record;
			this.resource = resource;
		}

		public IDataRecord Record { get { return this.record; } }

		public Resource Resource
		{
			get { return this.resource; }
			set { this.resource = value; }
		}
	}
}
