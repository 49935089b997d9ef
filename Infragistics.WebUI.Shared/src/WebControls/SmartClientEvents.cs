using System;
using System.Collections;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.WebControls
{
	/// <summary>
	/// The client-side event handlers of a control, kept in view state under the event names of
	/// <see cref="GetClientEventNameList"/>; the control's renderer writes them into its client object.
	/// </summary>
	public class SmartClientEvents : WebObjectBase
	{
		/// <summary>Creates the handlers of the owner; tracks view state from the start when asked.</summary>
		public SmartClientEvents(object owner, bool trackViewState)
		{
			this.Owner = owner;
			if (trackViewState)
				this.TrackViewState();
		}

		/// <summary>The client event names, in the order the client reads them.</summary>
		protected virtual string[] GetClientEventNameList()
		{
			return new string[0];
		}

		/// <summary>True when the event at the index of the name list posts the page back.</summary>
		protected virtual bool IsAutoPostBack(int indexOfClientEventName)
		{
			return false;
		}

		/// <summary>One [name, handler, posts back] entry per event, in the order of the name list.</summary>
		internal ArrayList GetClientEvents()
		{
			ArrayList events = new ArrayList();
			string[] names = this.GetClientEventNameList();
			for (int i = 0; i < names.Length; i++)
				events.Add(new ArrayList(new object[] { names[i], this.GetValue(names[i], string.Empty), this.IsAutoPostBack(i) }));
			return events;
		}
	}
}
