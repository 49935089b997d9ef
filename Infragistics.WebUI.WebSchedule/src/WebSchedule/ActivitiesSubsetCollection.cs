using System;
using System.Collections;
using System.Diagnostics;
using System.ComponentModel;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.WebSchedule
{
	/// <summary>
	/// Represents a subset of activities.
	/// </summary>
	public abstract class ActivitiesSubsetCollection : WebObjectsCollectionBase, IComparer
	{
		#region Constructor
		/// <summary>
		/// The subset is read-only to callers; items come in only through the internal Add.
		/// </summary>
		internal ActivitiesSubsetCollection( WebScheduleInfo scheduleInfo )
		{
			this.scheduleInfo = scheduleInfo;
		}
		#endregion Constructor

		#region Private Members

		private WebScheduleInfo scheduleInfo;

		#endregion Private Members

		#region OverridesMembers
		
		#region CreateObjectType

		/// <summary>
		/// Not supported as this is a read-only collection.
		/// </summary>
		/// <param name="index">Not supported as this is a read-only collection.</param>
		/// <returns>Cannot return a value.</returns>
		public override WebObjectBase CreateObjectType( int index )
		{
			// Read-only: no item types are created.
			throw new NotSupportedException();
		}

		#endregion CreateObjectType

		#region GetObjectTypes

		/// <summary>
		/// Returns the list of objects that can be contained by Activities. Since this is
		/// a read-only collection, no list is returned.
		/// </summary>
		/// <returns>Always null.</returns>
		protected override Type[] GetObjectTypes()
		{
			return null;
		}

		#endregion	GetObjectTypes

		#endregion

		#region Public Properties

		#region Count
		/// <summary>
		/// Gets the number of elements contained in the collection.
		/// </summary>
		public int Count
		{
			get
			{
				return base.Count;
			}
		}
		#endregion Count

		#region Add

		internal void Add( Activity activity )
		{
			// Tags the activity with this subset's schedule info before adding it; a null activity
			// throws here.
			activity.InitScheduleInfo( this.scheduleInfo );
			base.InternalAdd( activity );
		}

		#endregion Add

		#region Item
		/// <summary>
		/// Indicates the activitiy with the specified index in the collection.
		/// </summary>
		public Activity this[ int index ]  
		{  
			get  
			{  
				return ( Activity ) this.GetItem( index );  
			}
		}
		#endregion Item 

		#region ScheduleInfo

		/// <summary>
		/// The schedule these activities belong to.
		/// </summary>
		[ Browsable( false )]
		[ EditorBrowsable( EditorBrowsableState.Advanced )]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public WebScheduleInfo ScheduleInfo
		{
			get
			{
				return this.scheduleInfo;
			}
		}
		#endregion ScheduleInfo

		#endregion Public Properties

		#region Public Methods

		#region Clear

		/// <summary>
		/// Clears the collection of activities.
		/// </summary>
		public void Clear()
		{
			base.InternalClear();
		}

		#endregion Clear

		#region Enumerator
		/// <summary>
		/// Returns an enumerator object used to iterate through the activities contained in the collection.
		/// </summary>
		/// <returns>An enumerator object used to iterate through the activities contained in the collection.</returns>
		public ActivitiesSubsetEnumerator GetEnumerator( )
		{
			return new ActivitiesSubsetEnumerator( this );
		}
		#endregion Enumerator
		#endregion Public Methods

		#region IList Members
		#region IsReadOnly
		/// <summary>
		/// Indicates if the collection is read-only.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return true;
			}
		}
		#endregion IsReadOnly

		#region CopyTo
		/// <summary>
		/// Copies the collection to an array of Activities.
		/// </summary>
		/// <param name="array">The target array of activities.</param>
		/// <param name="index">The index in the target array to copy the activities at.</param>
	    public override void CopyTo( Array array, int index ) 
		{ 
			base.CopyTo (array, index ); 
		}

		/// <summary>
		/// Copies the collection to an array of Appointments.
		/// </summary>
		/// <param name="array">The target array of activities.</param>
		/// <param name="index">The index in the target array to copy the activities at.</param>
		public void CopyTo( Appointment[] array, int index )
		{
			base.CopyTo ( array, index );
		}

		#endregion CopyTo


		#endregion

		#region Sort

		/// <summary>
		/// Sorts the collection of activities based on the start date and time.
		/// </summary>
		/// <param name="ascend">Indicates if the sort should be in ascending(true) or descending(false) order.</param>
		public void Sort( bool ascend )
		{
			// Zero or one items are already in order, so the comparer is not set and no sort is
			// run.
			if ( this.Count < 2 )
				return;

			this.ascendSort = ascend;
			// This collection is its own comparer; ascendSort must be set before the sort starts.
			this.InnerList.Sort( this );
		}

		#endregion Sort

		#region Private Data

		private bool ascendSort = true;

		#endregion Private Data
		#region IComparer Members

		int IComparer.Compare(object x, object y)
		{
			if ( x is Activity )
			{
				// The tick difference is divided by 60000 before the sign is taken, so start times
				// less than 60000 ticks apart compare equal. Only the first argument is
				// type-checked; a non-Activity y throws on the cast.
				long ticksDif = ( ( (Activity) x ).StartDateTime.Value.Ticks - ((Activity) y ).StartDateTime.Value.Ticks )/ 60000;
				int dif = Math.Sign( ticksDif );

				if ( ascendSort == false )
					return -dif;

				return dif;
			}

			// Anything that is not an Activity always compares as smaller.
			return -1;
		}

		#endregion
	}

	/// <summary>
	///  A class used as an enumerator for the ActivitiesSubset collection.
	/// </summary>
	public class ActivitiesSubsetEnumerator : WebObjectsEnumeratorBase
	{
		#region Constructor

		internal ActivitiesSubsetEnumerator( ActivitiesSubsetCollection activitiesSubset ) : base ( activitiesSubset ) { }

		#endregion Constructor

		#region Properties

		#region Current
		/// <summary>
		/// Gets the element at the current position of the enumerator object.
		/// </summary>
		public Activity Current 
		{
			get 
			{
				return ( Activity ) ( ( IEnumerator ) this ).Current;
			}
		}

		#endregion Current

		#endregion Properties
	}
}
