using System;
using System.ComponentModel;
using System.Web.UI;

using Infragistics.WebUI.WebControls;
using Infragistics.WebUI.Design;


namespace Infragistics.WebUI.WebSpellChecker
{
	/// <summary>
	/// Specifies the client-side events supported by WebSpellChecker control.  
	/// </summary>
	/// <seealso cref="WebSpellChecker.SmartWebSpellChecker"/>
	public class WebSpellCheckerClientEvents : SmartClientEvents
	{
        /// <summary>
        /// Internal so that only the owning control creates this object; the owner and
        /// trackViewState flag go straight to the base, which decides whether handler names set
        /// here are kept with the page's saved state.
        /// </summary>
        internal WebSpellCheckerClientEvents( object owner, bool trackViewState ) : base( owner, trackViewState ) { }


        /// <summary>
		/// Event fires before grabbing text from target element and returns the string that will be checked. You can cancel Spell Check by returning false.
		/// </summary>
		/// <remarks>
		/// <para class="body">This event is distinct from <see cref="WebSpellChecker.SmartWebSpellChecker.TargetControl"/>
		/// because it only returns a single string control in all cases. This is
		/// primarily to support integration with native client-side text editors, which don't parse any child
		/// elements of a target element that is being edited.</para>
		/// <para class="body">Creating your own GetText Handler:</para>
		/// <para class="code">
		/// 		function MyWebSpellChecker1_GetText( oWebSpellChecker, oEvent, uncheckedText )
		/// 		{
		/// 		   //Code Goes Here
		/// 		   return true;
		/// 		}
		/// </para>
		/// </remarks>
        [LocalizedDescription("LD_WebSpellCheckerClientEvents_P_GetText")]
        [ClientSideEventArguments("oWebSpellChecker, oEvent, uncheckedText")]
        [DefaultValue(""), NotifyParentProperty(true), Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string GetText { get { return this.GetValue( clientNames[0], string.Empty ); } set { this.SetValue( clientNames[0], value ); } }

		/// <summary>
		/// Event fires after spell checking is complete. Allows future intervention to replace spell checked text with text in another area of the document.
		/// </summary>
		/// <remarks>
		/// <para class="body">This event is distinct from <see cref="WebSpellChecker.SmartWebSpellChecker.TargetControl"/>
		/// because it always sets contents of only one control rather than a collection of other controls.
		/// the elements in a collection. This design is intended to allow control level integration with native
		/// content plugins.</para>
		/// <para class="body">Creating your own SetText Handler:</para>
		/// <para class="code">
		/// 		function MyWebSpellChecker1_SetText( oWebSpellChecker, oEvent, checkedText )
		/// 		{
		/// 		   //Code Goes Here
		/// 		   return true;
		/// 		}
		/// </para>
		/// </remarks>
        [LocalizedDescription("LD_WebSpellCheckerClientEvents_P_SetText")]
        [ClientSideEventArguments("oWebSpellChecker, oEvent, checkedText ")]
        [DefaultValue(""), NotifyParentProperty(true), Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string SetText { get { return this.GetValue( clientNames[1], string.Empty ); } set { this.SetValue( clientNames[1], value ); } }

		/// <summary>
		/// Event fires after spell checking is complete, and autocorrect is applied; and can allow future intervention to replace spell check results with other text.
		/// </summary>
		/// <remarks>
		/// <para class="body">This event is distinct from <see cref="WebSpellChecker.SmartWebSpellChecker.TargetControl"/>
		/// because it always sets contents of only one control rather than a collection of other controls.
		/// the elements in a collection. This design is intended to allow control level integration with native
		/// content plugins.</para>
		/// <para class="body">Creating your own SpellCheckComplete Handler:</para>
		/// <para class="code">
		/// 		function MyWebSpellChecker1_SpellCheckComplete( oWebSpellChecker, oEvent, uncheckedText, checkedText )
		/// 		{
		/// 		   //Code Goes Here
		/// 		   return true;
		/// 		}
		/// </para>
		/// </remarks>
        [LocalizedDescription("LD_WebSpellCheckerClientEvents_P_SpellCheckComplete")]
        [ClientSideEventArguments("oWebSpellChecker, oEvent, uncheckedText, checkedText")]
        [DefaultValue(""), NotifyParentProperty(true), Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string SpellCheckComplete { get { return this.GetValue( clientNames[2], string.Empty ); } set { this.SetValue( clientNames[2], value ); } }

		/// <summary>
		/// Event fires after a misspelled word is corrected, by replacement with an item from the word suggestions list, or by clicking the Change button with edited text.
		/// </summary>
		/// <remarks>
		/// <para class="body">The event only is fired when spell checking is occuring in dialog mode. it is not fired when
		/// inline mode is active.</para>
		/// <para class="body">'The Information Bar in the Web Spell Checker Dialog will display the automatic replaced
		/// word even if there is no server-side event handler attached.</para>
		/// <para class="body">Creating your own WordCorrected Handler:</para>
		/// <para class="code">
		/// 		function MyWebSpellChecker1_WordCorrected( oWebSpellChecker, oEvent, uncheckedWord, checkedWord )
		/// 		{
		/// 		   //Code Goes Here
		/// 		   return true;
		/// 		}
		/// </para>
		/// </remarks>
        [LocalizedDescription("LD_WebSpellCheckerClientEvents_P_WordCorrected")]
        [ClientSideEventArguments("oWebSpellChecker, oEvent, uncheckedWord, checkedWord")]
        [DefaultValue(""), NotifyParentProperty(true), Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string WordCorrected { get { return this.GetValue( clientNames[3], string.Empty ); } set { this.SetValue( clientNames[3], value ); } }

        /// <summary>
        /// Takes the same arguments as GetText, the owning checker, the event object and the
        /// unchecked text. Like the others, it reads as an empty string until a handler name is
        /// set, matching its DefaultValue of "" so that the designer does not persist an unset
        /// event.
        /// </summary>
        [LocalizedDescription("LD_WebSpellCheckerClientEvents_P_BeforeSpellCheckBegins")]
        [ClientSideEventArguments("oWebSpellChecker, oEvent, uncheckedText")]
        [DefaultValue(""), NotifyParentProperty(true), Editor("Infragistics.WebUI.Design.ClientSideEventEditor, Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        public string BeforeSpellCheckBegins { get { return this.GetValue( clientNames[4], string.Empty ); } set { this.SetValue( clientNames[4], value ); } }

        /// <summary>
        /// The position of each name here is the index the matching property passes to GetValue and
        /// SetValue, so GetText is 0 through BeforeSpellCheckBegins at 4. Inserting, removing or
        /// reordering an entry shifts every later property onto another event's stored value; a new
        /// event must be appended and given the next index.
        /// </summary>
        private static readonly string[] clientNames = new string[] { "GetText", "SetText", "SpellCheckComplete", "WordCorrected", "BeforeSpellCheckBegins" };
        /// <summary>
        /// Returns the same shared array on every call rather than a copy, so a caller that writes
        /// into it changes the names for every instance. The order must stay in step with the
        /// property indexes above.
        /// </summary>
        protected override string[] GetClientEventNameList()
        {
            // Each string is both the key under which a handler name is stored and the event name
            // this list reports, so renaming an entry also changes the key used by the property
            // that reads it.
            return clientNames;
        }
	}
}
