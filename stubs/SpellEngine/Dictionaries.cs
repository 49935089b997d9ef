// Stand-in for the spell engine's word and dictionary classes (see SpellChecker.cs): a misspelt
// word with its place in the text, a hunspell dictionary file, and the user's word list.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Web;
using WeCantSpell.Hunspell;

namespace Infragistics.WebUI.WebSpellChecker
{
	/// <summary>
	/// A misspelt word: its text, its start and end offsets in the checked text (the end one past
	/// its last character) and its suggested corrections.
	/// </summary>
	public class BadWord
	{
		private readonly string word;
		private readonly int start;
		private readonly int end;
		private ArrayList suggestions = new ArrayList();

		public BadWord(string word, int start, int end)
		{
			this.word = word;
			this.start = start;
			this.end = end;
		}

		public string GetWord() { return this.word; }
		public int GetStartPosition() { return this.start; }
		public int GetEndPosition() { return this.end; }

		/// <summary>The suggested corrections (strings).</summary>
		public ArrayList Suggestions
		{
			get { return this.suggestions; }
			set { this.suggestions = value ?? new ArrayList(); }
		}
	}

	/// <summary>
	/// A hunspell dictionary (a .dic file with its .aff beside it), named by its path or by its name
	/// in the dictionary directory: the appSetting "SpellDictionaryDirectory", else /usr/share/hunspell.
	/// </summary>
	public class DictFile
	{
		private static readonly Dictionary<string, WordList> loaded = new Dictionary<string, WordList>();
		private readonly string path;

		/// <summary>The dictionary of the path or name (with or without ".dic").</summary>
		public DictFile(string file)
		{
			string dic = file.EndsWith(".dic", StringComparison.OrdinalIgnoreCase) ? file : file + ".dic";
			if (!File.Exists(dic))
				dic = System.IO.Path.Combine(ConfigurationManager.AppSettings["SpellDictionaryDirectory"] ?? "/usr/share/hunspell", System.IO.Path.GetFileName(dic));
			this.path = dic;
		}

		/// <summary>The dictionary of the language, by its usual hunspell name.</summary>
		internal static DictFile ForLanguage(LanguageType language)
		{
			string[] names = { "en_US", "nl_NL", "fr_FR", "de_DE", "it_IT", "pt_PT", "es_ES" };
			return new DictFile(names[language >= LanguageType.English && language < LanguageType.NotSet ? (int)language : 0]);
		}

		/// <summary>The dictionary's words, read once per process.</summary>
		internal WordList Words
		{
			get
			{
				lock (loaded)
				{
					WordList words;
					if (!loaded.TryGetValue(this.path, out words))
					{
						words = WordList.CreateFromFiles(this.path);
						loaded[this.path] = words;
					}
					return words;
				}
			}
		}
	}

	/// <summary>
	/// The user's own words, one a line in a text file (a virtual path is mapped on the site).
	/// </summary>
	public class UserDictionary
	{
		private readonly List<string> words = new List<string>();
		private readonly bool valid;
		private WordList wordList;

		/// <summary>Reads the words of the file; a file that cannot be read leaves it invalid.</summary>
		public UserDictionary(string file)
		{
			try
			{
				if (!System.IO.Path.IsPathRooted(file) && HttpContext.Current != null)
					file = HttpContext.Current.Server.MapPath(file);
				foreach (string line in File.ReadAllLines(file))
					if (line.Trim().Length > 0)
						this.words.Add(line.Trim());
				this.valid = true;
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is HttpException)
			{
			}
		}

		/// <summary>True when the file was read.</summary>
		public bool IsValid() { return this.valid; }

		/// <summary>True for a word of the list, as written or with its first letter in capitals.</summary>
		public bool Contains(string word)
		{
			return this.words.Contains(word) || (word.Length > 1 && this.words.Contains(char.ToLowerInvariant(word[0]) + word.Substring(1)));
		}

		/// <summary>The list's words near the word.</summary>
		public IEnumerable<string> Suggest(string word)
		{
			if (this.wordList == null)
				this.wordList = WordList.CreateFromWords(this.words);
			return this.wordList.Suggest(word);
		}
	}
}
