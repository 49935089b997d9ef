/*
 * Adds subject, location, description and a stored timestamp to the activity, and builds the two
 * recurrence-derived kinds. CreateOccurrence returns an AppointmentOccurrence for the attached
 * recurrence. CreateVariance, allowed only on a recurrence root, returns a variance that has
 * already been added to the recurrence's Variances. An AppointmentOccurrence shares its root's
 * DataKey and reads its subject, location, description, all-day flag, duration and reminder flag
 * from the recurrence's root activity, keeping its own start time.
 */
namespace Infragistics.WebUI.WebSchedule
{
	using System;
	using System.Drawing.Design;
	using System.Text;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Web;
	using System.Web.UI;
	using Infragistics.WebUI.WebSchedule;
	using Infragistics.WebUI.Shared;
	using System.Diagnostics;

	
	/// <summary>
	/// Summary description for Appointment.
	/// </summary>
	public class Appointment: Activity
	{
		protected	const	string	SubjectId				= "Subject";
		protected	const	string	LocationId				= "Location";
		protected	const	string	DescriptionId			= "Description";

		protected	const	string	defaultLocation			= "";
		protected	const	string	defaultDescription		= "";

        private static string DefaultSubject
        {
            get
            {
                // Fetched from the localized resources on each read of an unset Subject.
                return SR.GetString("DefaultAppointmentSubject");

            }
        }

		// constructor for Appointment
		public Appointment(WebScheduleInfo owningScheduleInfo) : base(owningScheduleInfo)
		{
			// intentionally left blank
		}
	
		internal Appointment(WebScheduleInfo scheduleInfo, string ownerKey, SmartDate startDateTimeUtc, TimeSpan duration)
			: base(scheduleInfo, ownerKey, startDateTimeUtc, duration)
		{
			// intentionally left blank
		}
		internal Appointment(WebScheduleInfo scheduleInfo, string ownerKey, SmartDate startDateTimeUtc, TimeSpan duration, 
			string subject)
			: base(scheduleInfo, ownerKey, startDateTimeUtc, duration)
		{
			this.Subject = subject;
		}
	
		/// <summary>
		/// Appointment constructor used to create a prototype occurrence.
		/// </summary>
		/// <param name="recurrence"></param>
		internal Appointment(Recurrence recurrence) : base(recurrence)
		{
			// intentionally left blank
		}

		public override Activity CreateOccurrence(SmartDate startDateTime)
		{
			// Needs an attached Recurrence. The given value is stored as the occurrence's UTC
			// start.
			return new AppointmentOccurrence(this.Recurrence, 
				startDateTime);
		}

		public override Activity CreateVariance(SmartDate originalStartDateTimeUtc, SmartDate newStartDateTimeUtc)
		{
			if (this.Kind ==  ActivityKind.RecurrenceRoot) 
			{
				// A null argument leaves the matching value unset. The original start is written
				// both through IVariance and through the variance's own property.
				AppointmentVariance variance = new AppointmentVariance(ScheduleInfo, this.Recurrence);
				if (originalStartDateTimeUtc != null) 
				{
					((IVariance)variance).OriginalStartDateTimeUtc = variance.OriginalStartDateTimeUtc = originalStartDateTimeUtc;
				}
				if (newStartDateTimeUtc != null) 
				{
					variance.StartDateTimeUtc =  newStartDateTimeUtc;
				}
				if (this.Recurrence != null) 
				{
					// The variance joins the recurrence's Variances and takes its key. A non-empty
					// key does not trigger the old-key save in the RecurrenceKey setter.
					this.Recurrence.Variances.Add(variance);
					variance.RecurrenceKey = this.Recurrence.Key;
				}
				return variance;
			}
			else
			{
                throw new InvalidOperationException(SR.GetString("E_ActivityKind"));
			}			
		}
		/// <summary>The version stamp of the stored record, written to the client as 16 hex digits.</summary>
		[Browsable(false)]
		public long Timestamp
		{
			// Reads 0 when no value is stored.
			get { return this.GetValue(TimestampId, 0L); }
			set { this.SetValue(TimestampId, value); }
		}

		private const string TimestampId = "Timestamp";

		#region Appointment API
		[
		 LocalizedDescription("LD_Appointment_P_Subject"),
		 LocalizedCategory("LC_Appearance"),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		]
		public virtual string Subject
		{
			get { return this.GetValue(SubjectId, DefaultSubject); }
			set { this.SetValue(SubjectId, value);}
		}

		[
		 LocalizedDescription("LD_Appointment_P_Location"),
		 LocalizedCategory("LC_Appearance"),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		]
		public virtual string Location
		{
			get { return this.GetValue(LocationId, defaultLocation); }
			set { this.SetValue(LocationId, value);}
		}

		[     
		 LocalizedDescription("LD_Appointment_P_Description"),
		 LocalizedCategory("LC_Appearance"),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		]
		public virtual string Description
		{
			get { return this.GetValue(DescriptionId, defaultDescription); }
			set { this.SetValue(DescriptionId, value);}
		}
		#endregion
	}

	/// <summary>
	/// Each override replaces only the getter, and the inherited setters are unchanged. The text
	/// getters need the root to be an Appointment.
	/// </summary>
	internal class AppointmentOccurrence : Appointment
	{
		internal AppointmentOccurrence(Recurrence recurrence, SmartDate startDateTimeUtc) 
			: base (recurrence)
		{
			// The occurrence keeps its own UTC start, is marked as an Occurrence, and takes the
			// root's DataKey.
			this.StartDateTimeUtc = startDateTimeUtc;
			this.Kind = ActivityKind.Occurrence;
			this.DataKey = recurrence.RootActivity.DataKey;
		}

		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		LocalizedDescription("LD_Appointment_P_Subject"),
		LocalizedCategory("LC_Appearance")
		]
		public override string Subject
		{
			get 
			{
				// The cast gives null when the root is not an Appointment.
				Appointment root = this.Recurrence.RootActivity as Appointment;
				return root.Subject;
			}
		}

		[
		LocalizedCategory("LC_Appearance"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		LocalizedDescription("LD_Appointment_P_Location")
		]
		public override string Location
		{
			get
			{
				Appointment root = this.Recurrence.RootActivity as Appointment;
				return root.Location;
			}
		}

		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		LocalizedDescription("LD_Appointment_P_Description"),
		LocalizedCategory("LC_Appearance")
		]
		public override string Description
		{
			get 
			{
				Appointment root = this.Recurrence.RootActivity as Appointment;
				return root.Description;
			}
		}

		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_Appointment_P_AllDayEvent")
		]
		public override bool AllDayEvent
		{
			get
			{
				return this.Recurrence.RootActivity.AllDayEvent;
			}
		}

		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		LocalizedDescription("LD_Appointment_P_Duration"),
		LocalizedCategory("LC_Appearance")]
		public override TimeSpan Duration
		{
			get
			{
				// The end getters add Duration to the start, so an occurrence's end is its own
				// start plus the root's duration.
				return this.Recurrence.RootActivity.Duration;
			}
		}

		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_Appointment_P_EnableReminder")
		]
		public override bool EnableReminder
		{
			get
			{
				return this.Recurrence.RootActivity.EnableReminder;
			}
		}

	}
}
