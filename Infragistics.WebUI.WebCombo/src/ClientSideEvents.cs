/*
 * Holds the names of client-side script functions the combo calls for its events, one string
 * property per event. Each property reads and writes the component's view state under a key equal
 * to its own name, so no fields hold the values and they travel with view state. An entry that was
 * never set reads back as an empty string. The attributes let a designer pick the function through
 * an editor named by a type string, show the event's arguments and mark each change on the parent
 * property.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.WebCombo
{
	/// <summary>
	/// The names of the client-side functions the combo's script calls on its events, kept in
	/// view state. The startup script hands them to the client in this order.
	/// </summary>
	[Themeable(false), TypeConverter(typeof(ExpandableObjectConverter))]
	public class ClientSideEvents : WebComponentBase
	{
		/// <summary>
		/// The editor is named by an assembly-qualified string instead of a type, so this assembly
		/// needs no compile-time reference to the design assembly; the name is resolved only when a
		/// designer opens the editor.
		/// </summary>
		private const string ClientSideEventEditor = "Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

		/// <summary>Client-side function run on InitializeCombo.</summary>
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), ClientSideEventArguments("comboName"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		public string InitializeCombo
		{
			// A missing entry returns the empty string, which equals the DefaultValue, so a
			// designer treats an unset event as default and leaves it out of the markup.
			get { object o = ViewState["InitializeCombo"]; return o == null ? string.Empty : (string)o; }
			set { ViewState["InitializeCombo"] = value; }
		}

		/// <summary>Client-side function run on EditKeyDown.</summary>
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), ClientSideEventArguments("comboName, keyCode"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		public string EditKeyDown
		{
			// The key events list keyCode after comboName in their arguments, while the other
			// events name only the combo.
			get { object o = ViewState["EditKeyDown"]; return o == null ? string.Empty : (string)o; }
			set { ViewState["EditKeyDown"] = value; }
		}

		/// <summary>Client-side function run on EditKeyUp.</summary>
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), ClientSideEventArguments("comboName, keyCode"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		public string EditKeyUp
		{
			get { object o = ViewState["EditKeyUp"]; return o == null ? string.Empty : (string)o; }
			set { ViewState["EditKeyUp"] = value; }
		}

		/// <summary>Client-side function run on BeforeDropDown.</summary>
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), ClientSideEventArguments("comboName"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		public string BeforeDropDown
		{
			get { object o = ViewState["BeforeDropDown"]; return o == null ? string.Empty : (string)o; }
			set { ViewState["BeforeDropDown"] = value; }
		}

		/// <summary>Client-side function run on AfterDropDown.</summary>
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), ClientSideEventArguments("comboName"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		public string AfterDropDown
		{
			get { object o = ViewState["AfterDropDown"]; return o == null ? string.Empty : (string)o; }
			set { ViewState["AfterDropDown"] = value; }
		}

		/// <summary>Client-side function run on BeforeCloseUp.</summary>
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), ClientSideEventArguments("comboName"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		public string BeforeCloseUp
		{
			get { object o = ViewState["BeforeCloseUp"]; return o == null ? string.Empty : (string)o; }
			set { ViewState["BeforeCloseUp"] = value; }
		}

		/// <summary>Client-side function run on AfterCloseUp.</summary>
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), ClientSideEventArguments("comboName"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		public string AfterCloseUp
		{
			get { object o = ViewState["AfterCloseUp"]; return o == null ? string.Empty : (string)o; }
			set { ViewState["AfterCloseUp"] = value; }
		}

		/// <summary>Client-side function run on BeforeSelectChange.</summary>
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), ClientSideEventArguments("comboName"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		public string BeforeSelectChange
		{
			// Getter and setter must use the same key string: a value written under one key and
			// read under another would leave the property always returning empty.
			get { object o = ViewState["BeforeSelectChange"]; return o == null ? string.Empty : (string)o; }
			set { ViewState["BeforeSelectChange"] = value; }
		}

		/// <summary>Client-side function run on AfterSelectChange.</summary>
		[Editor(ClientSideEventEditor, typeof(UITypeEditor)), ClientSideEventArguments("comboName"), SwitchToDesignView(true), NotifyParentProperty(true), DefaultValue("")]
		public string AfterSelectChange
		{
			get { object o = ViewState["AfterSelectChange"]; return o == null ? string.Empty : (string)o; }
			// Assigning a new name replaces the earlier entry under this key, and the getter then
			// returns it cast to string.
			set { ViewState["AfterSelectChange"] = value; }
		}
	}
}
