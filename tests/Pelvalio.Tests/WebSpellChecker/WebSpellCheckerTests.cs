/*
 * Exercises the spell checker control on a page through a subclass that exposes its protected
 * pre-render, view state and renderer members. One test checks that the licensed dialog refuses
 * construction and names its product. Another checks the registered scripts, the generated client
 * object script and the rendered hidden field. A third feeds post data to check the completion
 * event, and a fourth round-trips the options through view state.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.WebControls;
using Infragistics.WebUI.WebSpellChecker;
using Xunit;
using SpellCheckerControl = Infragistics.WebUI.WebSpellChecker.WebSpellChecker;

namespace Pelvalio.Tests.WebSpellChecker
{
	/// <summary>The spell checker control on a page, and the licensed dialog's refusal.</summary>
	public class WebSpellCheckerTests
	{
		/// <summary>
		/// Opens the protected lifecycle and state methods so the tests can drive them without a
		/// request.
		/// </summary>
		private sealed class Checker : SpellCheckerControl
		{
			public void PreRender() { this.OnPreRender(EventArgs.Empty); }
			public void Track() { this.TrackViewState(); }
			public object Save() { return this.SaveViewState(); }
			public void Load(object state) { this.LoadViewState(state); }
			/// <summary>
			/// EnsureRenderer runs first so the renderer field is set before its client script is
			/// built.
			/// </summary>
			public string Script() { this.EnsureRenderer(); return this.renderer.RenderControlScript("WebSpellChecker").ToString(); }
		}

		[Fact]
		public void The_dialog_refuses_to_construct_without_an_installed_key()
		{
			Assert.Contains("WebSpellCheckerDialog", Assert.Throws<LicenseException>(() => new WebSpellCheckerDialog()).Message);
			// Single() fails the test if the licence attribute is missing or present more than
			// once.
			UltraLicenseAttributeBase attribute = (UltraLicenseAttributeBase)typeof(WebSpellCheckerDialog).GetCustomAttributes(typeof(UltraLicenseAttributeBase), false).Single();
			Assert.Contains(attribute.LicensedWithProducts, p => p.RegistryPath == "Infragistics\\NetAdvantage\\Net\\Full\\ASP.NET\\CLR2x" && p.ProductCode == "9402");
		}

		[Fact]
		public void The_checker_writes_its_client_object_with_its_text_box_button_and_options()
		{
			Page page = new Page();
			// The expected script and HTML use the plain ID "Checker" as the client ID.
			page.ClientIDMode = ClientIDMode.AutoID;
			page.Controls.Add(new TextBox { ID = "Text1" });
			page.Controls.Add(new Button { ID = "Check" });
			Checker checker = new Checker { ID = "Checker", TextComponentId = "Text1", ButtonId = "Check", WebSpellCheckerDialogPage = "Dialog.aspx" };
			page.Controls.Add(checker);
			checker.SpellOptions.AllowMixedCase = true;
			checker.SpellOptions.PerformanceOptions.ConsiderationRange = 5;
			checker.DialogOptions.Modal = true;
			checker.AutoPostBackFlags.SpellCheckComplete = true;
			checker.ClientSideEvents.SetText = "onSet";
			// Pre-render registers the scripts checked next and fixes the options written into the
			// client script.
			checker.PreRender();

			// The include is keyed by the control's type, while the startup script is keyed by the
			// renderer type and the control's ID.
			Assert.True(page.ClientScript.IsClientScriptIncludeRegistered(typeof(Checker), "ig_spellchecker"));
			Assert.True(page.ClientScript.IsStartupScriptRegistered(typeof(SmartRenderer), "Checker"));
			// The 32 options in the order the client reads them, then the client events.
			Assert.Equal("var oChecker = ig_CreateWebSpellChecker([[\"Checker\", \"Checker\", false, \"5\", true, false, true, false, \"English\", true, true, "
				+ "\"Dialog.aspx\", false, true, false, \"Spell+Checking+Document...\", \"HASHING_SUGGESTIONS\", true, \"Text1\", \"\", 400, 360, 100, 100, "
				+ "true, true, true, \"Check\", \"\", true, \"\", \"\", \"\", \"3\", ], [[\"GetText\", \"\", false, ], [\"SetText\", \"onSet\", false, ], "
				+ "[\"SpellCheckComplete\", \"\", false, ], [\"WordCorrected\", \"\", false, ], [\"BeforeSpellCheckBegins\", \"\", false, ], ], [], []]);", checker.Script());
			// Rendering the control yields a div wrapping a hidden field that carries the
			// control's name.
			StringWriter html = new StringWriter();
			checker.RenderControl(new HtmlTextWriter(html));
			// Carriage returns are stripped so the comparison holds whatever newline the writer
			// uses.
			Assert.Equal("<div id=\"Checker\">\n\t<input type=\"hidden\" id=\"Checker_Data\" name=\"Checker\" value=\"\" />\n</div>", html.ToString().Replace("\r", ""));
		}

		[Fact]
		public void A_posted_completed_check_raises_SpellCheckComplete_with_both_texts()
		{
			Checker checker = new Checker { ID = "Checker" };
			FinishedEventArgs raised = null;
			checker.SpellCheckComplete += (sender, e) => raised = e;
			NameValueCollection post = new NameValueCollection();
			// The field holds the URL-encoded XML of the event. Its text attributes are escaped
			// again, and the asserts expect them decoded to plain spaces.
			post["Checker"] = HttpUtility.UrlEncode("<Checker><Event name='SpellCheckComplete' uncheckedText='Ths%20is' checkedText='This%20is'/></Checker>");
			IPostBackDataHandler handler = checker;
			// Returning true asks the page to call RaisePostDataChangedEvent. The event waits for
			// that call, as the null check after it shows.
			Assert.True(handler.LoadPostData("Checker", post));
			Assert.Null(raised);
			handler.RaisePostDataChangedEvent();
			Assert.Same(checker, raised.WebSpellChecker);
			Assert.Equal("Ths is", raised.UncheckedText);
			Assert.Equal("This is", raised.CheckedText);
		}

		[Fact]
		public void The_options_keep_their_values_across_postbacks()
		{
			Checker checker = new Checker();
			// View state only records changes made after tracking starts, so tracking must come
			// before the option changes.
			checker.Track();
			checker.SpellOptions.LanguageParser = LanguageType.French;
			checker.SpellOptions.PerformanceOptions.SplitWordThreshold = 5;
			checker.DialogOptions.WindowWidth = 500;
			checker.AutoPostBackFlags.SpellCheckComplete = true;
			StringWriter saved = new StringWriter();
			// A LosFormatter round trip proves that the saved state serializes as a page would
			// store it.
			new LosFormatter().Serialize(saved, checker.Save());

			Checker copy = new Checker();
			// The copy tracks before loading, as a control does on postback.
			copy.Track();
			copy.Load(new LosFormatter().Deserialize(saved.ToString()));
			Assert.Equal(LanguageType.French, copy.SpellOptions.LanguageParser);
			Assert.Equal(5, copy.SpellOptions.PerformanceOptions.SplitWordThreshold);
			Assert.Equal(500, copy.DialogOptions.WindowWidth);
			Assert.True(copy.AutoPostBackFlags.SpellCheckComplete);
			// Loaded values make the options non-empty.
			Assert.False(copy.SpellOptions.IsEmpty);
		}
	}
}
