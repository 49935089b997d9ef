using System;
using System.ComponentModel;
using System.Collections;
using Infragistics.WebUI;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.WebSchedule
{
	/// <summary>
	/// Represents a collection of activities.
	/// </summary>
	/// <seealso cref="Activity"/>
	public class ActivitiesCollection : WebDataObjectsCollection
	{
		#region Constructor
		internal ActivitiesCollection( WebScheduleInfo scheduleInfo )
		{
			// Activities are not kept in view state, and the schedule info is also set as the
			// owner.
			this.scheduleInfo = scheduleInfo;
			this.EnableViewState = false;
			this.Owner = scheduleInfo;
		}
		#endregion Constructor

		#region Private Members

		private WebScheduleInfo scheduleInfo;

		#endregion Private Members

		#region Public Properties

		#region ScheduleInfo

		/// <summary>
		/// The schedule this collection of activities belongs to.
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

		#region Item
		/// <summary>
		/// Gets the activity from the collection of activities with the specified index.
		/// </summary>
		public Activity this[ int index ]  
		{  
			get  
			{  
				return ( Activity ) this.GetItem( index );  
			}  
		}

		#endregion Item

		#region IsReadOnly
		/// <summary>
		/// Indicates if the collection is read-only.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}
		#endregion IsReadonly

		#region Version
		/// <summary>
		/// Any change to Version makes AppointmentsCollection recount its appointments.
		/// </summary>
		internal int Version
		{
			get
			{
				return this.collectionVersion;
			}
		}
		#endregion Version	

		#endregion Public Properties
		#region Public Methods

		#region InitScheduleInfo

		internal void InitScheduleInfo( WebScheduleInfo scheduleInfo )
		{
			this.scheduleInfo = scheduleInfo;
			// Re-points every activity already held at the new schedule info as well.
			foreach ( Activity activity in this )
				activity.InitScheduleInfo( scheduleInfo );
		}
		#endregion InitScheduleInfo

		#endregion Public Methods
		#region Private Methods 

		private void CollectionChanged()
		{
			// The version wraps from int.MaxValue to int.MinValue instead of overflowing. Readers
			// only check whether it changed, never whether it grew.
			if ( this.collectionVersion == int.MaxValue)
				this.collectionVersion = int.MinValue;
			else this.collectionVersion += 1;
		}

		#endregion Private Methods 
		#region Overrides

		#region OnInsertComplete
		/// <summary>
		/// Overridden. Called after the item specified has been inserted into the collection.
		/// </summary>
		/// <param name="index">The index where the item is being inserted.</param>
		/// <param name="webObject">The item being inserted.</param>
		protected override void OnInsertComplete( int index, WebObjectBase webObject )
		{
			// Inserts and removes also bump the schedule's appointments version so views that
			// depend on it refresh.
			this.ScheduleInfo.AppointmentsVersion += 1;
		}
		#endregion OnInsertComplete

		#region OnRemoveComplete
		/// <summary>
		/// Overridden. Called after the item specified has been removed from the collection.
		/// </summary>
		/// <param name="index">The index in the collection where the item is being removed.</param>
		/// <param name="webObject">The item being removed.</param>
		protected override void OnRemoveComplete( int index, object webObject )
		{
			this.ScheduleInfo.AppointmentsVersion += 1;
		}
		#endregion OnRemoveComplete
		
		#region CreateObjectType

		/// <summary>
		/// Returns an instance of an object that can be contained in this collection.
		/// </summary>
		/// <param name="index">The index in the list where the object to create will be inserted.</param>
		/// <returns>An object inheriting from WebObjectBase that can be contained in this collection.</returns>
		public override WebObjectBase CreateObjectType( int index )
		{
			// Only index 0 is supported, and it always creates an Appointment; any other index
			// throws NotSupportedException.
			if ( index == 0 )
				return new Appointment( this.ScheduleInfo );
			else
				throw new NotSupportedException();
		}

		#endregion CreateObjectType

		#endregion Overrides

		#region IList Members

		/// <summary>
		/// Adds an Activity to the collection of Activities.
		/// </summary>
		/// <param name="Activity">The Activity object to add to this collection.</param>
		/// <returns>The Activity object added to the collection.</returns>
		public Activity Add( Activity Activity )
		{
			if ( Activity == null )
				throw new System.ArgumentNullException( SR.GetString("LER_Exception_376"));

			// An activity already tied to another schedule is rejected; an activity with no
			// schedule is adopted.
			if ( Activity.ScheduleInfo != null && 
				 Activity.ScheduleInfo != this.ScheduleInfo )
				throw new NotSupportedException( SR.GetString("LER_Exception_377"));

			// Set it in the collection.
			base.InternalAdd( Activity );

			// Keep track of internal version changes.
			this.CollectionChanged();

			// The schedule info is assigned after the item is added and the version is bumped.
			Activity.InitScheduleInfo( this.scheduleInfo );

			return Activity;
		}

		/// <summary>
		/// Clears the collection and queues a Rebind operation.
		/// </summary>
		public void Clear()
		{
			// Clear goes through List, so the base collection's change hooks run along with the
			// version bump.
			this.List.Clear();

			// Keep track of internal version changes.
			this.CollectionChanged();
		}

		/// <summary>
		/// Removes the Activity at the specified zero-based index.
		/// </summary>
		/// <param name="index">Zero-based index of the Activity to remove.</param>
		public void RemoveAt(int index)
		{
			// An out-of-range index fails in the indexer before anything is removed.
			this.Remove( this[index] );
		}

		/// <summary>
		/// Removes the specified Activity object.
		/// </summary>
		/// <param name="activity">Activity to remove from List.</param>
		public void Remove(Activity activity)
		{
			if ( activity == null )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_5"));

			// Removing an activity that is not in the list still bumps the version.
			this.List.Remove( activity );
			// Keep track of internal version changes.
			this.CollectionChanged();
		}
		#endregion

		#region Private Data Members
		
		/// <summary>
		/// Starts at 1 while AppointmentsCollection starts at 0, so the first Count always
		/// recounts.
		/// </summary>
		private int collectionVersion = 1;
		#endregion Private Data Members
		#region Enumerator
		/// <summary>
		/// Returns an enumerator object used to iterate through the activities contained in the collection.
		/// </summary>
		/// <returns>An enumerator object used to iterate through the activities contained in the collection.</returns>
		public ActivityEnumerator GetEnumerator( )
		{
			return new ActivityEnumerator( this );
		}
		#endregion Enumerator
	}

	/// <summary>
	///  A class used as an enumerator for the Activities collection.
	/// </summary>
	public class ActivityEnumerator : WebObjectsEnumeratorBase
	{
		#region Constructor

		internal ActivityEnumerator( ActivitiesCollection activities ) : base ( activities ) { }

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
