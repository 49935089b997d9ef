/*
 * Exposes only the Appointment entries of a schedule's activities collection as an ICollection,
 * without storing them. Each enumeration walks scheduleInfo.Activities through
 * AppointmentEnumerator, which skips every other activity type. Count and CopyTo both use that
 * enumerator, so their results follow the live activities list.
 */
using System;
using System.Collections;


namespace Infragistics.WebUI.WebSchedule
{
	/// <summary>
	/// Represents the collection of appointments.
	/// </summary>
	public class AppointmentsCollection : ICollection
	{
		#region Constructors
		public AppointmentsCollection( WebScheduleInfo scheduleInfo )
		{
			this.scheduleInfo = scheduleInfo;
			this.count = 0;
			this.versionNumber = 0;
		}
		#endregion constructors

		#region private members

		private WebScheduleInfo scheduleInfo;
		private int count;
		private int versionNumber;
		#endregion private members

		#region Interface methods
		#region Count
		public int Count
		{
			get
			{
				// When versionNumber differs from the activities collection's Version, the count
				// is rebuilt by a full pass of the enumerator; otherwise the cached count is
				// returned.
				if ( versionNumber != scheduleInfo.Activities.Version )
				{
					count = 0;
					AppointmentEnumerator enumerator = (AppointmentEnumerator)this.GetEnumerator( );
					while ( enumerator.MoveNext() )
						count++;
				}
				return count;
			}
		}
		#endregion Count

		#region CopyTo
		public void CopyTo( Array array, int index )
		{
			// Copying happens only if every appointment fits from index onward; otherwise the
			// array is left unchanged and no exception is raised.
			if ( ( index + this.Count ) <= array.Length )
			{
				int pos = index;
				AppointmentEnumerator enumerator = ( AppointmentEnumerator )this.GetEnumerator( );
				while ( enumerator.MoveNext() )
				{
					array.SetValue( enumerator.Current, pos );
					pos++;
				}
			}
		}
		#endregion CopyTo

		#region IsSynchronized
		public bool IsSynchronized
		{
			get
			{
				return false;
			}
		}
		#endregion IsSynchronized

		#region SyncRoot
		public object SyncRoot
		{
			get
			{
				return null;
			}
		}
		#endregion SyncRoot
		#region GetEnumerator
		public IEnumerator GetEnumerator()
		{
			return new AppointmentEnumerator( this.scheduleInfo.Activities );
		}
		#endregion GetEnumerator

		#endregion Interface methods
	}

	/// <summary>
	/// Enumerates the appointments collection.
	/// </summary>
	public class AppointmentEnumerator : IEnumerator
	{
		#region Constructors
		internal AppointmentEnumerator( ActivitiesCollection Activities )
		{
			this.activities = Activities;
		}
		#endregion Constructors

		#region private members
		private ActivitiesCollection activities;
		private int position = -1;
		#endregion private members

		#region interface methods
		public object Current
		{
			get
			{
				return (Appointment)this.activities[position];
			}
		}

		public void Reset()
		{
			position = -1;
		}

		public bool MoveNext()
		{
			// The check matches the exact runtime type, so subclasses of Appointment are skipped
			// too. For example, with [Appointment, other, Appointment], the second call moves
			// position from 0 past 1 to 2.
			while (position < this.activities.Count-1 && this.activities[position+1].GetType() != typeof(Appointment) )
				position++;

			// After the skip loop, position+1 is an Appointment unless the end was reached, in
			// which case false is returned.
			if (position < this.activities.Count - 1)
			{
				position++;
				return true;
			}

			return false;
		}
		#endregion interface methods
	}
}
