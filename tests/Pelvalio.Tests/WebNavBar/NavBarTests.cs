/*
 * Checks that WebNavBar refuses to construct without a licence, then tests its parts directly. It
 * covers localized attribute texts found through TypeDescriptor, navigation and extension buttons
 * placed on a test toolbar and clicked by posted index, the grid plug-in that draws the bar, and
 * client-side event view state.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using Infragistics.WebUI.UltraWebToolbar;
using Infragistics.WebUI.WebNavBar;
using ClientSideEvents = Infragistics.WebUI.WebNavBar.ClientSideEvents;
using Xunit;

namespace Pelvalio.Tests.WebNavBar
{
	/// <summary>WebNavBar: its refusal, and what runs without a licensed instance.</summary>
	public class NavBarTests
	{
		[Fact]
		public void The_navigation_bar_refuses_to_construct_without_an_installed_key()
		{
			Assert.Contains("WebNavBar", Assert.Throws<LicenseException>(() => new Infragistics.WebUI.WebNavBar.WebNavBar()).Message);
			Assert.Throws<LicenseException>(() => new Infragistics.WebUI.WebNavBar.WebNavBar("NavBar1"));
		}

		[Fact]
		public void Every_localized_description_and_category_of_the_bar_has_its_text()
		{
			int checkedTexts = 0;
			foreach (MemberDescriptor m in Members())
				foreach (Attribute a in m.Attributes)
				{
					// Attributes are matched by type name and cast to DescriptionAttribute or
					// CategoryAttribute, and their text must not be empty. Other attributes skip
					// the count.
					if (a.GetType().Name == "LocalizedDescriptionAttribute")
						Assert.False(string.IsNullOrEmpty(((DescriptionAttribute)a).Description), m.Name);
					else if (a.GetType().Name == "LocalizedCategoryAttribute")
						Assert.False(string.IsNullOrEmpty(((CategoryAttribute)a).Category), m.Name);
					else
						continue;
					checkedTexts++;
				}
			// The count check means an empty or truncated member list cannot pass.
			Assert.True(checkedTexts > 80);
		}

		/// <summary>
		/// Yields all properties, then all events, of the bar first and then of its
		/// ClientSideEvents.
		/// </summary>
		private static System.Collections.Generic.IEnumerable<MemberDescriptor> Members()
		{
			foreach (Type type in new[] { typeof(Infragistics.WebUI.WebNavBar.WebNavBar), typeof(ClientSideEvents) })
			{
				foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(type))
					yield return p;
				foreach (EventDescriptor e in TypeDescriptor.GetEvents(type))
					yield return e;
			}
		}

		[Fact]
		public void A_click_on_a_navigation_button_hands_on_its_step_and_the_buttons_sit_in_toolbar_order()
		{
			ToolbarTests.TestToolbar toolbar = new ToolbarTests.TestToolbar { ID = "ToolBar" };
			NavButtonCollection navigation = new NavButtonCollection();
			ExtensionButtonCollection extension = new ExtensionButtonCollection();
			// The navigation buttons are initialised twice, around the extension buttons. The
			// toolbar still holds nine items, with the six navigation buttons first and the
			// extension's Insert seventh, so the second Init adds no duplicates.
			navigation.Init(toolbar, NavBarTheme.CorporateSilver);
			extension.Init(toolbar, NavBarTheme.CorporateSilver);
			navigation.Init(toolbar, NavBarTheme.CorporateSilver);

			Assert.Equal(9, toolbar.Items.Count);
			for (int i = 0; i < 6; i++)
				Assert.Same(navigation[i], toolbar.Items[i]);
			Assert.Same(extension.Insert, toolbar.Items[6]);
			Assert.Throws<IndexOutOfRangeException>(() => navigation[6]);

			NavStep step = null;
			toolbar.ButtonClicked += (s, e) => step = e.Data as NavStep;
			IPostBackEventHandler handler = toolbar;
			// The posted argument is a toolbar item index. ButtonClicked carries the button's
			// NavStep, and the Insert button at "6" carries none, so step becomes null (664).
			handler.RaisePostBackEvent("0");
			Assert.IsType<BandedRelativeStep>(step);
			Assert.Equal(NavUnit.First, step.Unit);
			Assert.Equal(NavDirection.Back, step.Direction);
			Assert.Equal(2147483648L, step.StepResolved);
			handler.RaisePostBackEvent("2");
			Assert.IsType<NavStep>(step);
			Assert.Equal(NavUnit.Row, step.Unit);
			Assert.Equal(NavDirection.Back, step.Direction);
			Assert.Equal(1L, step.StepResolved);
			handler.RaisePostBackEvent("4");
			Assert.Equal(NavUnit.Page, step.Unit);
			Assert.Equal(NavDirection.Forward, step.Direction);
			handler.RaisePostBackEvent("6");
			Assert.Null(step);

			// A reset button takes the old one's place on the toolbar; hiding hides all six.
			navigation.Next.Step = 5;
			navigation.ResetNext();
			Assert.Same(navigation.Next, toolbar.Items[3]);
			Assert.Equal(1, navigation.Next.Step);
			// After hiding and OnLoad, navigation button ToolBar_3 is no longer rendered but
			// extension button ToolBar_6 still is.
			navigation.Visible = false;
			navigation.OnLoad();
			Assert.DoesNotContain("id=\"ToolBar_3\"", ToolbarTests.Render(toolbar));
			Assert.Contains("id=\"ToolBar_6\"", ToolbarTests.Render(toolbar));
		}

		[Fact]
		public void A_docked_bar_is_drawn_by_its_grid_above_or_below_the_table_and_a_floating_one_not()
		{
			Infragistics.WebUI.UltraWebGrid.UltraWebGrid grid = new Infragistics.WebUI.UltraWebGrid.UltraWebGrid("G1");
			GridRenderPlugIn plugIn = new GridRenderPlugIn(w => w.Write("<nav/>"), NavBarPosition.Floating, null);
			plugIn.Register(grid);
			// Registering twice still draws the bar only once (688).
			plugIn.Register(grid);
			Assert.DoesNotContain("<nav/>", ToolbarTests.Render(grid));

			plugIn.Position = NavBarPosition.Top;
			string html = ToolbarTests.Render(grid);
			Assert.Equal(html.IndexOf("<nav/>"), html.LastIndexOf("<nav/>"));
			Assert.True(html.IndexOf("<nav/>") < html.IndexOf("<table"));

			// Top draws the bar before the grid's table, Bottom after its closing tag, and
			// Floating or an unregistered plug-in draws nothing.
			plugIn.Position = NavBarPosition.Bottom;
			html = ToolbarTests.Render(grid);
			Assert.True(html.IndexOf("<nav/>") > html.IndexOf("</table>"));

			plugIn.Unregister(grid);
			Assert.DoesNotContain("<nav/>", ToolbarTests.Render(grid));
		}

		[Fact]
		public void Client_side_events_are_kept_in_their_own_view_state_once_tracked()
		{
			ClientSideEvents events = new ClientSideEvents();
			// Click is set before tracking, so it is not saved (710). AfterMoveNext is set after
			// tracking and comes back. CopyFrom copies Click regardless and returns the target.
			events.Click = "before";
			IStateManager state = events;
			state.TrackViewState();
			events.AfterMoveNext = "moved";
			ClientSideEvents loaded = new ClientSideEvents();
			((IStateManager)loaded).LoadViewState(state.SaveViewState());
			Assert.Equal("moved", loaded.AfterMoveNext);
			Assert.Null(loaded.Click);
			Assert.Equal("before", new ClientSideEvents().CopyFrom(events).Click);
		}
	}
}
