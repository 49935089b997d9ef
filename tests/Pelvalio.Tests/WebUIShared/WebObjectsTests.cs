/*
 * Checks the view-state objects and helpers the controls build on. These are a
 * WebDataObjectsCollection whose items, values and sub-objects go through LosFormatter, removal
 * through IList, and SmartDate arithmetic. Also covered: Image defaults rendered through an
 * image-directory resolver, user-agent classification, a templated WebPanelBase, and CSS parsing
 * into class rules. Each test works on freshly made objects.
 */
using System;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.WebControls;
using Xunit;

namespace Pelvalio.Tests.WebUIShared
{
	/// <summary>The view-state objects, dates, images and the templated panel as the controls use them.</summary>
	public class WebObjectsTests
	{
		/// <summary>
		/// Makes a Style when loaded state names the Style sub-object; other ids go to the base.
		/// </summary>
		private sealed class Item : WebDataObject
		{
			protected override IStateManager CreateSubObject(string id)
			{
				return id == "Style" ? new Infragistics.WebUI.Shared.Style() : base.CreateSubObject(id);
			}
		}

		/// <summary>
		/// GetObjectTypes lists Item as the type items are restored as. OnRemoveComplete keeps the
		/// removed object for the removal test.
		/// </summary>
		private sealed class Items : WebDataObjectsCollection
		{
			public object Removed;
			public void Add(Item item) { this.InternalAdd(item); }
			protected override void OnRemoveComplete(int index, object webObject) { this.Removed = webObject; }
			protected override Type[] GetObjectTypes() { return new Type[] { typeof(Item) }; }
		}

		private static object RoundTrip(object state)
		{
			// As the page stores it: through the LosFormatter.
			StringWriter text = new StringWriter();
			new LosFormatter().Serialize(text, state);
			return new LosFormatter().Deserialize(text.ToString());
		}

		[Fact]
		public void Collections_restore_their_items_and_sub_objects_from_view_state()
		{
			Items items = new Items();
			((IStateManager)items).TrackViewState();
			Item item = new Item();
			items.Add(item);
			item.SetValue("Start", new SmartDate(2006, 3, 1));
			Infragistics.WebUI.Shared.Style style = new Infragistics.WebUI.Shared.Style();
			item.SetSubObject("Style", style);
			style.Cursor = Cursors.Hand;
			// DataKey set here is read back as Key after loading.
			item.DataKey = "k1";

			object state = RoundTrip(((IStateManager)items).SaveViewState());
			Items loaded = new Items();
			((IStateManager)loaded).LoadViewState(state);

			// The loaded item comes back as an Item, the type GetObjectTypes lists, and has its
			// SmartDate value and Style sub-object.
			Item copy = Assert.IsType<Item>(loaded.GetItem(0));
			Assert.Equal(new SmartDate(2006, 3, 1), copy.GetValue("Start", SmartDate.Empty));
			Assert.Equal(Cursors.Hand, ((Infragistics.WebUI.Shared.Style)copy.GetSubObject("Style")).Cursor);
			Assert.Equal("k1", copy.Key);
			// A value never set returns the passed default itself, the same instance.
			Assert.Same(SmartDate.Empty, copy.GetValue("Missing", SmartDate.Empty));
		}

		[Fact]
		public void Removing_through_the_list_reports_the_removed_item()
		{
			Items items = new Items();
			Item first = new Item();
			items.Add(first);
			items.Add(new Item());
			System.Collections.IList list = items;
			// Removal through the non-generic IList reaches OnRemoveComplete with the removed
			// item.
			list.Remove(first);
			Assert.Equal(1, items.Count);
			Assert.NotSame(first, items.GetItem(0));
			Assert.Same(first, items.Removed);
		}

		[Fact]
		public void SmartDate_arithmetic_follows_DateTime()
		{
			SmartDate start = new SmartDate(2006, 1, 31, 10, 30, 0);
			// Adding a month to the last day of a 31-day month lands on the last day of a shorter
			// next month, as DateTime.AddMonths does.
			Assert.Equal(new DateTime(2006, 2, 28, 10, 30, 0), start.AddMonths(1).Value);
			// One day plus two hours, so the difference comes back as 26 hours.
			Assert.Equal(TimeSpan.FromHours(26), (start + TimeSpan.FromDays(1).Add(TimeSpan.FromHours(2))) - start);
			Assert.True(start < start.AddTicks(1) && start.AddMinutes(-1) <= start && !(start > start));

			SmartDate first = new SmartDate();
			Assert.True(first.IsEmpty);
			// Setting Value ends the empty state, and Day then changes only the day and keeps the
			// time.
			first.Value = start.Value;
			first.Day = 1;
			Assert.Equal(new DateTime(2006, 1, 1, 10, 30, 0), first.Value);
			Assert.False(first.IsEmpty);
		}

		private sealed class Resolver : IProvideImageDirectoryResolution
		{
			public string ImageDirectoryResolved { get { return "/img/"; } }
			public string ResolveImageUrl(string url) { return "/img/" + url; }
			public string ResolveImageResourceUrl(string path) { return path; }
			public string ResolveImageResourceUrl(Type type, string path) { return path; }
		}

		[Fact]
		public void Images_fall_back_to_their_defaults_and_render_resolved()
		{
			// The resolver puts /img/ before each url it resolves.
			Infragistics.WebUI.WebControls.Image image = new Infragistics.WebUI.WebControls.Image(new Resolver(), true);
			image.DefaultUrl = "blank.gif";
			image.DefaultAlternateText = "Next";
			// Defaults alone leave nothing to serialize; setting a width does.
			Assert.False(image.ShouldSerialize());
			image.Width = Unit.Pixel(8);
			Assert.True(image.ShouldSerialize());

			StringWriter html = new StringWriter();
			image.Render(new HtmlTextWriter(html));
			// The default url is resolved through the resolver, and the default alt text and the
			// width style are written.
			Assert.Contains("src=\"/img/blank.gif\"", html.ToString());
			Assert.Contains("alt=\"Next\"", html.ToString());
			Assert.Contains("width:8px", html.ToString());

			image.Url = "next.gif";
			// Reset discards the set url, so Url reads the default again.
			image.Reset();
			Assert.Equal("blank.gif", image.Url);
			Assert.True(new SimpleImage(null).IsEmpty());
		}

		[Fact]
		public void The_browser_rules_pick_up_level_clients()
		{
			ClientMachine client = new ClientMachine();
			// The same instance is refilled for each string. The first matches IsIE and is
			// up-level, and the older version on the next string is not. The third matches
			// IsFirefox and not IsIE. The last two are down-level.
			client.FillValues("Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1)");
			Assert.True(client.IsIE && client.IsUpLevel);
			client.FillValues("Mozilla/4.0 (compatible; MSIE 4.01; Windows 98)");
			Assert.False(client.IsUpLevel);
			client.FillValues("Mozilla/5.0 (X11; Linux x86_64; rv:115.0) Gecko/20100101 Firefox/115.0");
			Assert.True(client.IsFirefox && client.IsUpLevel && !client.IsIE);
			client.FillValues("Opera/6.0 (Windows 2000; U)");
			Assert.False(client.IsUpLevel);
			client.FillValues("Lynx/2.8.9");
			Assert.False(client.IsUpLevel);
		}

		/// <summary>
		/// Adds nothing to WebPanelBase.
		/// </summary>
		private sealed class Panel : WebPanelBase { }

		private sealed class Template : ITemplate
		{
			public void InstantiateIn(Control container) { container.Controls.Add(new Label { ID = "inner", Text = "content" }); }
		}

		[Fact]
		public void A_panel_renders_its_template()
		{
			// The template's label is found with FindControl before any render.
			Panel panel = new Panel { ID = "p", Template = new Template() };
			Assert.NotNull(panel.FindControl("inner"));
			StringWriter html = new StringWriter();
			panel.RenderControl(new HtmlTextWriter(html));
			Assert.Contains("<div id=\"p\">", html.ToString());
			Assert.Contains("content", html.ToString());
			// The panel supplies no preset mask.
			Assert.Null(((Infragistics.WebUI.Util.Serialization.ISupportPresetSerialization)panel).FilterDocument);
		}

		[Fact]
		public void Style_sheets_are_read_into_class_rules()
		{
			// Only class rules are kept. The comment is skipped, div.igB yields igB and the :hover
			// rule is left out, which gives two entries. Value is the declaration text without the
			// braces.
			ParsedStyleCollection styles = CSSParser.Parse("/* c */ .igA { color:red; } div.igB{margin:0}\n.igC:hover{x:y}");
			Assert.Equal(2, styles.Count);
			Assert.Equal("igA", styles[0].Name);
			Assert.Equal("color:red;", styles[0].Value);
			Assert.Equal("igB", styles[1].Name);
		}
	}
}
