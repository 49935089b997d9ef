/*
 * Holds the event data raised when a spell check finishes, the server renderer that turns a
 * WebSpellChecker's settings into an ordered property list for its client script, and enums for
 * button visibility, language, a three-state boolean and the suggestion method. The renderer reads
 * values from the spell checker's SpellOptions, DialogOptions and other members. It sends the text
 * component and the button as client IDs when those controls are found, and otherwise as their
 * configured IDs. It then passes the list on to the SmartRenderer base, which adds its own
 * properties.
 */
namespace Infragistics.WebUI.WebSpellChecker
{
	using System;
	using System.Text;
	using System.Web.SessionState;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using Infragistics.WebUI.Shared;
	using System.Collections;
	using Infragistics.WebUI.WebControls;

	/// <summary>
	/// Carries the spell checker together with the text before and after checking; the values are
	/// set once in the constructor and exposed read-only.
	/// </summary>
	public class FinishedEventArgs : EventArgs
	{
		private WebSpellChecker spellChecker;
		private string uncheckedText;
		private string checkedText;

		public FinishedEventArgs(WebSpellChecker spellChecker, string uncheckedText, string checkedText)
		{
			this.spellChecker = spellChecker;
			this.uncheckedText = uncheckedText;
			this.checkedText = checkedText;
		}

		public WebSpellChecker WebSpellChecker { get { return spellChecker; } }
		public string UncheckedText { get { return uncheckedText; } }
		public string CheckedText { get { return checkedText; } }
	}

	public delegate void SpellCheckCompleteEventHandler(object sender, FinishedEventArgs e);
    
	#region WebSpellCheckerRenderer

	internal class WebSpellCheckerRenderer : SmartRenderer
	{
		private WebSpellChecker spellChecker;

		public WebSpellCheckerRenderer(WebSpellChecker spellChecker) : base(spellChecker)
		{
			this.spellChecker = spellChecker;
		}

		protected WebSpellChecker SpellChecker { get { return this.spellChecker; } }

		/// <summary>
		/// Entries are added by position and carry no names, so the order here fixes what each
		/// array slot means; inserting or removing an entry shifts every later one.
		/// ConsiderationRange, SuggestionsMethod and SplitWordThreshold are sent as their ToString
		/// text.
		/// </summary>
		protected override void RenderControlProperties(ArrayList propertyList, StringBuilder buffer)
		{
			// Render Main props
			propertyList.Add(SpellChecker.SpellOptions.PerformanceOptions.CheckCompoundWords);
			propertyList.Add(SpellChecker.SpellOptions.PerformanceOptions.ConsiderationRange.ToString());
			propertyList.Add(SpellChecker.SpellOptions.PerformanceOptions.AllowCapitalizedWords);
			propertyList.Add(SpellChecker.SpellOptions.AllowWordsWithDigits);
			propertyList.Add(SpellChecker.SpellOptions.AllowXML);
			propertyList.Add(SpellChecker.SpellOptions.IncludeUserDictionaryInSuggestions);
			propertyList.Add(SpellChecker.SpellOptions.LanguageParser);
			propertyList.Add(SpellChecker.SpellOptions.CheckHyphenatedText);
			propertyList.Add(SpellChecker.DialogOptions.Modal);
			propertyList.Add(SpellChecker.WebSpellCheckerDialogPage);
			propertyList.Add(SpellChecker.SpellOptions.SeparateHyphenWords);
			propertyList.Add(SpellChecker.DialogOptions.ShowFinishedMessage);
			propertyList.Add(SpellChecker.DialogOptions.ShowNoErrorsMessage);
			propertyList.Add(SpellChecker.DialogOptions.SpellCheckText);
			propertyList.Add(this.SpellChecker.SpellOptions.SuggestionsMethod.ToString());
			propertyList.Add(this.SpellChecker.SpellOptions.PerformanceOptions.SuggestSplitWords);
            // EnsureTextComponent is called before TextComponent is read; if no control results,
            // the raw TextComponentId is sent in place of a ClientID.
            SpellChecker.EnsureTextComponent();
            Control textComponent = this.SpellChecker.TextComponent;
            if (textComponent == null)
                propertyList.Add(this.SpellChecker.TextComponentId);
            else
                propertyList.Add(textComponent.ClientID);
			propertyList.Add(SpellChecker.UserDictionaryFile);
			propertyList.Add(SpellChecker.DialogOptions.WindowHeight);
			propertyList.Add(SpellChecker.DialogOptions.WindowWidth);
			propertyList.Add(SpellChecker.DialogOptions.WindowX);
			propertyList.Add(SpellChecker.DialogOptions.WindowY);
			propertyList.Add(SpellChecker.SpellOptions.AllowMixedCase);
			propertyList.Add(SpellChecker.AutoPostBackFlags.SpellCheckComplete);
            propertyList.Add(SpellChecker.DialogOptions.AllowMultipleDialogs);
            // Same fallback for the button: ButtonId is sent when Button is null, otherwise the
            // control's ClientID.
            SpellChecker.EnsureButtonId();
            Control button = SpellChecker.Button;
            if (button == null)
                propertyList.Add(SpellChecker.ButtonId);
            else
                propertyList.Add(button.ClientID);
			propertyList.Add(this.SpellChecker.Dictionary);
            propertyList.Add(this.SpellChecker.SpellOptions.AllowCaseInsensitiveSuggestions);
            // Only a text component implementing ISupportSpellCheck supplies the three client-side
            // delegates; otherwise three nulls hold those slots so later positions stay where they
            // are.
            if (textComponent != null && textComponent is ISupportSpellCheck)
            {
                propertyList.Add(((ISupportSpellCheck)textComponent).ClientSideObjectDelegate);
                propertyList.Add(((ISupportSpellCheck)textComponent).ClientSideGetTextDelegate);
                propertyList.Add(((ISupportSpellCheck)textComponent).ClientSideSetTextDelegate);
            }
            else
            {
                propertyList.Add(null);
                propertyList.Add(null);
                propertyList.Add(null);
            }
			// SplitWordThreshold is the last entry added here, so the base class's properties
			// follow it in the list.
			propertyList.Add(this.SpellChecker.SpellOptions.PerformanceOptions.SplitWordThreshold.ToString());
			// Render base props
			base.RenderControlProperties(propertyList, buffer);
		}

		protected override void RenderObjectProperties(ArrayList propertyObjectList, StringBuilder buffer)
		{
			// Render any object properties here
			base.RenderObjectProperties(propertyObjectList, buffer);
		}

		protected override void RenderCollectionProperties(ArrayList collectionList, StringBuilder buffer)
		{
			base.RenderCollectionProperties(collectionList, buffer);
		}

		public override void RenderContents(HtmlTextWriter output)
		{
			base.RenderContents (output);
		}
	}
	#endregion

	#region WebSpellChecker

	/// <summary>
	/// NotSet is the first member and so the default value of a ShowButton field.
	/// </summary>
	public enum ShowButton
	{
		NotSet,
		Visible,
		Hidden,
		None
	}

    public enum LanguageType
    {
		English,
		Dutch,
		French,
		German,
		Italian,
		Portuguese,
		Spanish,
		NotSet
	}

    /// <summary>
    /// The explicit numbers keep False and True at 0 and 1, with NotSet outside that range as -1.
    /// </summary>
    public enum DefaultableBoolean
    {
        False = 0,
        True = 1,
        NotSet = -1
    }

	/// <summary>
	/// The renderer sends this value through ToString, so the member name, such as
	/// PHONETIC_SUGGESTIONS, is what goes into the property list.
	/// </summary>
	public enum SuggestionsMethod
	{
		HASHING_SUGGESTIONS = 0, PHONETIC_SUGGESTIONS = 1
	}

	#endregion
}
