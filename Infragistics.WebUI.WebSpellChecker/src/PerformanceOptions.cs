using System.ComponentModel;
using System.Web.UI;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.WebSpellChecker
{
	/// <summary>
	/// Properties used to configure the WebSpellChecker’s performance.
	/// </summary>
	[ TypeConverter( typeof( ExpandableObjectConverter ) ),
	PersistenceMode( System.Web.UI.PersistenceMode.InnerProperty),
	]
	public class PerformanceOptions : WebObjectBase
	{
		#region Constants

		/// <summary>
		/// State keys for the engine options; each must be unique within this object.
		/// </summary>
		private const string ConsiderationRangeId				= "ConsiderationRange";

		private const string AllowCapitalizedWordsId			= "AllowCapitalizedWords";

		private const string CheckCompoundWordsId				= "CheckCompoundWords";

		private const string SuggestSplitWordsId				= "SuggestSplitWords";

		private const string SplitWordThresholdId				= "SplitWordThreshold";
		#endregion //Constants	

		#region Member Variables

		/// <summary>
		/// A range of -1 is the value returned when nothing is set, and it matches DefaultValue(-1)
		/// so an untouched setting is not persisted.
		/// </summary>
		private int ConsiderationRangeDefault					= -1;

		private bool AllowCapitalizedWordsDefault				= true;

		private bool CheckCompoundWordsDefault					= false;

		private bool SuggestSplitWordsDefault					= true;

		/// <summary>
		/// The default of 3 must stay equal to the DefaultValue attribute on SplitWordThreshold.
		/// </summary>
		private int SplitWordThresholdDefault					= 3;
		
		#endregion //Member Variables	

		#region Constructor

		internal PerformanceOptions() : base()
		{
		}

		#endregion //Constructor	
	
		#region Base Class Overrides

		#region Public Methods

		#endregion //Public Methods

		#region State Handling

		#endregion //State Handling

		#endregion //Base Class Overrides

		#region Properties

		#region Public Properties

		/// <summary>
		/// Gets or sets an integer that determines the amount of spell checking instructions formed in the WebSpellChecker. 
		/// </summary>
		[ 
		DefaultValue(-1),
		LocalizedDescription("LD_PerformanceOptions_P_ConsiderationRange"),
		NotifyParentProperty(true)
		]
		public int ConsiderationRange
		{
			// No bounds check is made, so any integer, including negatives other than -1, is
			// stored as given.
			get { return GetValue(ConsiderationRangeId, ConsiderationRangeDefault); }
			set { SetValue(ConsiderationRangeId, value); }
		}

		/// <summary>
		/// Gets or sets a value that determines whether or not the WebSpellChecker can process capitalized words. The default value is true. If this property property is set to false, the WebSpellChecker will mark capitalized words as misspelled.
		/// </summary>
		[ 
        LocalizedDescription("LD_PerformanceOptions_P_AllowCapitalizedWords"),
		DefaultValue(true),
		NotifyParentProperty(true)
		]
		public bool AllowCapitalizedWords
		{
			get { return GetValue(AllowCapitalizedWordsId, AllowCapitalizedWordsDefault); }
			set { SetValue(AllowCapitalizedWordsId, value); }
		}

		/// <summary>
		/// Gets or sets a value that determines whether or not the WebSpellChecker can process compound words. If this property is set to false, the WebSpellChecker will mark compound words as misspelled.
		/// </summary>
		[ 
        LocalizedDescription("LD_PerformanceOptions_P_CheckCompoundWords"),
		DefaultValue(false),
		NotifyParentProperty(true)
		]
		public bool CheckCompoundWords
		{
			get { return GetValue(CheckCompoundWordsId, CheckCompoundWordsDefault ); }
			set { SetValue(CheckCompoundWordsId, value); }
		}

		/// <summary>
		/// Gets or sets a value that determines whether or not the WebSpellChecker can process split word (compound words separated by a space or hyphen). The default value is true. If this property is set to false, the WebSpellChecker will mark split words as misspelled.
		/// </summary>
        [
        LocalizedDescription("LD_PerformanceOptions_P_SuggestSplitWords"),
		DefaultValue(true),
		NotifyParentProperty(true)
		]
		public bool SuggestSplitWords
		{
			get { return GetValue(SuggestSplitWordsId, SuggestSplitWordsDefault ); }
			set { SetValue(SuggestSplitWordsId, value); }
		}

		/// <summary>
		/// Gets or sets a value that determines the strictness of the WebSpellChecker when it checks split words. The aggressiveness of your split-checking is determined by the value sent to the SplitWordThreshold property. The default value is 3.
		/// </summary>
        [
        LocalizedDescription("LD_PerformanceOptions_P_SplitWordThreshold"),
		DefaultValue(3),
		NotifyParentProperty(true)
		]
		public int SplitWordThreshold
		{
			get { return GetValue(SplitWordThresholdId, SplitWordThresholdDefault); }
			set { SetValue(SplitWordThresholdId, value); }
		}

		/// <summary>
		/// Determines whether or not there are properties that need to be serialized.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false) ]
		public virtual bool IsEmpty
		{
			get
			{
				// Every property must appear here; one left out would be dropped from
				// serialization when it alone is changed.
				return this.AllowCapitalizedWords == this.AllowCapitalizedWordsDefault
					&& this.CheckCompoundWords		== this.CheckCompoundWordsDefault
					&& this.ConsiderationRange		== this.ConsiderationRangeDefault
					&& this.SuggestSplitWords		== this.SuggestSplitWordsDefault
					&& this.SplitWordThreshold		== this.SplitWordThresholdDefault;

			}
		}

		/// <summary>
		/// Returns a string containing the name of the component
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			string str = string.Empty;;
			
			// Non-default settings show "(Has Data)" in the property grid, otherwise an empty
			// string.
			if ( false == this.IsEmpty )
			{
				try
				{
					str = "(Has Data)";
				}
				catch( System.Resources.MissingManifestResourceException )
				{
				}
			}
			
			return str;
		}

		#endregion //Public Properties

		#region Private Properties

		#endregion //Private Properties

		#endregion //Properties
	}

}
