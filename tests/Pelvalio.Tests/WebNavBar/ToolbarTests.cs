/*
 * Tests the toolbar control from adding items through rendering, postback clicks, posted text and
 * position, client init script output and view state round trips. A test subclass exposes the
 * protected view state methods, and a local factory records which items view state rebuilds
 * through it. Postback tests call the toolbar's IPostBackEventHandler and IPostBackDataHandler
 * implementations directly with hand-built arguments and form collections, so no page or request
 * is involved.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.UltraWebToolbar;
using Xunit;

namespace Pelvalio.Tests.WebNavBar
{
	/// <summary>The toolbar runtime: its items, their rendering, the click and its view state.</summary>
	public class ToolbarTests
	{
		/// <summary>
		/// Save calls TrackViewState before SaveViewState, so a toolbar that was never tracked
		/// still yields state; Load restores without turning tracking on.
		/// </summary>
		internal sealed class TestToolbar : Infragistics.WebUI.UltraWebToolbar.UltraWebToolbar
		{
			public void Track() { TrackViewState(); }
			public object Save() { TrackViewState(); return SaveViewState(); }
			public void Load(object state) { LoadViewState(state); }
		}

		/// <summary>
		/// Renders a control on its own into a string so the tests can search the markup.
		/// </summary>
		internal static string Render(Control control)
		{
			StringWriter text = new StringWriter();
			control.RenderControl(new HtmlTextWriter(text));
			return text.ToString();
		}

		[Fact]
		public void The_items_the_smart_tag_adds_render_in_order_and_custom_tags_are_found_by_key()
		{
			// ItemWidthDefault of 40 is what makes the first item's cell carry width:40px below.
			TestToolbar toolbar = new TestToolbar { ID = "T", ImageDirectory = "/img", ItemWidthDefault = new Unit(40) };
			toolbar.Items.AddButton("Save").Image = "save.gif";
			toolbar.Items.AddTextBox(string.Empty);
			toolbar.Items.AddLabel("Name <b>");
			toolbar.Items.AddSeparator();
			toolbar.Items.AddCustom("Custom5");

			// IndexOf looks items up by key: the custom item added fifth sits at index 4, and an
			// unknown key gives -1.
			Assert.Equal(4, toolbar.Items.IndexOf("Custom5"));
			Assert.Equal(-1, toolbar.Items.IndexOf("Custom6"));
			string html = Render(toolbar);
			Assert.Contains("<table id=\"T\"", html);
			Assert.Contains("id=\"T_0\" style=\"width:40px;", html);
			Assert.Contains("<img src=\"/img/save.gif\"", html);
			// A text box's form field name is the toolbar's UniqueID, then "$i", then the item's
			// index, so the second item posts as T$i1.
			Assert.Contains("<input type=\"text\" name=\"T$i1\"", html);
			// Label text is HTML-encoded on output, so the angle brackets come out as entities.
			Assert.Contains("Name &lt;b&gt;", html);
			Assert.True(html.IndexOf("T_3") < html.IndexOf("T_4"));
			// GetClientID turns both ':' and '$' into '_'.
			Assert.Equal("a_b_c", Infragistics.WebUI.UltraWebToolbar.UltraWebToolbar.GetClientID("a:b$c"));
			// The navigation bar looks for the outer z-index in characters 16 to 80 of the designer's HTML.
			string designHtml = ((Infragistics.WebUI.Design.IProvideDesignTimeHtml)toolbar).GetDesignTimeHtml();
			// IndexOf with start 16 and count 64 searches only characters 16 to 79.
			Assert.NotEqual(-1, designHtml.IndexOf("z-index:1000", 16, 64));
			// The design-time HTML wraps the runtime rendering unchanged.
			Assert.Contains(html, designHtml);
		}

		[Fact]
		public void A_click_raises_the_buttons_Click_then_ButtonClicked_and_nothing_for_other_items()
		{
			TestToolbar toolbar = new TestToolbar { ID = "T" };
			toolbar.Items.AddLabel("x");
			TBarButton save = toolbar.Items.AddButton("Save");
			List<string> raised = new List<string>();
			// Each handler records whether it received the expected sender and button, so one list
			// checks both the order and the arguments of the events.
			save.Click += (s, e) => raised.Add("Click " + (s == save) + " " + (e.Button == save));
			toolbar.ButtonClicked += (s, e) => raised.Add("ButtonClicked " + (s == toolbar) + " " + (e.Button == save) + " " + (e.Data == null));

			IPostBackEventHandler handler = toolbar;
			// Index 0 is the label, 7 is past the end and "x" is not a number, so none of these
			// three arguments raises an event.
			handler.RaisePostBackEvent("0");
			handler.RaisePostBackEvent("7");
			handler.RaisePostBackEvent("x");
			Assert.Empty(raised);
			// Index 1 is the button: its own Click fires first, then the toolbar's ButtonClicked
			// with no Data.
			handler.RaisePostBackEvent("1");
			Assert.Equal(new[] { "Click True True", "ButtonClicked True True True" }, raised);
		}

		[Fact]
		public void Posted_text_box_values_and_the_moved_position_are_read_and_LocationChanged_raised()
		{
			TestToolbar toolbar = new TestToolbar { ID = "T", Movable = true };
			toolbar.Items.AddTextBox("a");
			LocationChangedEvent moved = null;
			toolbar.LocationChanged += (s, e) => moved = e;
			IPostBackDataHandler data = toolbar;

			// The key "T$i0" carries the first text box's text; the key "T" carries the moved
			// position as "x,y".
			NameValueCollection form = new NameValueCollection { { "T$i0", "b" }, { "T", "120px,40px" } };
			// LoadPostData returns true because the position differs, and
			// RaisePostDataChangedEvent then raises LocationChanged with 120px by 40px.
			Assert.True(data.LoadPostData("T", form));
			data.RaisePostDataChangedEvent();
			Assert.Equal("b", toolbar.Items[0].Text);
			Assert.Equal(new Unit(120), moved.Location.X);
			Assert.Equal(new Unit(40), moved.Location.Y);
			Assert.Contains("left:120px;top:40px;", Render(toolbar).ToLowerInvariant());
			// The same position again is no move.
			Assert.False(data.LoadPostData("T", form));
		}

		[Fact]
		public void The_init_script_arrays_quote_their_strings_and_end_with_the_separator_asked_for()
		{
			TestToolbar toolbar = new TestToolbar { ID = "T" };
			// The button text holds quotes and a closing script tag so the test can check how
			// script strings are escaped.
			toolbar.Items.AddButton("Say \"hi\"</script>").AutoPostBack = false;
			toolbar.ClientSideEvents.Click = "onClick";
			StringBuilder s = new StringBuilder();
			// The char argument is written after each array; passing '\0' for the events array
			// writes nothing after it.
			toolbar.RenderInitScriptItems(s, ',');
			toolbar.RenderInitScriptProps(s, ',');
			toolbar.RenderInitScriptEvents(s, '\0');
			// The quotes become \" and the '<' becomes \x3c, so the text cannot close the script
			// block.
			Assert.Equal("[[\"\",\"Say \\\"hi\\\"\\x3c/script>\",0,true,false,\"\",\"\",\"\",\"\"]],[\"T\",false,true,\"\"],[\"onClick\",\"\",\"\"]", s.ToString());
		}

		/// <summary>
		/// Plays both the button factory and the view state listener, logging each keyed Create
		/// call and each ViewStateLoaded call in order.
		/// </summary>
		private sealed class Factory : IButtonFactoryPlugIn, IToolbarContainer
		{
			public readonly List<string> Calls = new List<string>();
			public bool HasCache { get { return true; } }
			public ITBarButton Create() { throw new NotSupportedException(); }
			public ITBarButton Create(string text) { throw new NotSupportedException(); }
			public ITBarButton Create(string key, bool useCache)
			{
				Calls.Add(key + " " + useCache);
				return new TBarButton();
			}
			public Infragistics.WebUI.UltraWebToolbar.UltraWebToolbar GetToolbar() { return null; }
			public bool IsIconified { get { return false; } }
			public void ViewStateLoaded() { Calls.Add("loaded"); }
		}

		[Fact]
		public void View_state_restores_existing_items_in_place_and_rebuilds_the_others_through_the_factory()
		{
			TestToolbar saved = new TestToolbar { ID = "T" };
			// Tracking starts before the changes so that they all go into the saved state.
			saved.Track();
			saved.Movable = true;
			TBarButton first = saved.Items.AddButton("One");
			first.Key = "one";
			first.HoverImage = "h.gif";
			first.AutoPostBack = false;
			saved.Items.AddLabel("Label");
			TBarButton third = saved.Items.AddButton("Three");
			third.Enabled = false;
			object state = saved.Save();

			Factory factory = new Factory();
			// The loading toolbar already holds one button, while the saved state holds three
			// items.
			TestToolbar loaded = new TestToolbar { ID = "T", FactoryMethod = factory, LoadViewStateListener = factory };
			TBarButton existing = loaded.Items.AddButton("Old");
			loaded.Load(state);

			// Only the button at index 2 goes through the factory, with key "T#Button#2" and the
			// cache requested, and ViewStateLoaded follows once at the end.
			Assert.Equal(new[] { "T#Button#2 True", "loaded" }, factory.Calls);
			Assert.True(loaded.Movable);
			Assert.Equal(3, loaded.Items.Count);
			// The existing first item is kept as the same object and overwritten with the saved
			// key, text, hover image and AutoPostBack.
			Assert.Same(existing, loaded.Items[0]);
			Assert.Equal("one", existing.Key);
			Assert.Equal("One", existing.Text);
			Assert.Equal("h.gif", existing.HoverImage);
			Assert.False(existing.AutoPostBack);
			// The label at index 1 is rebuilt as a label even though the factory never saw it.
			Assert.Equal(ToolbarItemType.Label, loaded.Items[1].Type);
			Assert.Equal("Label", loaded.Items[1].Text);
			Assert.Equal("Three", loaded.Items[2].Text);
			Assert.False(loaded.Items[2].Enabled);
		}
	}
}
