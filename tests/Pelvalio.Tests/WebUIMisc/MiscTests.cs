/*
 * Checks the misc controls' licensing: construction refuses without a key, a product key value
 * written to the registry changes nothing, and the licence attribute's product list is pinned
 * down. It also renders the panel in both expanded states and round-trips its client events,
 * postback flags and expanded state through view state. Finally it checks how CssStyleClass
 * filters a style to its listed properties, and how a small renderer resolves and registers a
 * region's default, own and user classes in the page head.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Misc;
using Infragistics.WebUI.Misc.RenderUtils;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.WebControls;
using Xunit;
using Style = Infragistics.WebUI.Shared.Style;

namespace Pelvalio.Tests.WebUIMisc
{
	/// <summary>The licensed misc controls' refusal and the panel, group box and CSS rules behind them.</summary>
	public class MiscTests
	{
		[Fact]
		public void The_licensed_controls_refuse_to_construct_without_an_installed_key()
		{
			Assert.Contains("WebGroupBox", Assert.Throws<LicenseException>(() => new WebGroupBox()).Message);
			Assert.Contains("WebAsyncRefreshPanel", Assert.Throws<LicenseException>(() => new WebAsyncRefreshPanel()).Message);
		}

		[Fact]
		public void A_value_of_the_product_key_form_in_the_registry_licenses_no_control()
		{
			// Writes a ProductKey value under the suite's version key. The constructor below still
			// throws, so a value of this form alone grants no licence.
			const string path = @"SOFTWARE\Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR2x\6.3";
			using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(path))
				key.SetValue("ProductKey", "9402-x");
			try
			{
				Assert.Throws<LicenseException>(() => new WebGroupBox());
			}
			finally
			{
				// Runs in finally so the value is removed even if the assertion fails.
				Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(path, false);
			}
		}

		[Fact]
		public void The_controls_are_licensed_by_the_suite_keys_of_version_6_3()
		{
			UltraLicenseAttributeBase attribute = (UltraLicenseAttributeBase)typeof(WebGroupBox).GetCustomAttributes(typeof(UltraLicenseAttributeBase), false).Single();
			UltraProductInfoBase[] products = attribute.LicensedWithProducts;
			// There are eight products. Each one is version 6.3, has a product code ending in "02"
			// and has a non-empty title.
			Assert.Equal(8, products.Length);
			Assert.All(products, p => Assert.True(p.MajorVersion == 6 && p.MinorVersion == 3 && p.ProductCode.EndsWith("02") && p.Title.Length > 0));
			Assert.Contains(products, p => p.RegistryPath == "Infragistics\\NetAdvantage\\Net\\Full\\ASP.NET\\CLR2x" && p.ProductCode == "9402");
		}

		private static string Render(Control control)
		{
			StringWriter text = new StringWriter();
			control.RenderControl(new HtmlTextWriter(text));
			return text.ToString();
		}

		[Fact]
		public void A_panel_shows_its_header_and_its_content_only_while_expanded()
		{
			// ImageDirectory is prefixed to the expand and collapse image names.
			WebPanel panel = new WebPanel { ID = "p", Text = "Orders", ImageDirectory = "/img" };
			panel.Controls.Add(new LiteralControl("content"));
			string html = Render(panel);
			Assert.Contains("id=\"p_header\"", html);
			Assert.Contains("src=\"/img/ig_collapse.gif\"", html);
			Assert.Contains("Orders", html);
			Assert.Contains("content", html);

			// Collapsing swaps in the expand image and leaves the content out of the output.
			panel.Expanded = false;
			html = Render(panel);
			Assert.Contains("src=\"/img/ig_expand.gif\"", html);
			Assert.DoesNotContain("content", html);
		}

		private sealed class StatefulPanel : WebPanel
		{
			/// <summary>
			/// Opens the protected view state methods. Click raises the panel's postback with the
			/// "toggle" argument, which flips Expanded.
			/// </summary>
			public void Track() { this.TrackViewState(); }
			public object Save() { return this.SaveViewState(); }
			public void Load(object state) { this.LoadViewState(state); }
			public void Click() { ((IPostBackEventHandler)this).RaisePostBackEvent("toggle"); }
		}

		[Fact]
		public void The_panels_events_and_postback_settings_keep_their_values_across_postbacks()
		{
			StatefulPanel panel = new StatefulPanel();
			// By default the client events are empty, ExpandedStateChanged posts back, and neither
			// object asks to be serialized.
			Assert.Equal(string.Empty, panel.ClientSideEvents.ExpandedStateChanging);
			Assert.True(panel.AutoPostBack.ExpandedStateChanged);
			Assert.False(panel.ShouldSerializeClientSideEvents());
			Assert.Equal(string.Empty, panel.ClientSideEvents.ToString());

			// Tracking first makes the changes below count as view state.
			panel.Track();
			panel.ClientSideEvents.ExpandedStateChanged = "changed";
			// A stored default still counts as set.
			panel.AutoPostBack.ExpandedStateChanging = true;
			// Clearing a flag whose default is true is also kept.
			panel.AutoPostBack.ExpandedStateChanged = false;
			panel.Click();
			Assert.True(panel.ShouldSerializeAutoPostBack());
			// "(Has data)" shows once any flag is stored.
			Assert.Equal("(Has data)", panel.AutoPostBack.ToString());

			StatefulPanel after = new StatefulPanel();
			after.Track();
			// The saved object is loaded directly, with no serializer in between.
			after.Load(panel.Save());
			Assert.Equal("changed", after.ClientSideEvents.ExpandedStateChanged);
			Assert.False(after.AutoPostBack.ExpandedStateChanged);
			Assert.True(after.AutoPostBack.ExpandedStateChanging);
			// The toggle from Click is carried over as a collapsed panel.
			Assert.False(after.Expanded);
		}

		[Fact]
		public void A_css_class_takes_only_the_set_style_properties_it_lists()
		{
			Style style = new Style();
			style.BackColor = System.Drawing.Color.Red;
			style.BorderStyle = BorderStyle.Solid;
			style.Padding.Top = Unit.Pixel(3);
			style.Font.Bold = true;
			style.CssClass = "mine";

			// Font and Padding are copied with their sub-properties. BorderStyle is not listed, so
			// it stays NotSet, and Width is listed but unset, so it stays empty.
			Style filtered = new CssStyleClass("ctl", false, style, new[] { "BackColor", "CssClass", "Font", "Padding", "Width" }).GetFilteredStyle();
			Assert.Equal(System.Drawing.Color.Red, filtered.BackColor);
			Assert.Equal(Unit.Pixel(3), filtered.Padding.Top);
			Assert.True(filtered.Font.Bold);
			Assert.Equal("mine", filtered.CssClass);
			Assert.Equal(BorderStyle.NotSet, filtered.BorderStyle);
			Assert.True(filtered.Width.IsEmpty);

			CssStyleClass all = new CssStyleClass("brdr", false, style, new[] { "BorderStyle" });
			// With a null list, every set property is copied, including ones outside the list.
			all.AttributeList = null;
			Assert.Equal(BorderStyle.Solid, all.GetFilteredStyle().BorderStyle);
			Assert.Equal(System.Drawing.Color.Red, all.GetFilteredStyle().BackColor);
		}
			/// <summary>
			/// Maps the ctl region to a class built from the owner's BackColor and CssClass. It
			/// also adds a default class, igbox, which Resolve("ctl") shows applies to that same
			/// region.
			/// </summary>
			private sealed class BoxRenderer : MiscRenderBase
		{
			public BoxRenderer(WebControl owner) : base(owner, false) { }
			public override void VisitObjects(HtmlTextWriter writer) { }
			public string Resolve(string key) { return this.GetResolvedClassNameString(key); }

			protected override void CreateCssRegionMappings()
			{
				// The cast needs the owner's ControlStyle to be the library's Style, which
				// StyledPanel provides.
				this.Classes.Add(new CssStyleClass("ctl", false, (Style)this.owner.ControlStyle, new[] { "BackColor", "CssClass" }));
			}

			protected override void CreateDefaultCssRegionMappings()
			{
				Style look = new Style();
				look.BorderStyle = BorderStyle.Groove;
				this.Classes.Add(new CssStyleClass("igbox", "default_ctl", true, look, null));
			}
		}

		private sealed class StyledPanel : Panel
		{
			/// <summary>
			/// Returns the library's Style so the renderer's cast of ControlStyle succeeds.
			/// </summary>
			protected override System.Web.UI.WebControls.Style CreateControlStyle() { return new Style(); }
		}

		[Fact]
		public void A_region_is_written_with_its_default_and_own_classes_registered_in_the_page_head()
		{
			Page page = new Page();
			System.Web.UI.HtmlControls.HtmlHead head = new System.Web.UI.HtmlControls.HtmlHead();
			page.Controls.Add(head);
			// As the page's lifecycle does, its Init makes the head the page's Header.
			typeof(Control).GetMethod("OnInit", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(head, new object[] { EventArgs.Empty });
			StyledPanel owner = new StyledPanel { ID = "box", CssClass = "user" };
			page.Controls.Add(owner);
			BoxRenderer renderer = new BoxRenderer(owner);
			// Only the ctl key was mapped, so "brdr" finds nothing.
			Assert.Null(renderer.Classes["brdr"]);
			// With nothing of its own set, the region has only its default class and the user's.
			Assert.Equal("igbox user", renderer.Resolve("ctl"));

			owner.BackColor = System.Drawing.Color.Red;
			// Once BackColor is set, the region gains its own class, named from the owner's ID and
			// the region key. It sits between the default class and the user's class.
			Assert.Equal("igbox box_ctl user", renderer.Resolve("ctl"));
			// Registering writes the class rules into the page head, so rendering the head shows
			// them.
			renderer.RegisterAllCssClasses();
			string css = Render(head);
			Assert.Contains(".igbox", css);
			Assert.Contains(".box_ctl", css);
			Assert.Contains("background-color:Red", css);

			// With the ctl entry removed, the user's class goes with it and only the default class
			// remains.
			renderer.Classes.RemoveAt("ctl");
			Assert.Equal("igbox", renderer.Resolve("ctl"));
		}
	}
}
