// Stand-in for the spell engine the spell checker's dialog runs: ICheckerEngine and SpellChecker as
// the dialog calls them. Words are checked and suggested by NuGet WeCantSpell.Hunspell over a
// hunspell dictionary (Debian's hunspell-en-us for English); the options the dialog sets decide
// which words are checked and which suggestions are offered. The engine takes the control's option
// enums (SuggestionsMethod, LanguageType), so it is built into Pelvalio.WebUI.WebSpellChecker.v6.3.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using WeCantSpell.Hunspell;

namespace Infragistics.WebUI.WebSpellChecker
{
	/// <summary>
	/// Checks a text word by word: <see cref="Check"/> takes the text, <see cref="NextBadWord"/> walks
	/// its misspelt words, <see cref="FindSuggestions"/> gives the corrections of the last one.
	/// </summary>
	public interface ICheckerEngine
	{
		/// <summary>Skip markup tags and entities.</summary>
		bool AllowXML { get; set; }
		/// <summary>Check words holding a hyphen; false skips them.</summary>
		bool CheckHyphenatedText { get; set; }
		/// <summary>The language whose dictionary is used when no <see cref="DictFile"/> is set.</summary>
		LanguageType LanguageParser { get; set; }
		/// <summary>Suggest a run-together word as two words.</summary>
		bool SuggestSplitWords { get; set; }
		/// <summary>Accept a word made of two dictionary words.</summary>
		bool CheckCompoundWords { get; set; }
		/// <summary>Check words holding a digit; false skips them.</summary>
		bool AllowWordsWithDigits { get; set; }
		/// <summary>Accept words in mixed case (such as "HeLLo") without checking them.</summary>
		bool AllowMixedCase { get; set; }
		/// <summary>Offer suggestions that differ from the word only in case.</summary>
		bool AllowCaseInsensitiveSuggestions { get; set; }
		/// <summary>The shortest part of a compound or split word.</summary>
		int SplitWordThreshold { get; set; }
		/// <summary>The dictionary; null for the language's.</summary>
		DictFile DictFile { get; set; }

		/// <summary>Orders the suggestions by the method.</summary>
		void SetSuggestionsMethod(SuggestionsMethod method);
		/// <summary>Accept words in capitals (such as "NASA") without checking them.</summary>
		void SetAllowCapitalizedWords(bool allow);
		/// <summary>The most suggestions offered for a word.</summary>
		void SetConsiderationRange(int range);
		/// <summary>Check the parts of a hyphenated word one by one.</summary>
		void SetSeparateHyphenWords(bool separate);
		/// <summary>Add the user dictionary's near words to the suggestions.</summary>
		void SetIncludeUserDictionaryInSuggestions(bool include);
		/// <summary>Accept the words of the file (one a line).</summary>
		void SetUserDictionary(string file);
		/// <summary>Accept the words of the user dictionary.</summary>
		void SetUserDictionary(UserDictionary dictionary);

		/// <summary>Starts checking the text from its beginning.</summary>
		void Check(string text);
		/// <summary>The next misspelt word of the text; null at its end.</summary>
		BadWord NextBadWord();
		/// <summary>The suggested corrections (strings) of the last misspelt word.</summary>
		ArrayList FindSuggestions();
	}

	/// <summary>
	/// The engine over a hunspell dictionary.
	/// </summary>
	public class SpellChecker : ICheckerEngine
	{
		// A word: letters and digits, joined by an inner apostrophe or hyphen.
		private static readonly Regex WordPattern = new Regex(@"[\p{L}\p{N}]+(?:['\u2019\-][\p{L}\p{N}]+)*", RegexOptions.Compiled);
		// A tag or an entity of markup text.
		private static readonly Regex MarkupPattern = new Regex(@"<[^>]*>|&#?\w+;", RegexOptions.Compiled);
		// The entities that stay as written: they are markup.
		private static readonly Regex EntityPattern = new Regex(@"&(#\d+|#x[0-9a-fA-F]+|\w+);", RegexOptions.Compiled);

		private bool allowXml = true;
		private bool checkHyphenatedText = true;
		private LanguageType languageParser = LanguageType.English;
		private bool suggestSplitWords = true;
		private bool checkCompoundWords;
		private bool allowWordsWithDigits;
		private bool allowMixedCase;
		private bool allowCaseInsensitiveSuggestions = true;
		private int splitWordThreshold = 3;
		private DictFile dictFile;
		private SuggestionsMethod suggestionsMethod = SuggestionsMethod.HASHING_SUGGESTIONS;
		private bool allowCapitalizedWords = true;
		private int considerationRange = -1;
		private bool separateHyphenWords;
		private bool includeUserDictionaryInSuggestions;
		private UserDictionary userDictionary;

		private string text = string.Empty;
		private Match next;
		private readonly Queue<BadWord> pending = new Queue<BadWord>();
		private BadWord lastBadWord;

		/// <summary>Creates the engine with the options' defaults.</summary>
		public SpellChecker()
		{
		}

		public bool AllowXML { get { return this.allowXml; } set { this.allowXml = value; } }
		public bool CheckHyphenatedText { get { return this.checkHyphenatedText; } set { this.checkHyphenatedText = value; } }
		public LanguageType LanguageParser { get { return this.languageParser; } set { this.languageParser = value; } }
		public bool SuggestSplitWords { get { return this.suggestSplitWords; } set { this.suggestSplitWords = value; } }
		public bool CheckCompoundWords { get { return this.checkCompoundWords; } set { this.checkCompoundWords = value; } }
		public bool AllowWordsWithDigits { get { return this.allowWordsWithDigits; } set { this.allowWordsWithDigits = value; } }
		public bool AllowMixedCase { get { return this.allowMixedCase; } set { this.allowMixedCase = value; } }
		public bool AllowCaseInsensitiveSuggestions { get { return this.allowCaseInsensitiveSuggestions; } set { this.allowCaseInsensitiveSuggestions = value; } }
		public int SplitWordThreshold { get { return this.splitWordThreshold; } set { this.splitWordThreshold = value; } }
		public DictFile DictFile { get { return this.dictFile; } set { this.dictFile = value; } }

		public void SetSuggestionsMethod(SuggestionsMethod method) { this.suggestionsMethod = method; }
		public void SetAllowCapitalizedWords(bool allow) { this.allowCapitalizedWords = allow; }
		public void SetConsiderationRange(int range) { this.considerationRange = range; }
		public void SetSeparateHyphenWords(bool separate) { this.separateHyphenWords = separate; }
		public void SetIncludeUserDictionaryInSuggestions(bool include) { this.includeUserDictionaryInSuggestions = include; }
		public void SetUserDictionary(string file) { this.userDictionary = new UserDictionary(file); }
		public void SetUserDictionary(UserDictionary dictionary) { this.userDictionary = dictionary; }

		private WordList Words
		{
			get { return (this.dictFile ?? DictFile.ForLanguage(this.languageParser)).Words; }
		}

		public void Check(string text)
		{
			this.text = text ?? string.Empty;
			// Markup is blanked out, so offsets stay those of the text as given.
			string words = this.allowXml ? MarkupPattern.Replace(this.text, m => new string(' ', m.Length)) : this.text;
			this.next = WordPattern.Match(words);
			this.pending.Clear();
			this.lastBadWord = null;
		}

		public BadWord NextBadWord()
		{
			while (this.pending.Count == 0 && this.next != null && this.next.Success)
			{
				Match word = this.next;
				this.next = word.NextMatch();
				if (word.Value.IndexOf('-') < 0)
					this.Queue(word.Value, word.Index);
				else if (!this.checkHyphenatedText)
					continue;
				else if (!this.separateHyphenWords)
					this.Queue(word.Value, word.Index);
				else
				{
					int start = word.Index;
					foreach (string part in word.Value.Split('-'))
					{
						this.Queue(part, start);
						start += part.Length + 1;
					}
				}
			}
			this.lastBadWord = this.pending.Count == 0 ? null : this.pending.Dequeue();
			return this.lastBadWord;
		}

		private void Queue(string word, int start)
		{
			if (!this.IsCorrect(word))
				this.pending.Enqueue(new BadWord(word, start, start + word.Length));
		}

		// Whether the word passes: skipped by the options, the user's, the dictionary's, or a compound.
		private bool IsCorrect(string word)
		{
			bool letters = false, digits = false, upper = false, lower = false, innerUpper = false;
			for (int i = 0; i < word.Length; i++)
			{
				char c = word[i];
				letters |= char.IsLetter(c);
				digits |= char.IsDigit(c);
				upper |= char.IsUpper(c);
				lower |= char.IsLower(c);
				innerUpper |= i > 0 && char.IsUpper(c);
			}
			if (!letters || (digits && !this.allowWordsWithDigits))
				return true;
			if (upper && !lower && word.Length > 1 && this.allowCapitalizedWords)
				return true;
			if (innerUpper && lower && this.allowMixedCase)
				return true;
			if (this.userDictionary != null && this.userDictionary.Contains(word))
				return true;
			WordList words = this.Words;
			if (words.Check(word))
				return true;
			return this.checkCompoundWords && this.Splits(word).Count > 0;
		}

		// The ways the word splits into two dictionary words, each at least SplitWordThreshold long.
		private List<string> Splits(string word)
		{
			List<string> splits = new List<string>();
			int min = Math.Max(1, this.splitWordThreshold);
			WordList words = this.Words;
			for (int i = min; i <= word.Length - min; i++)
				if (words.Check(word.Substring(0, i)) && words.Check(word.Substring(i)))
					splits.Add(word.Substring(0, i) + " " + word.Substring(i));
			return splits;
		}

		public ArrayList FindSuggestions()
		{
			ArrayList suggestions = new ArrayList();
			if (this.lastBadWord == null)
				return suggestions;
			string word = this.lastBadWord.GetWord();
			List<string> found = new List<string>();
			// The dictionary's own two-word suggestions (with a space, or a hyphen the word lacks) give
			// way to the split rule below.
			foreach (string suggestion in this.Words.Suggest(word))
				if (suggestion.IndexOf(' ') < 0 && (suggestion.IndexOf('-') < 0 || word.IndexOf('-') >= 0))
					found.Add(suggestion);
			if (this.suggestSplitWords)
				found.AddRange(this.Splits(word));
			if (this.includeUserDictionaryInSuggestions && this.userDictionary != null)
				found.AddRange(this.userDictionary.Suggest(word));
			if (!this.allowCaseInsensitiveSuggestions)
				found.RemoveAll(s => string.Equals(s, word, StringComparison.OrdinalIgnoreCase));

			// The method's matches first, each group in the order found.
			string key = this.suggestionsMethod == SuggestionsMethod.PHONETIC_SUGGESTIONS ? Soundex(word) : Prefix(word);
			List<string> ordered = found.FindAll(s => (this.suggestionsMethod == SuggestionsMethod.PHONETIC_SUGGESTIONS ? Soundex(s) : Prefix(s)) == key);
			ordered.AddRange(found.FindAll(s => !ordered.Contains(s)));
			foreach (string suggestion in ordered)
			{
				if (this.considerationRange > 0 && suggestions.Count >= this.considerationRange)
					break;
				if (!suggestions.Contains(suggestion))
					suggestions.Add(suggestion);
			}
			return suggestions;
		}

		private static string Prefix(string word)
		{
			return (word.Length > 2 ? word.Substring(0, 2) : word).ToLowerInvariant();
		}

		// The word's Soundex code: its first letter and the digits of the next three sound groups.
		private static string Soundex(string word)
		{
			const string groups = "01230120022455012623010202";
			StringBuilder code = new StringBuilder();
			char last = '\0';
			foreach (char ch in word.ToUpperInvariant())
			{
				if (ch < 'A' || ch > 'Z')
					continue;
				char digit = groups[ch - 'A'];
				if (code.Length == 0)
					code.Append(ch);
				else if (digit != '0' && digit != last)
					code.Append(digit);
				if (ch != 'H' && ch != 'W')
					last = digit;
				if (code.Length == 4)
					break;
			}
			return code.ToString().PadRight(4, '0');
		}

		/// <summary>
		/// Turns the entities that stand for characters (such as "&amp;eacute;") into the characters,
		/// so the words holding them are checked whole; the markup entities (&amp;lt; &amp;gt; &amp;amp;
		/// &amp;quot; &amp;apos;) stay as written.
		/// </summary>
		public static string convertHtmlEntities(string text)
		{
			if (text == null)
				return null;
			return EntityPattern.Replace(text, m =>
			{
				string decoded = HttpUtility.HtmlDecode(m.Value);
				return decoded == m.Value || decoded.IndexOfAny(new char[] { '<', '>', '&', '"', '\'' }) >= 0 ? m.Value : decoded;
			});
		}
	}
}
