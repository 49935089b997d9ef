using System.Collections.Generic;
using System.IO;
using System.Linq;
using Infragistics.WebUI.WebSpellChecker;
using Xunit;

namespace Pelvalio.Tests.WebSpellChecker
{
	/// <summary>The spell engine as the dialog drives it: Check, then NextBadWord and FindSuggestions per word.</summary>
	public class SpellEngineTests
	{
		private static List<BadWord> BadWords(ICheckerEngine engine, string text)
		{
			List<BadWord> words = new List<BadWord>();
			engine.Check(text);
			BadWord word;
			while ((word = engine.NextBadWord()) != null)
			{
				word.Suggestions = engine.FindSuggestions();
				words.Add(word);
			}
			return words;
		}

		private static string[] Found(ICheckerEngine engine, string text)
		{
			return BadWords(engine, text).Select(w => w.GetWord() + "@" + w.GetStartPosition() + "-" + w.GetEndPosition()).ToArray();
		}

		private static string[] Suggestions(ICheckerEngine engine, string word)
		{
			return BadWords(engine, word).Single().Suggestions.Cast<string>().ToArray();
		}

		[Fact]
		public void Misspelt_words_come_with_their_offsets_and_suggestions()
		{
			SpellChecker engine = new SpellChecker();
			List<BadWord> words = BadWords(engine, "Ths is a sentnce, isn't it?");
			Assert.Equal(new[] { "Ths@0-3", "sentnce@9-16" }, words.Select(w => w.GetWord() + "@" + w.GetStartPosition() + "-" + w.GetEndPosition()));
			Assert.Contains("This", words[0].Suggestions.Cast<string>());
			Assert.Equal("sentence", words[1].Suggestions[0]);
			// The dictionary's own split variants are not offered.
			Assert.DoesNotContain(words[0].Suggestions.Cast<string>(), s => s.Contains("-") || s.Contains(" "));

			// Hashing puts the words of the same first two letters first, phonetic those that sound alike.
			Assert.StartsWith("he", Suggestions(engine, "helo")[0]);
			engine.SetSuggestionsMethod(SuggestionsMethod.PHONETIC_SUGGESTIONS);
			Assert.Equal("phone", Suggestions(engine, "fone")[0]);
			engine.SetConsiderationRange(2);
			Assert.Equal(2, Suggestions(engine, "helo").Length);

			// A suggestion that differs only in case is offered unless the option says no.
			Assert.Contains("Paris", Suggestions(new SpellChecker(), "paris"));
			Assert.DoesNotContain("Paris", Suggestions(new SpellChecker { AllowCaseInsensitiveSuggestions = false }, "paris"));
		}

		[Fact]
		public void The_options_decide_which_words_are_checked()
		{
			const string text = "abc123 HeLLo XYZZY";
			Assert.Equal(new[] { "HeLLo@7-12" }, Found(new SpellChecker(), text));
			SpellChecker engine = new SpellChecker { AllowWordsWithDigits = true, AllowMixedCase = true };
			engine.SetAllowCapitalizedWords(false);
			Assert.Equal(new[] { "abc123@0-6", "XYZZY@13-18" }, Found(engine, text));

			// Markup is skipped while AllowXML is on.
			Assert.Empty(Found(new SpellChecker(), "<xyzq class=\"abcz\">good</xyzq> &nbsp;"));
			Assert.Contains("xyzq@1-5", Found(new SpellChecker { AllowXML = false }, "<xyzq>good</xyzq>"));

			// Hyphenated words: whole, part by part, or not at all.
			Assert.Equal(new[] { "well-knwn@4-13" }, Found(new SpellChecker(), "one well-knwn"));
			engine = new SpellChecker();
			engine.SetSeparateHyphenWords(true);
			Assert.Equal(new[] { "knwn@9-13" }, Found(engine, "one well-knwn"));
			Assert.Empty(Found(new SpellChecker { CheckHyphenatedText = false }, "one well-knwn"));
		}

		[Fact]
		public void Compound_and_split_words_follow_the_threshold()
		{
			Assert.Contains("sun book", Suggestions(new SpellChecker(), "sunbook"));
			Assert.DoesNotContain("sun book", Suggestions(new SpellChecker { SuggestSplitWords = false }, "sunbook"));
			Assert.DoesNotContain("sun book", Suggestions(new SpellChecker { SplitWordThreshold = 4 }, "sunbook"));
			Assert.Empty(Found(new SpellChecker { CheckCompoundWords = true }, "sunbook"));
			Assert.Single(Found(new SpellChecker { CheckCompoundWords = true, SplitWordThreshold = 4 }, "sunbook"));
		}

		[Fact]
		public void The_user_dictionary_accepts_its_words_and_may_suggest_them()
		{
			string file = Path.GetTempFileName();
			File.WriteAllLines(file, new[] { "Pelvalio", "frobnicate", "" });
			SpellChecker engine = new SpellChecker();
			engine.SetUserDictionary(file);
			Assert.Equal(new[] { "frobnicte@20-29" }, Found(engine, "Pelvalio Frobnicate frobnicte"));
			Assert.DoesNotContain("frobnicate", Suggestions(engine, "frobnicte"));
			engine.SetIncludeUserDictionaryInSuggestions(true);
			Assert.Contains("frobnicate", Suggestions(engine, "frobnicte"));
			File.Delete(file);
			Assert.False(new UserDictionary(file).IsValid());
		}

		[Fact]
		public void Character_entities_become_characters_and_markup_entities_stay()
		{
			Assert.Equal("café &amp; &lt;b&gt; é", SpellChecker.convertHtmlEntities("caf&eacute; &amp; &lt;b&gt; &#233;"));
		}
	}
}
