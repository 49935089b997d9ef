/*
 * Exercises the tab strip built by MakeStrip: three tabs and a separator. The first pane is filled
 * by a template, the second by added controls and the third by a target url. Tab indexes for
 * GetTab, SelectedTab and postbacks count tabs only and skip separators. StatefulTab exposes the
 * protected view-state and init steps, so a test can save one strip and load the state into a
 * freshly made one, as a postback does.
 */
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI;
using Infragistics.WebUI.UltraWebTab;
using Xunit;

namespace Pelvalio.Tests.WebUITab
{
	/// <summary>The tab strip: its tabs and panes, the selection across postbacks, the client events.</summary>
	public class TabTests
	{
		private sealed class Template : ITemplate
		{
			private readonly string text;
			public Template(string text) { this.text = text; }
			public void InstantiateIn(Control container) { container.Controls.Add(new LiteralControl(this.text)); }
		}

		private sealed class StatefulTab : UltraWebTab
		{
			public void Track() { this.TrackViewState(); }
			public object Save() { return this.SaveViewState(); }
			public void Load(object state) { this.LoadViewState(state); }
			public void Init() { this.OnInit(System.EventArgs.Empty); }
		}

		private static string Render(Control control)
		{
			StringWriter text = new StringWriter();
			control.RenderControl(new HtmlTextWriter(text));
			return text.ToString();
		}

		private static StatefulTab MakeStrip()
		{
			StatefulTab strip = new StatefulTab { ID = "t" };
			// Add returns the added item, so it is cast back to Tab to set its template.
			Tab orders = (Tab)strip.Tabs.Add(new Tab { Text = "Orders" });
			orders.ContentTemplate = new Template("order list");
			strip.Tabs.Add(new TabSeparator());
			// The tab's ID also names its content pane, which FindControl later finds.
			Tab notes = (Tab)strip.Tabs.Add(new Tab { Text = "Notes", ID = "notes" });
			notes.ContentPane.Controls.Add(new LiteralControl("note text"));
			strip.Tabs.Add(new Tab { Text = "Site", TargetUrl = "/site/", FrameTitle = "The site" });
			return strip;
		}

		[Fact]
		public void Each_tab_has_a_header_and_a_pane_with_its_template_children_or_url_and_only_the_selected_pane_shows()
		{
			StatefulTab strip = MakeStrip();
			Assert.Equal("Notes", strip.Tabs.GetTab(1).Text);
			// Index 3 is past the three tabs and gives null rather than an exception.
			Assert.Null(strip.Tabs.GetTab(3));

			strip.SelectedTab = 1;
			string html = Render(strip);
			Assert.Contains(">Orders</span><span class=\"igtab_Separator\"", html);
			Assert.Contains("id=\"t_tab1\" class=\"igtab_Tab igtab_Selected\"", html);
			Assert.Contains("order list", html);
			Assert.Contains("note text", html);
			// Every pane is rendered: the unselected one is hidden with display:none and the
			// selected one is not.
			Assert.Contains("<div id=\"t_cp0\" style=\"overflow:visible;display:none;\">", html);
			Assert.Contains("<div id=\"t_cp1\" style=\"overflow:visible;\">", html);
			Assert.Contains("<iframe src=\"/site/\" title=\"The site\"", html);
			// The panes are the control's children, named after their tab's ID.
			Assert.Equal(3, strip.Controls.Count);
			Assert.Same(strip.Tabs.GetTab(1).ContentPane, strip.FindControl("notes"));
		}

		[Fact]
		public void A_pane_fills_lazily_before_init_and_joins_the_control_on_first_use_after_it()
		{
			StatefulTab strip = MakeStrip();
			ContentPane orders = strip.Tabs.GetTab(0).ContentPane;
			// Before init a pane's controls build all the children: the template is in the pane.
			Assert.Equal("order list", ((LiteralControl)orders.Controls[0]).Text);
			Assert.True(orders.HasControls());

			strip = MakeStrip();
			// After Init, the url tab's pane joins the control on first read and stays empty,
			// while the first pane, never read, is not yet a child.
			strip.Init();
			ContentPane site = strip.Tabs.GetTab(2).ContentPane;
			Assert.Empty(site.Controls);
			Assert.True(strip.Controls.Contains(site));
			Assert.False(strip.Controls.Contains(strip.Tabs.GetTab(0).ContentPane));
		}

		[Fact]
		public void The_selected_tab_comes_from_the_hidden_field_or_a_header_click_and_survives_a_postback()
		{
			StatefulTab strip = MakeStrip();
			strip.Track();
			IPostBackDataHandler data = strip;
			// LoadPostData returns false even though the selection changes. The posted 2 selects
			// the third tab, Site.
			Assert.False(data.LoadPostData("t", new NameValueCollection { { "t", "2" } }));
			Assert.Equal(2, strip.SelectedTab);
			// A number past the last tab (separators are not counted) is not taken.
			data.LoadPostData("t", new NameValueCollection { { "t", "3" } });
			Assert.Equal(2, strip.SelectedTab);
			((IPostBackEventHandler)strip).RaisePostBackEvent("1");
			((IPostBackEventHandler)strip).RaisePostBackEvent("x");
			Assert.Equal(1, strip.SelectedTab);
			// Changed after tracking, so the new text is in the saved state.
			strip.Tabs.GetTab(1).Text = "Remarks";
			// Items added in code, after the declared ones, are made again on the postback.
			strip.Tabs.Add(new TabSeparator());
			strip.Tabs.Add(new Tab { Text = "Added" });

			// A fresh strip stands for the page rebuilt from markup. Loading brings back the
			// selection, the changed text and both added items: six in all, with the separator at
			// position 4.
			StatefulTab after = MakeStrip();
			after.Track();
			after.Load(strip.Save());
			Assert.Equal(1, after.SelectedTab);
			Assert.Equal("Remarks", after.Tabs.GetTab(1).Text);
			Assert.Contains("id=\"t_tab1\" class=\"igtab_Tab igtab_Selected\"", Render(after));
			Assert.Equal(6, after.Tabs.Count);
			Assert.IsType<TabSeparator>(after.Tabs[4]);
			((IPostBackEventHandler)after).RaisePostBackEvent("3");
			Assert.Equal(3, after.SelectedTab);
			Assert.Equal("Added", after.Tabs.GetTab(3).Text);
		}

		[Fact]
		public void A_tab_inserted_in_code_before_the_declared_ones_comes_back_at_its_index()
		{
			StatefulTab strip = MakeStrip();
			strip.Track();
			// Inserted before the declared items after tracking. The fresh strip has to put it
			// back at index 0, not append it.
			strip.Tabs.Insert(0, new Tab { Text = "Inserted" });

			StatefulTab after = MakeStrip();
			after.Track();
			after.Load(strip.Save());
			Assert.Equal(new[] { "Inserted", "Orders", null, "Notes", "Site" }, after.Tabs.Cast<TabItem>().Select(t => (t as Tab)?.Text));
			// A second save and load keeps five items, so the inserted tab is not added twice.
			StatefulTab again = MakeStrip();
			again.Track();
			again.Load(after.Save());
			Assert.Equal(5, again.Tabs.Count);
			Assert.Equal("Inserted", again.Tabs.GetTab(0).Text);
		}

		[Fact]
		public void At_design_time_each_tab_header_is_a_designer_region_and_the_selected_content_the_next_one()
		{
			StatefulTab strip = MakeStrip();
			// The site surrogate puts the strip in design mode: the output gets designer regions
			// and no igtab_init call.
			strip.Site = Infragistics.WebUI.Shared.SiteSurrogate.Instance;
			strip.SelectedTab = 1;
			string html = Render(strip);
			// Separators get no region: the headers are 0..2, the content region is 3.
			Assert.Contains("id=\"t_tab2\" class=\"igtab_Tab\" _designerRegion=\"2\"", html);
			Assert.Contains("<div id=\"t_cp1\" _designerRegion=\"3\"", html);
			// At design time only the selected pane is rendered.
			Assert.DoesNotContain("t_cp0", html);
			Assert.DoesNotContain("igtab_init", html);
			// A tab that shows a url has no editable content.
			strip.SelectedTab = 2;
			// The url pane gets no designer region, so its div opens straight with the style
			// attribute.
			Assert.Contains("<div id=\"t_cp2\" style=", Render(strip));
		}

		[Fact]
		public void The_set_client_event_handlers_are_written_for_the_client_by_event_name()
		{
			Page page = new Page();
			UltraWebTab strip = MakeStrip();
			// The strip is added to a page so that the client script and the postback reference
			// can be rendered.
			page.Controls.Add(strip);
			strip.ClientSideEvents.AfterSelectedTabChange = "after";
			strip.ClientSideEvents.Click = "clicked(\"x\")";
			strip.SelectedTab = 1;
			strip.AutoPostBack = true;
			string html = Render(strip);
			// Only the handlers that were set are listed by event name, with quotes inside a
			// handler escaped for JavaScript.
			Assert.Contains("igtab_init(\"t\", {AfterSelectedTabChange: \"after\", Click: \"clicked(\\\"x\\\")\"});", html);
			Assert.Contains("<input type=\"hidden\" id=\"t_sel\" name=\"t\" value=\"1\" />", html);
			// With AutoPostBack set, a header click posts back only when igtab_select returns
			// true, and the postback argument is the tab index.
			Assert.Contains("onclick=\"if (igtab_select(&#39;t&#39;, 2)) __doPostBack(&#39;t&#39;,&#39;2&#39;)\"", html);
		}

		[Fact]
		public void Client_events_reset_copy_report_data_and_keep_their_handlers_in_view_state()
		{
			ClientSideEvents events = new ClientSideEvents();
			// ToString is empty while no handler is set and becomes (Has data) once any handler is
			// set.
			Assert.Equal(string.Empty, events.ToString());
			IStateManager state = events;
			state.TrackViewState();
			events.MouseOver = "over";
			// Both handlers are set after tracking, so both are saved.
			events.AfterAsyncResponse = "done";
			Assert.Equal("(Has data)", events.ToString());

			ClientSideEvents loaded = new ClientSideEvents();
			((IStateManager)loaded).LoadViewState(state.SaveViewState());
			Assert.Equal("over", loaded.MouseOver);
			Assert.Equal("done", loaded.AfterAsyncResponse);

			ClientSideEvents copy = new ClientSideEvents();
			copy.CopyFrom(loaded);
			Assert.Equal("over", copy.MouseOver);
			// CopyFrom with null clears every handler.
			copy.CopyFrom(null);
			Assert.Equal(string.Empty, copy.MouseOver);
			Assert.Equal(string.Empty, copy.ToString());

			// A reset after tracking is saved too, so the postback reads the handler as cleared.
			events.Reset();
			ClientSideEvents cleared = new ClientSideEvents();
			cleared.MouseOver = "from markup";
			((IStateManager)cleared).LoadViewState(state.SaveViewState());
			Assert.Equal(string.Empty, cleared.MouseOver);
		}

		[Fact]
		public void A_detached_pane_keeps_its_settings_hands_them_to_a_tab_and_takes_them_back_when_replaced()
		{
			ContentPane pane = new ContentPane();
			Assert.Equal(OverflowType.Visible, pane.Scrollable);
			Assert.Equal(string.Empty, pane.ToString());
			// A whitespace-only literal does not count for HasControls, yet ToString still reports
			// controls.
			pane.Controls.Add(new LiteralControl("  \r\n "));
			Assert.False(pane.HasControls());
			Assert.Equal("(Has controls)", pane.ToString());

			// With a user control url such as a.ascx, ToString shows the url; with the value x it
			// reports (Has data).
			pane = new ContentPane { UserControlUrl = "a.ascx", BorderStyle = BorderStyle.Dotted };
			Assert.Equal("a.ascx", pane.ToString());
			pane.UserControlUrl = "x";
			Assert.Equal("(Has data)", pane.ToString());

			Tab tab = new Tab { TargetUrl = "/old" };
			ContentPane first = tab.ContentPane;
			// Assigning the pane makes the tab read the pane's settings, such as the dotted
			// border. The tab's earlier target url stays with the old pane, and later changes to
			// the pane show through the tab.
			tab.ContentPane = pane;
			Assert.Equal(BorderStyle.Dotted, tab.BorderStyle);
			Assert.Equal(string.Empty, tab.TargetUrl);
			Assert.Equal("/old", first.TargetUrl);
			pane.Scrollable = OverflowType.Auto;
			Assert.Equal(OverflowType.Auto, tab.Scrollable);

			// Replacing the pane again gives the tab the new pane's defaults, and the detached
			// pane keeps its own settings.
			tab.ContentPane = new ContentPane();
			Assert.Equal(OverflowType.Visible, tab.Scrollable);
			Assert.Equal(OverflowType.Auto, pane.Scrollable);
			Assert.Equal("x", pane.UserControlUrl);
		}
	}
}
