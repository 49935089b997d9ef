using System.Collections;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.WebSchedule
{
	/// <summary>
	/// Represents a subset of appointments.
	/// </summary>
	/// <seealso cref="Appointment"/>
	public class AppointmentsSubsetCollection: ActivitiesSubsetCollection
	{
		/// <summary>
		/// Once set, the mark is never cleared anywhere in this class.
		/// </summary>
		private bool marked;

		public AppointmentsSubsetCollection( WebScheduleInfo scheduleInfo ) : base( scheduleInfo )
		{}


		public Appointment this[ int index ]  
		{  
			get  
			{  
				// The cast throws if an activity in the subset is not an Appointment.
				return ( Appointment ) this.GetItem( index );  
			}
		}

		/// <summary>
		/// Returns an enumerator object used to iterate through the appointments contained in the collection.
		/// </summary>
		/// <returns>An enumerator object used to iterate through the appointments contained in the collection.</returns>
		public AppointmentSubsetEnumerator GetEnumerator( )
		{
			return new AppointmentSubsetEnumerator( this );
		}

		#region Marking the collection

		#region IsMarked

		internal bool IsMarked
		{
			get
			{
				return this.marked;
			}
		}

		#endregion IsMarked

		#region Mark

		/// <summary>
		/// One-way: Mark only sets the flag, there is no way to unset it.
		/// </summary>
		internal void Mark()
		{
			this.marked = true;
		}

		#endregion Mark

		#endregion Marking the collection
	}
	/// <summary>
	///  A class used as an enumerator for the AppointmentsSubset collection.
	/// </summary>
	public class AppointmentSubsetEnumerator : WebObjectsEnumeratorBase
	{
		#region Constructor

		internal AppointmentSubsetEnumerator( AppointmentsSubsetCollection appointmentsSubset ) : base ( appointmentsSubset ) { }

		#endregion Constructor

		#region Properties

		#region Current
		/// <summary>
		/// Gets the element at the current position of the enumerator object.
		/// </summary>
		public Appointment Current 
		{
			get 
			{
				return ( Appointment ) ( ( IEnumerator ) this ).Current;
			}
		}

		#endregion Current

		#endregion Properties
	}
}
