using System;
using Infragistics.WebUI.Shared;
using System.ComponentModel;
using System.Web.UI;

namespace Infragistics.WebUI.WebSpellChecker
{
	#region SpellOptions Class

	/// <summary>
	/// Contains properties for configuring the spell check process.
	/// </summary>
	public class SpellOptions : Infragistics.WebUI.Shared.WebObjectBase
	{
		#region Private Variables

		/// <summary>
		/// These fields are the fallbacks passed to GetValue for each option. Each must stay equal
		/// to its property's DefaultValue attribute, or the designer treats an untouched option as
		/// changed. IsEmpty also compares against these fields.
		/// </summary>
		private bool AllowMixedCaseDefault					= false;
		private bool AllowCaseInsensitiveSuggestionsDefault = true;
		private SuggestionsMethod SuggestionsMethodDefault	= SuggestionsMethod.HASHING_SUGGESTIONS;
		private bool SeparateHyphenWordsDefault				= false;
		private bool IncludeUserDictionaryInSuggestionsDefault = false;
		private bool AllowXMLDefault						= true;
		private bool CheckHyphenatedTextDefault				= true;
		private bool AllowWordsWithDigitsDefault			= false;
		private LanguageType LanguageParserDefault			= LanguageType.English;

		#endregion // Private Variables

		#region Id Constants
		/// <summary>
		/// These are the keys under which each option is stored in state. Renaming one means a
		/// value saved under the old key is no longer found under the new one.
		/// </summary>
		private const string AllowMixedCaseId = "AllowMixedCase";
		private const string AllowCaseInsensitiveSuggestionsId = "AllowCaseInsensitiveSuggestions";
		private const string AllowWordsWithDigitsId = "AllowWordsWithDigits";
		private const string AllowXMLId = "AllowXML";
		private const string IncludeUserDictionaryInSuggestionsId = "IncludeUserDictionaryInSuggestions";
		private const string LanguageParserId = "LanguageParser";
		private const string CheckHyphenatedTextId = "CheckHyphenatedText";
		private const string SeparateHyphenWordsId = "SeparateHyphenWords";
		private const string SuggestionsMethodId = "SuggestionsMethod";
		/// <summary>
		/// This key is for a stored sub-object, not a plain value, and CreateSubObject matches on
		/// it too.
		/// </summary>
		private const string PerformanceOptionsId = "PerformanceOptions";
		#endregion Id Constants
		/// <summary>
		/// Only code in this assembly can create instances, so an option set always comes from its
		/// owning control.
		/// </summary>
		internal SpellOptions() : base()
		{
		}

		#region Design time

		#region AllowMixedCase
		/// <summary>
		/// A boolean value, indicating whether mixed case words are allowed by the spell check. This property is False by default.
		/// </summary>
		/// <color className="bold">Boolean.</color>
		/// <color className="heading">The Infragistics.WebUI.WebSpellChecker.SpellOptions.AllowMixedCase Property can be set to the following:</color>
		/// <color className="bold">[True]</color> <color className="italic">> Mixed case words WILL BE allowed by the Spell check.</color>
		/// <color className="bold">[False]</color> <color className="italic">> Mixed case words WILL NOT BE allowed by the Spell check (default).</color>
		/// <example>
		/// <obj>Infragistics.WebUI.WebSpellChecker.SpellOptions.AllowMixedCase</obj>
		/// <prm>=</prm>
		/// <kw>true</kw>
		/// <obj>
		/// <br>yourSpellCheckId.SpellOptions.AllowMixedCase</br>
		/// </obj>
		/// <prm>
		/// <br>=</br>
		/// <br>True;</br>
		/// </prm>
		/// </example>
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue(false)]
		[LocalizedDescription("LD_SpellOptions_P_AllowMixedCase")]
		public bool AllowMixedCase
		{
			get
			{
				// The fallback here is AllowMixedCaseDefault, which is false to match the
				// attribute above.
				return GetValue(AllowMixedCaseId, AllowMixedCaseDefault);
			}

			set
			{
				SetValue(AllowMixedCaseId, value);
			}
		}

		#endregion

		#region AllowCaseInsensitiveSuggestions

		/// <summary>
		/// A Boolean value, specifying whether there will be a check for words in the suggestion piles of words.
		/// This property is True by default.
		/// </summary>
		/// <color className="bold">Boolean.</color>
		/// <color className="heading">The Infragistics.WebUI.WebSpellChecker.SpellOptions.AllowCaseInsensitiveSuggestions Property can be set to the following:</color>
		/// <color className="bold">[True]</color><color className="italic"> - the entire TextArea requiring checking will be checked, including the suggestion piles (default).</color>
		/// <color className="bold">[False]</color><color className="italic"> - suggestion boxes (piles of suggestions/misspelled words) will not be checked.</color>
		/// <example>
		/// <obj>Infragistics.WebUI.WebSpellChecker.SpellOptions.AllowCaseInsensitiveSuggestions</obj>
		/// <prm>=</prm>
		/// <kw>true</kw>
		/// <obj>
		/// <br>yourSpellCheckId.SpellOptions.AllowCaseInsensitiveSuggestions</br>
		/// </obj>
		/// <prm>
		/// <br>=</br>
		/// <br>true;</br>
		/// </prm>
		/// </example>
		/// 
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue(true)]
		[LocalizedDescription("LD_SpellOptions_P_AllowCaseInsensitiveSuggestions")]
		public bool AllowCaseInsensitiveSuggestions
		{
			get
			{
				return GetValue(AllowCaseInsensitiveSuggestionsId, AllowCaseInsensitiveSuggestionsDefault);
			}

			set
			{
				SetValue(AllowCaseInsensitiveSuggestionsId, value);
			}
		}
		#endregion

		#region SuggestionsMethod

		/// <summary>
		/// An Enumeration Type value, specifying which suggestion method will be used.
		/// This property is HASHING_SUGGESTIONS by default.
		/// </summary>
		/// <color className="bold">SuggestionsMethodEnumeration</color>
		/// <color className="heading">The Infragistics.WebUI.WebSpellChecker.SpellOptions.SuggestionsMethod Property can be set to the following:</color>
		/// <color className="bold">[NGRAM_SUGGESTIONS]</color><color className="italic">> Specifying an n-gram suggestions method; this method finds words with a score exceeding a specific threshold. This method checks for specific letter combinations.</color>
		/// <color className="bold">[HASHING_SUGGESTIONS]</color><color className="italic">> Specifies a hashing suggestions method; this method checks for words beginning with the specific first two letters.(default).</color>
		/// <color className="bold">[HYBRID_SUGGESTIONS]</color><color className="italic">> Specifies a hybrid suggestions method; this method is based on edit distance, calculating the number of errors in the text.</color>
		/// <example>
		/// <obj>Infragistics.WebUI.WebSpellChecker.SpellOptions.SuggestionsMethod</obj>
		/// <prm>=
		/// <kw>
		/// <br>Infragistics.WebUI.WebSpellChecker.SuggestionsMethod</br>
		/// <br>.HASHING_SUGGESTIONS;</br>
		/// </kw>
		/// </prm>
		/// </example>
		/// 
		/// </summary>
		[LocalizedDescription("LD_SpellOptions_P_SuggestionsMethod")]
		[NotifyParentProperty(true)]
		[DefaultValue(SuggestionsMethod.HASHING_SUGGESTIONS)]
		public SuggestionsMethod SuggestionsMethod
		{
			get
			{
				// The cast back to SuggestionsMethod relies on the setter below being the only
				// writer shown for this key.
				return GetValue(SuggestionsMethodId, SuggestionsMethodDefault);
			}

			set
			{
				SetValue(SuggestionsMethodId, value);
			}
		}
		#endregion

		#region SeparateHyphenWords

		/// <summary>
		/// A Boolean value, indicating whether the words separated by hyphen will be analyzed separately.
		/// This property is False by default.
		/// </summary>
		/// <color className="bold">Boolean.</color>
		/// <color className="heading">The Infragistics.WebUI.WebSpellChecker.SpellOptions.SeparateHyphenWords Property can be set to the following:</color>
		/// <color className="bold">[True]</color><color className="italic">> Hyphenated words WILL BE checked separately.</color>
		/// <color className="bold">[False]</color><color className="italic">> Hyphenated words WILL NOT be checked separately (default).</color>
		/// <example>
		/// <obj>Infragistics.WebUI.WebSpellChecker.SpellOptions.SeparateHyphenWords</obj>
		/// <prm>=</prm>
		/// <kw>false;</kw>
		/// </example>
		/// 
		/// </summary>
		[LocalizedDescription("LD_SpellOptions_P_SeparateHyphenWords")]
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		public bool SeparateHyphenWords
		{
			// This option and CheckHyphenatedText are stored separately, and no code here makes
			// one depend on the other.
			get
			{
				return GetValue(SeparateHyphenWordsId, SeparateHyphenWordsDefault);
			}

			set
			{
				SetValue(SeparateHyphenWordsId, value);
			}
		}
		#endregion

		#region IncludeUserDictionaryInSuggestions

		/// <summary>
		/// A Boolean value, indicating whether user before adding a new word will see a list of suggestions from user defined dictionary.
		/// This property is False by default.
		/// </summary>
		/// <color className="bold">Boolean.</color>
		/// <color className="heading">The Infragistics.WebUI.WebSpellChecker.SpellOptions.IncludeUserDictionaryInSuggestions Property can be set to the following:</color>
		/// <color className="bold">[True]</color><color className="italic">>[AddWordTo dialog] displays words from user defined dictionary.</color>
		/// <color className="bold">[False]</color><color className="italic">>[AddWordTo dialog] doesn';t displays words from user defined dictionary (default).</color>
		/// <example>
		/// <obj>Infragistics.WebUI.WebSpellChecker.SpellOptions.IncludeUserDictionaryInSuggestions</obj>
		/// <prm>=</prm>
		/// <kw>false;</kw>
		/// </example>
		/// 
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue(false)]
		[LocalizedDescription("LD_SpellOptions_P_IncludeUserDictionaryInSuggestions")]
		public bool IncludeUserDictionaryInSuggestions
		{
			get
			{
				return GetValue(IncludeUserDictionaryInSuggestionsId, IncludeUserDictionaryInSuggestionsDefault);
			}

			set
			{
				SetValue(IncludeUserDictionaryInSuggestionsId, value);
			}
		}
		#endregion

		#region AllowXML

		/// <summary>
		/// A boolean value, specifying whether XML/HTML tags will be checked or simply ignored by the spell check.
		/// This property is True by default.
		/// </summary>
		/// <color className="bold">Boolean.</color>
		/// <color className="heading">The Infragistics.WebUI.WebSpellChecker.SpellOptions.AllowXML Property can be set to the following:</color>
		/// <color className="bold">[True]</color> <color className="italic">> XML/HTML tags WILL BE checked by the Spell check (default).</color>
		/// <color className="bold">[False]</color> <color className="italic">> XML/HTML tags WILL NOT be checked by the Spell check.</color>
		/// <example>
		/// <obj>Infragistics.WebUI.WebSpellChecker.SpellOptions.AllowXML</obj>
		/// <prm>=</prm>
		/// <kw>true</kw>
		/// <obj>
		/// <br>yourSpellCheckId.SpellOptions.AllowXML</br>
		/// </obj>
		/// <prm>
		/// <br>=</br>
		/// <br>True;</br>
		/// </prm>
		/// </example>
		/// </summary>
		[LocalizedDescription("LD_SpellOptions_P_AllowXML")]
		[NotifyParentProperty(true)]
		[DefaultValue(true)]
		public bool AllowXML
		{
			get
			{
				return GetValue(AllowXMLId, AllowXMLDefault);
			}

			set
			{
				SetValue(AllowXMLId, value);
			}
		}
		#endregion

		#region CheckHyphenatedText

		/// <summary>
		/// A Boolean value, indicating whether hyphenated words should be checked by the spell check.
		/// This property is True by default.
		/// </summary>
		/// <color className="bold">Boolean.</color>
		/// <color className="heading">The Infragistics.WebUI.WebSpellChecker.SpellOptions.CheckHyphenatedText Property can be set to the following:</color>
		/// <color className="bold">[True]</color> <color className="italic">> Hyphenated text WILL BE checked (default).</color>
		/// <color className="bold">[False]</color> <color className="italic">> Hyphenated text WILL NOT be checked.</color>
		/// <example>
		/// <obj>Infragistics.WebUI.WebSpellChecker.SpellOptions.CheckHyphenatedText</obj>
		/// <prm>=</prm>
		/// <kw>true</kw>
		/// <obj>
		/// <br>yourSpellCheckId.SpellOptions.CheckHyphenatedText</br>
		/// </obj>
		/// <prm>
		/// <br>=</br>
		/// <br>true;</br>
		/// </prm>
		/// </example>
		/// </summary>
		[LocalizedDescription("LD_SpellOptions_P_CheckHyphenatedText")]
		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		public bool CheckHyphenatedText
		{
			get
			{
				return GetValue(CheckHyphenatedTextId, CheckHyphenatedTextDefault);
			}

			set
			{
				SetValue(CheckHyphenatedTextId, value);
			}
		}
		#endregion

		#region AllowWordsWithDigits

		/// <summary>
		/// A Boolean value, indicating whether words with numbers will be checked by the spell check.
		/// This property is False by default.
		/// </summary>
		/// <color className="bold">Boolean.</color>
		/// <color className="heading">The Infragistics.WebUI.WebSpellChecker.SpellOptions.AllowWordsWithDigits Property can be set to the following:</color>
		/// <color className="bold">[True]</color> <color className="italic">> Words with digits WILL BE checked.</color>
		/// <color className="bold">[False]</color> <color className="italic">> Words with digits WILL NOT BE checked (default).</color>
		/// <example>
		/// <obj>Infragistics.WebUI.WebSpellChecker.SpellOptions.AllowWordsWithDigits</obj>
		/// <prm>=</prm>
		/// <kw>false;</kw>
		/// </example>
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_SpellOptions_AllowWordsWithDigits")]
		[DefaultValue(false)]
		public bool AllowWordsWithDigits
		{
			get
			{
				// The fallback is AllowWordsWithDigitsDefault, false, matching the attribute
				// above.
				return GetValue(AllowWordsWithDigitsId, AllowWordsWithDigitsDefault);
			}

			set
			{
				SetValue(AllowWordsWithDigitsId, value);
			}
		}
		#endregion

		#region LanguageParser

		/// <summary>
		/// An Enumeration Type value, indicating the LanguageType of the text being checked. This property is English by default.
		/// </summary>
		/// <color className="bold">LanguageTypeEnumeration</color>
		/// <color className="heading">The Infragistics.WebUI.WebSpellChecker.SpellOptions.LanguageParser Property can be Language type specified by the domain value. It can be set to the following:</color>
		/// <color className="bold">[Infragistics.WebUI.WebSpellChecker.LanguageType.Spanish]</color><color className="italic">:> (A Spanish dictionary will be used in checking, if a Spanish language file is provided in the application.)</color>
		/// <color className="bold">[Infragistics.WebUI.WebSpellChecker.LanguageType.English]</color><color className="italic">:> (An English dictionary file will be used in checking, if an English language file is provided in the application.) (default)</color>
		/// <color className="bold">[Infragistics.WebUI.WebSpellChecker.LanguageType.French]</color><color className="italic">:> (A French dictionary will be used in checking, if a French language file is provided in the application.)</color>
		/// <color className="bold">[Infragistics.WebUI.WebSpellChecker.LanguageType.ClassicGerman]</color><color className="italic">:> (A Classic German dictionary will be used in checking, if a Classic German language file is provided in the application.)</color>
		/// <color className="bold">[Infragistics.WebUI.WebSpellChecker.LanguageType.SwissHighGerman]</color><color className="italic">:> (A Swiss High German dictionary will be used in checking, if a Swiss High German language file is provided in the application.))</color>
		/// <example>
		/// <obj>Infragistics.WebUI.WebSpellChecker.SpellOptions.LanguageParser</obj>
		/// <prm>=
		/// <kw>
		/// <br>Infragistics.WebUI.WebSpellChecker.LanguageType</br>
		/// <br>.English;</br>
		/// </kw>
		/// </prm>
		/// </example>
		/// </summary>
		[LocalizedDescription("LD_SpellOptions_LanguageParser")]
		[NotifyParentProperty(true)]
		[DefaultValue(LanguageType.English)]
		public LanguageType LanguageParser
		{
			get
			{
				// The cast back to LanguageType relies on the setter below being the only writer
				// shown for this key.
				return GetValue(LanguageParserId, LanguageParserDefault);
			}

			set
			{
				SetValue(LanguageParserId, value);
			}
		}

		#endregion

		#region PerformanceOptions
        /// <summary>
        /// Content serialization with InnerProperty persistence makes the designer write the
        /// sub-options as a nested tag instead of one attribute. ExpandableObjectConverter lets
        /// them be edited in place in the property grid.
        /// </summary>
        [LocalizedDescription("LD_SpellOptions_P_PerformanceOptions")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]		
		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		public PerformanceOptions PerformanceOptions
		{
			// There is no setter, so the instance is created and owned here and this getter never
			// returns null.
			get
			{
				PerformanceOptions performanceOptions = (PerformanceOptions)GetSubObject( PerformanceOptionsId );
				// The first read creates an empty PerformanceOptions, so reading this property
				// changes state even when nothing is set.
				if (null == performanceOptions)
				{
					performanceOptions = new PerformanceOptions();
					// Registering the new instance makes later reads and CreateSubObject return
					// this same object rather than a fresh one.
					SetSubObject( PerformanceOptionsId,  (IStateManager)performanceOptions );
				}

				return performanceOptions;			
			}
		}

		/// <summary>
		/// The designer finds this method by its Reset plus property name pattern, so renaming
		/// either side breaks the designer's reset command.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetPerformanceOptions( )
		{
			PerformanceOptions performanceOptions = (PerformanceOptions)GetSubObject( PerformanceOptionsId );
			// With no sub-object there is nothing to reset, and returning here avoids creating one
			// through the property getter.
			if ( null == performanceOptions ) 
				return;
			
			performanceOptions.Reset();
		}
		
		/// <summary>
		/// The designer finds this method by its ShouldSerialize plus property name pattern. A
		/// false result keeps the nested tag out of the page markup.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]		
		protected bool ShouldSerializePerformanceOptions( )
		{			
			// GetSubObject is used instead of the property so that asking whether to serialize
			// never creates an empty sub-object.
			PerformanceOptions performanceOptions = GetSubObject( PerformanceOptionsId ) as PerformanceOptions;
			return null != performanceOptions && !performanceOptions.IsEmpty;
		}
		#endregion // PerformanceOptions

		#endregion // Design time

		#region Run time

		/// <summary>
		/// A Boolean value indicating whether the SpellOptions instance is empty.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsEmpty
		{
			get
			{
				// This is true only when every option equals its fallback field and the
				// performance sub-object is empty. Reading PerformanceOptions here goes through
				// the getter, so the first call creates and registers that sub-object.
				return			AllowCaseInsensitiveSuggestions == AllowCaseInsensitiveSuggestionsDefault &&
								AllowMixedCase == AllowMixedCaseDefault &&
								AllowWordsWithDigits == AllowMixedCaseDefault &&
								AllowXML == AllowXMLDefault &&
								CheckHyphenatedText == CheckHyphenatedTextDefault &&
								IncludeUserDictionaryInSuggestions == IncludeUserDictionaryInSuggestionsDefault &&
								LanguageParser == LanguageParserDefault &&
								PerformanceOptions.IsEmpty &&
								SeparateHyphenWords == SeparateHyphenWordsDefault &&
								SuggestionsMethod == SuggestionsMethodDefault;
			}
		}

		#endregion // Run time

		/// <summary>
		/// [Supporting interface implementation] Returns a String that represents the current Object.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// This returns an empty string for an instance with nothing set, and the fixed text
			// otherwise.
			string stringRepresentation = String.Empty;

			if ( !IsEmpty )
			{
				try
				{
					stringRepresentation = "(Has Data)";
				}
				catch ( System.Resources.MissingManifestResourceException )
				{
				}
			}
			return stringRepresentation;
		}

		#region Private Methods

		/// <summary>
		/// Creates the requested sub-object
		/// </summary>
		/// <param name="Id"></param>
		/// <returns></returns>
		protected override IStateManager CreateSubObject( string Id )
		{
			// Routing the performance id through the property keeps a single lazily created
			// instance. All other ids are left to the base class.
			if ( Id == PerformanceOptionsId )
				return this.PerformanceOptions;
			else
				return base.CreateSubObject(Id);
		}
		#endregion Private Methods
	}
	#endregion SpellOptions Class
}
