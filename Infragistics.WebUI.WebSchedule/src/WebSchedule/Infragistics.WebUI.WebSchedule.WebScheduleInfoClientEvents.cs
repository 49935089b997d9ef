/*
 * Stores the names of client-side script handlers for eight schedule events, each exposed as a
 * string property that reads and writes through the inherited GetValue and SetValue. Every
 * property finds its storage key in the static clientNames array by casting an IndexesToValues
 * member to int, so the array and the enum must stay aligned. The base class gets the whole name
 * list through GetClientEventNameList and asks IsAutoPostBack, index by index, whether an event
 * posts back. Only ActiveDayChanged can post back, and whether it does depends on the owner's
 * current state. On each property, ClientSideEventArguments records the parameter names of that
 * handler.
 */
namespace Infragistics.WebUI.WebSchedule
{
	using System;
	using System.ComponentModel;
	using System.Web.UI.WebControls;
	using System.Web.UI;
	using Infragistics.WebUI.Shared;
	using Infragistics.WebUI.Design;
	using System.Drawing.Design;
	using Infragistics.WebUI.WebControls;
	using System.Security.Permissions;

	/// <summary>
	/// A wrapper object for control's client-side event names.
	/// </summary>
	public partial class WebScheduleInfoClientEvents : SmartClientEvents
	{
        #region Constructor

        /// <summary>
        /// The owner must be a WebScheduleInfo, because IsAutoPostBack casts Owner to that type.
        /// </summary>
        internal WebScheduleInfoClientEvents(object owner, bool trackViewState)
			: base(owner, trackViewState)
		{
        }
        #endregion Constructor

        #region ActiveDayChanging

        /// <summary>
        /// ClientSideEventArguments lists the parameter names the client handler receives, in that
        /// order.
        /// </summary>
        [ LocalizedDescription("LC_WebScheduleInfo_P_ActiveDayChanging") ]
		[NotifyParentProperty(true)]
		[Editor( "Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) )]
		[ClientSideEventArguments("oScheduleInfo, oEvent, oldDate, newDate") ]
		[DefaultValue("")]
		public string ActiveDayChanging
		{
			get
			{
				// An unset handler reads as an empty string, which matches the DefaultValue
				// attribute.
				return GetValue( clientNames[(int)IndexesToValues.ActiveDayChanging], string.Empty );
			}
			// The setter writes under the same clientNames key that the getter reads, so a value
			// set here is the value the getter returns.
			set
			{
				SetValue(clientNames[(int)IndexesToValues.ActiveDayChanging], value);
			}
		}

        #endregion ActiveDayChanging

        #region ActiveDayChanged

        /// <summary>
        /// Its handler gets only newDate, with no oldDate as in ActiveDayChanging, and this is the
        /// one event for which IsAutoPostBack can return true.
        /// </summary>
        [ Editor( "Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) )]
		[ LocalizedDescription("LC_WebScheduleInfo_P_ActiveDayChanged") ]
		[NotifyParentProperty(true)]
		[ClientSideEventArguments("oScheduleInfo, oEvent, newDate")]
		[DefaultValue("")]
		public string ActiveDayChanged
		{
			get
			{
				// As in ActiveDayChanging, an unset handler comes back as an empty string.
				return GetValue( clientNames[(int)IndexesToValues.ActiveDayChanged], string.Empty );
			}
			set
			{
				SetValue(clientNames[(int)IndexesToValues.ActiveDayChanged], value);
			}
		}

        #endregion ActiveDayChanged

        #region ActivityAdding

        /// <summary>
        /// The handler gets the activity and its id, the same argument list that ActivityDeleting
        /// uses.
        /// </summary>
        [ LocalizedDescription("LC_WebScheduleInfo_P_ActivityAdding") ]
		[NotifyParentProperty(true)]
		[Editor( "Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) )]
		[ClientSideEventArguments("oScheduleInfo, oEvent, oActivity, id")]
		[DefaultValue("")]
		public string ActivityAdding
		{
			get
			{
				return GetValue( clientNames[(int)IndexesToValues.ActivityAdding], string.Empty );
			}
			set
			{
				SetValue(clientNames[(int)IndexesToValues.ActivityAdding], value);
			}
		}

        #endregion ActivityAdding

        #region ActivityDialogEdit

        /// <summary>
        /// Here the handler gets an edit-properties object, oActivityEditProps, and not the
        /// activity itself.
        /// </summary>
        [ Editor( "Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) )]
		[LocalizedDescription("LC_WebScheduleInfo_P_ActivityDialogEdit")]
		[NotifyParentProperty(true)]
		[ClientSideEventArguments("oScheduleInfo, oEvent, oActivityEditProps")]
		[DefaultValue("")]
		public string ActivityDialogEdit
		{
			get
			{
				return GetValue( clientNames[(int)IndexesToValues.ActivityDialogEdit], string.Empty );
			}
			set
			{
				SetValue(clientNames[(int)IndexesToValues.ActivityDialogEdit], value);
			}
		}

        #endregion ActivityDialogEdit

        #region ActivityUpdating

        /// <summary>
        /// This has the longest argument list: the update-properties object comes before the
        /// activity and its id.
        /// </summary>
        [ Editor( "Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) )]
		[ LocalizedDescription("LC_WebScheduleInfo_P_ActivityUpdating") ]
		[NotifyParentProperty(true)]
		[ClientSideEventArguments("oScheduleInfo, oEvent, oActivityUpdateProps, oActivity, id")]
		[DefaultValue("")]
		public string ActivityUpdating
		{
			get
			{
				return GetValue( clientNames[(int)IndexesToValues.ActivityUpdating], string.Empty );
			}
			set
			{
				// The index used here must be ActivityUpdating; copying a neighbouring property
				// without changing the enum member would make both properties share one handler.
				SetValue(clientNames[(int)IndexesToValues.ActivityUpdating], value);
			}
		}

        #endregion ActivityUpdating

        #region ActivityDeleting

        /// <summary>
        /// The argument list matches ActivityAdding.
        /// </summary>
        [ Editor( "Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) )]
		[ ClientSideEventArguments("oScheduleInfo, oEvent, oActivity, id")]
		[LocalizedDescription("LC_WebScheduleInfo_P_ActivityDeleting")]
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		public string ActivityDeleting
		{
			get
			{
				return GetValue( clientNames[(int)IndexesToValues.ActivityDeleting], string.Empty );
			}
			set
			{
				SetValue(clientNames[(int)IndexesToValues.ActivityDeleting], value);
			}
		}
        #endregion ActivityDeleting

        #region ActivityDialogOpening

        /// <summary>
        /// The handler gets the dialog object as well as the activity that the dialog is for.
        /// </summary>
        [ Editor( "Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) )]
		[LocalizedDescription("LC_WebScheduleInfo_P_ActivityDialogOpening")]
		[NotifyParentProperty(true)]
		[ClientSideEventArguments("oScheduleInfo, oEvent, oDialog, oActivity")]
		[DefaultValue("")]
		public string ActivityDialogOpening
		{
			get
			{
				return GetValue( clientNames[(int)IndexesToValues.ActivityDialogOpening], string.Empty );
			}
			set
			{
				SetValue(clientNames[(int)IndexesToValues.ActivityDialogOpening], value);
			}
		}

        #endregion ActivityDialogOpening

        #region ReminderDialogOpening

        /// <summary>
        /// Only the schedule object and the event object are passed, because no single activity is
        /// involved.
        /// </summary>
        [ Editor( "Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor ) )]
		[LocalizedDescription("LC_WebScheduleInfo_P_ReminderDialogOpening")]
		[NotifyParentProperty(true)]
		[ClientSideEventArguments("oScheduleInfo, oEvent")]
		[DefaultValue("")]
		public string ReminderDialogOpening
		{
			get
			{
				return GetValue( clientNames[(int)IndexesToValues.ReminderDialogOpening], string.Empty );
			}
			set
			{
				SetValue(clientNames[(int)IndexesToValues.ReminderDialogOpening], value);
			}
		}

        #endregion ReminderDialogOpening

        #region IsAutoPostBack

        /// <summary>
        /// Only ActiveDayChanged can post back, and only while the owner reports active day events as
        /// registered; every other index returns false.
        /// </summary>
        protected override bool IsAutoPostBack( int indexOfClientEventName )
		{
			// Starting at false means any index other than ActiveDayChanged, including one outside
			// the enum, returns false.
			bool result = false;

			// only ActiveDayChanged posts back, and only when active day events are registered
			if( indexOfClientEventName == (int)IndexesToValues.ActiveDayChanged )
			{
				// The owner is asked on every call, and nothing is cached, so the answer follows
				// the owner's current registration state.
				result = ((WebScheduleInfo)this.Owner).ActiveDayEventsRegistered();
			}

			return result;
		}

        #endregion IsAutoPostBack

        #region StaticFields

        /// <summary>
        /// The order of these names must match IndexesToValues, because every property indexes this
        /// array with that enum cast to int; inserting or reordering a name without changing the
        /// enum makes properties read and write the wrong event.
        /// </summary>
        private static readonly string[] clientNames = new string[] {
					"ActiveDayChanging",
					"ActiveDayChanged",
					"ActivityAdding",
					"ActivityDialogEdit",
					"ActivityUpdating",
					"ActivityDeleting",
					"ActivityDialogOpening",
					"ReminderDialogOpening"
				};

        #endregion StaticFields

        #region GetClientEventNameList

        /// <summary>
        /// This returns the shared static array itself, so callers must not modify it.
        /// </summary>
        protected override string[] GetClientEventNameList()
		{
			// All instances return the same array, because clientNames is static.
			return WebScheduleInfoClientEvents.clientNames;
		}
        #endregion GetClientEventNameList


    }
}
