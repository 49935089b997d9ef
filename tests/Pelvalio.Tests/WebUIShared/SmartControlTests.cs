/*
 * Builds a small SmartWebControl, View, with its own renderer, client events, caption style and
 * callback render, and checks the framework around it. Values and sub-objects are stored by id
 * through GetValue/SetValue and GetSubObject/SetSubObject. CreateSubObject rebuilds sub-objects by
 * id when view state or post data names them. Pre-render registers the script include and startup
 * script and adds styles to a page-wide StyleRepository. The renderer turns properties and
 * collections into the client create script. Posted XML state sets properties and queues events
 * that are raised later.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Xml;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.WebControls;
using Xunit;
using Style = Infragistics.WebUI.Shared.Style;

namespace Pelvalio.Tests.WebUIShared
{
	/// <summary>The smart control framework, driven the way the schedule views and the spell checker use it.</summary>
	public class SmartControlTests
	{
		/// <summary>
		/// The position in names is the event index: 0 is initialize and 1 is click. Only click
		/// posts back, and only when the owning view's PostBackOnClick is set. The script writes
		/// each event as name, handler and post-back flag.
		/// </summary>
		private sealed class ViewEvents : SmartClientEvents
		{
			private static readonly string[] names = { "initialize", "click" };
			internal ViewEvents(object owner, bool trackViewState) : base(owner, trackViewState) { }
			public string Click { get { return this.GetValue(names[1], string.Empty); } set { this.SetValue(names[1], value); } }
			protected override string[] GetClientEventNameList() { return names; }
			protected override bool IsAutoPostBack(int index) { return index == 1 && ((View)this.Owner).PostBackOnClick; }
		}

		private sealed class ViewRenderer : SmartRenderer
		{
			public ViewRenderer(View view) : base(view) { }
			private View View { get { return (View)this.smartWebControl; } }

			/// <summary>
			/// Registers the caption style with priority 5 before the base styles. Its classes are
			/// the control prefix plus the sub-object id, igtv_Caption, plus a shared igsr class
			/// from the repository.
			/// </summary>
			protected override void InitializeStyles(StyleRepository styles)
			{
				styles.AddStyle(this.smartWebControl, this.View.CaptionStyle, 5);
				base.InitializeStyles(styles);
			}

			/// <summary>
			/// The items appear after the two ids in the script. Strings are URL-encoded, so Day
			/// one becomes Day+one. A Style becomes its class names joined by an encoded space,
			/// igtv_Caption+igsr0. A DateTime becomes a JavaScript Date whose month is one lower,
			/// because JavaScript months count from zero.
			/// </summary>
			protected override void RenderControlProperties(ArrayList propertyList, StringBuilder buffer)
			{
				propertyList.Add(this.View.Caption);
				propertyList.Add(this.View.ScrollPosition);
				propertyList.Add(this.View.CaptionStyle);
				propertyList.Add(new DateTime(2006, 3, 9, 8, 30, 0));
				base.RenderControlProperties(propertyList, buffer);
			}

			/// <summary>
			/// Each collection is a list of rows. Its strings are URL-encoded twice, so a+b becomes
			/// a%2Bb and then a%252Bb.
			/// </summary>
			protected override void RenderCollectionProperties(ArrayList collectionList, StringBuilder buffer)
			{
				collectionList.Add(new ArrayList { new ArrayList { "a+b", 30 } });
				base.RenderCollectionProperties(collectionList, buffer);
			}

			public override void RenderContents(HtmlTextWriter writer)
			{
				// RenderStyle puts the caption's classes on the next tag, which gives the bold
				// element its class attribute.
				this.RenderStyle(writer, this.View.CaptionStyle);
				writer.RenderBeginTag(HtmlTextWriterTag.B);
				writer.Write(this.View.Caption);
				writer.RenderEndTag();
			}
		}

		// A view as the schedule views build theirs: values and sub-objects by id, a renderer, a
		// startup create script, a post data field, XML control state and smart callbacks.
		private sealed class View : SmartWebControl, ISmartCallbackRender
		{
			public readonly ArrayList Raised = new ArrayList();
			public string CurrentMonth;

			/// <summary>
			/// The key, file and resource name select the script include that pre-render registers;
			/// the test checks it under the View type and the ig_testview key.
			/// </summary>
			public View()
			{
				this.clientScriptRegisterKey = "ig_testview";
				this.javaScriptFile = "ig_testview.js";
				this.resourceJavaScript = "Tests.js.ig_testview.js";
			}

			/// <summary>
			/// GetValue returns the given default until a value is set, so ScrollPosition reads -1
			/// on a fresh view.
			/// </summary>
			public string Caption { get { return this.GetValue("Caption", "Day"); } set { this.SetValue("Caption", value); } }
			public int ScrollPosition { get { return this.GetValue("ScrollPosition", -1); } set { this.SetValue("ScrollPosition", value); } }
			public bool PostBackOnClick { get { return this.GetValue("PostBackOnClick", false); } set { this.SetValue("PostBackOnClick", value); } }

			/// <summary>
			/// Created on first read, passed to InitializeStyle under its id and stored as a
			/// sub-object. Later reads, and CreateSubObject, therefore return the same instance.
			/// </summary>
			public Style CaptionStyle
			{
				get
				{
					Style style = this.GetSubObject("CaptionStyle") as Style;
					if (style == null)
					{
						style = new Style(this.IsTrackingViewState);
						this.InitializeStyle("CaptionStyle", style);
						this.SetSubObject("CaptionStyle", style);
					}
					return style;
				}
			}

			public ViewEvents ClientEvents
			{
				get
				{
					ViewEvents events = this.GetSubObject("ClientEvents") as ViewEvents;
					if (events == null)
					{
						// The events keep the view as Owner, which IsAutoPostBack casts back to
						// View.
						events = new ViewEvents(this, this.IsTrackingViewState);
						this.SetSubObject("ClientEvents", events);
					}
					return events;
				}
			}

			protected override string ControlPrefix { get { return "igtv_"; } }

			/// <summary>
			/// Called with an id named by saved or posted state. Returning the property getters
			/// hands back the same instances the properties expose, so loaded values land in them;
			/// for example, a posted CaptionStyle element sets CaptionStyle.CssClass.
			/// </summary>
			protected override IStateManager CreateSubObject(string id)
			{
				if (id == "CaptionStyle")
					return this.CaptionStyle;
				if (id == "ClientEvents")
					return this.ClientEvents;
				return base.CreateSubObject(id);
			}

			protected override SmartRenderer CreateRenderer() { return new ViewRenderer(this); }
			/// <summary>
			/// Only the empty name has a stylesheet; the page test expects its web resource link in
			/// the head.
			/// </summary>
			protected override string GetResourceCss(string name) { return name.Length == 0 ? "Tests.css.ig_testview.css" : null; }

			protected override void OnPreRender(EventArgs e)
			{
				base.OnPreRender(e);
				// Runs after the base pre-render. The startup script is registered under the
				// control's id and checked with the SmartRenderer type.
				this.renderer.RenderControlCreate(null, "TestView");
			}

			protected override void RenderContents(HtmlTextWriter writer)
			{
				// Rendering can happen without pre-render, so the renderer is made here if
				// missing. The hidden post data field is written before the contents.
				this.EnsureRenderer();
				this.renderer.RenderPostDataField(writer);
				this.renderer.RenderContents(writer);
			}

			/// <summary>
			/// Reads the CurrentMonth attribute of the ControlState node. The browser encoded the
			/// value twice: post decoding removes one layer and UrlDecode the second, turning each
			/// %3a into a colon.
			/// </summary>
			protected override void OnLoadPostControlState(XmlNode xmlNode, object targetObject, ArrayList eventList)
			{
				if (xmlNode.Name == "ControlState" && xmlNode.Attributes["CurrentMonth"] != null)
					this.CurrentMonth = HttpUtility.UrlDecode(xmlNode.Attributes["CurrentMonth"].Value);
			}

			/// <summary>
			/// Records each event argument in order, whether it came from post data or a direct
			/// postback.
			/// </summary>
			protected override void OnRaisePostBackEvent(string eventArgument) { this.Raised.Add(eventArgument); }

			/// <summary>
			/// The smart callback entry: only a Navigate request for html renders the contents, and
			/// any other pair returns an empty writer. EnsureRenderer is needed because a callback
			/// skips pre-render.
			/// </summary>
			public StringWriter Render(Hashtable context)
			{
				StringWriter builder = new StringWriter();
				if ((string)context["operation"] == "Navigate" && (string)context["requestType"] == "html")
				{
					this.EnsureRenderer();
					this.renderer.RenderContents(new HtmlTextWriter(builder));
				}
				return builder;
			}

			/// <summary>
			/// These wrappers expose protected pipeline steps to the tests.
			/// </summary>
			public void PreRender() { this.OnPreRender(EventArgs.Empty); }
			public string Script() { this.EnsureRenderer(); return this.renderer.RenderControlScript("TestView").ToString(); }
			public void Track() { this.TrackViewState(); }
			public object Save() { return this.SaveViewState(); }
			public void Load(object state) { this.LoadViewState(state); }
		}

		/// <summary>
		/// Exposes the protected OnPreRenderComplete; the page test runs it before rendering the
		/// head, which then holds the style block.
		/// </summary>
		private sealed class TestPage : Page
		{
			public void CompletePreRender() { this.OnPreRenderComplete(EventArgs.Empty); }
		}

		[Fact]
		public void A_view_renders_its_contents_its_client_object_and_its_post_field()
		{
			Page page = new Page();
			View view = new View { ID = "view" };
			page.Controls.Add(view);
			// AutoID keeps the client id equal to the ID, so "view" appears in both the script and
			// the HTML.
			page.ClientIDMode = ClientIDMode.AutoID;
			view.Caption = "Day one";
			view.CaptionStyle.ForeColor = Color.Red;
			view.ClientEvents.Click = "onClick";
			view.PostBackOnClick = true;
			view.PreRender();

			Assert.True(page.ClientScript.IsStartupScriptRegistered(typeof(SmartRenderer), "view"));
			Assert.True(page.ClientScript.IsClientScriptIncludeRegistered(typeof(View), "ig_testview"));
			// The script holds the property row, then each event as name, handler and post-back
			// flag (click is true because PostBackOnClick is set), then an empty list, then the
			// collections.
			Assert.Equal("var oview = ig_CreateTestView([[\"view\", \"view\", \"Day+one\", -1, \"igtv_Caption+igsr0\", new Date(2006,2,9,8,30,0), ], "
				+ "[[\"initialize\", \"\", false, ], [\"click\", \"onClick\", true, ], ], [], [[[\"a%252Bb\", 30, ], ], ]]);", view.Script());

			StringWriter output = new StringWriter();
			view.RenderControl(new HtmlTextWriter(output));
			// The hidden field is named after the unique id, its id adds _Data, and its value
			// starts empty.
			Assert.Equal("<div id=\"view\">\n\t<input type=\"hidden\" id=\"view_Data\" name=\"view\" value=\"\" /><b class=\"igtv_Caption igsr0\">Day one</b>\n</div>", output.ToString().Replace("\r", ""));

			// A smart callback renders the contents without the page's pre-render.
			View other = new View { ID = "other", Caption = "Week" };
			page.Controls.Add(other);
			// The other view never ran pre-render, so its caption has only igtv_Caption and no
			// shared igsr class.
			Assert.Equal("<b class=\"igtv_Caption\">Week</b>", other.Render(new Hashtable { { "operation", "Navigate" }, { "requestType", "html" } }).ToString());
			Assert.Equal(string.Empty, other.Render(new Hashtable { { "operation", "Navigate" }, { "requestType", "json" } }).ToString());
		}

		[Fact]
		public void View_state_carries_values_styles_and_client_events()
		{
			View view = new View();
			// Tracking starts before the changes; values set before tracking would not be saved.
			view.Track();
			view.Caption = "Week";
			view.CaptionStyle.ForeColor = Color.Green;
			view.ClientEvents.Click = "go";
			StringWriter saved = new StringWriter();
			// Round-tripped through LosFormatter, as a page stores view state, so every saved
			// value has to be serializable by it.
			new LosFormatter().Serialize(saved, view.Save());

			View copy = new View();
			copy.Track();
			// Loading rebuilds CaptionStyle and ClientEvents by id through CreateSubObject, and
			// the rebuilt events point back at the copy.
			copy.Load(new LosFormatter().Deserialize(saved.ToString()));
			Assert.Equal("Week", copy.Caption);
			Assert.Equal(Color.Green, copy.CaptionStyle.ForeColor);
			Assert.Equal("go", copy.ClientEvents.Click);
			Assert.Same(copy, copy.ClientEvents.Owner);
			// ScrollPosition was never set before saving, so the copy keeps the default.
			Assert.Equal(-1, copy.ScrollPosition);
		}

		[Fact]
		public void Posted_state_sets_properties_and_raises_the_posted_events()
		{
			View view = new View { ID = "view" };
			IPostBackDataHandler handler = view;
			NameValueCollection post = new NameValueCollection();
			// A browser posts the state URL-encoded, its values encoded once more.
			post["view"] = HttpUtility.UrlEncode("<view><ControlState Caption='Day%20two' ScrollPosition='top' Missing='1' CurrentMonth='2006%3a3%3a1'/>"
				+ "<CaptionStyle CssClass='hot'/><Event name='Next'/></view>");
			// Caption loses one encoding layer in post decoding, so %20 becomes a space.
			// ScrollPosition='top' is not a number and leaves -1, the Missing attribute is
			// ignored, and the CaptionStyle element sets the style's CssClass. The Event element
			// is only queued, so Raised stays empty here.
			Assert.True(handler.LoadPostData("view", post));
			Assert.Equal("Day two", view.Caption);
			Assert.Equal(-1, view.ScrollPosition);
			Assert.Equal("2006:3:1", view.CurrentMonth);
			Assert.Equal("hot", view.CaptionStyle.CssClass);
			Assert.Empty(view.Raised);

			// Queued post data events are raised first and the direct postback argument second,
			// which gives Next then Prev.
			handler.RaisePostDataChangedEvent();
			((IPostBackEventHandler)view).RaisePostBackEvent("Prev");
			Assert.Equal(new object[] { "Next", "Prev" }, view.Raised.ToArray());

			// No state, or state that is not XML, changes nothing; the designer's init request is an event.
			post["view"] = "";
			// Empty state returns false, and so does an unclosed element that does not parse as
			// XML.
			Assert.False(handler.LoadPostData("view", post));
			post["view"] = "<view";
			Assert.False(handler.LoadPostData("view", post));
			// A DesignerRequest posted under the view_Design key makes LoadPostData return true
			// through its Init event.
			post["view_Design"] = "<DesignerRequest><Event name='Init'/></DesignerRequest>";
			Assert.True(handler.LoadPostData("view_Design", post));
		}

		[Fact]
		public void The_page_gets_one_style_block_with_shared_classes_by_priority()
		{
			TestPage page = new TestPage();
			HtmlHead head = new HtmlHead();
			page.Controls.Add(head);
			View first = new View { ID = "first" };
			View second = new View { ID = "second" };
			View hidden = new View { ID = "hidden" };
			page.Controls.Add(first);
			page.Controls.Add(second);
			page.Controls.Add(hidden);
			page.ClientIDMode = ClientIDMode.AutoID;
			// The head registers itself as the page's header when it is initialized.
			typeof(Control).GetMethod("OnInit", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(head, new object[] { EventArgs.Empty });
			// Both views get the same page-wide repository.
			StyleRepository repository = first.Styles;
			Assert.Same(repository, second.Styles);

			first.CaptionStyle.ForeColor = Color.Blue;
			second.CaptionStyle.ForeColor = Color.Blue;
			first.PreRender();
			second.PreRender();
			// Same rule and priority: one class.
			Assert.Contains("\"igtv_Caption+igsr0\"", second.Script());
			// Styles are added straight to the repository. low gets its own class, igsr1, with
			// priority 1. empty has no data and makes no rule. hidden's style is dropped because
			// its control is unregistered before the block is written.
			Style low = new Style();
			low.BackColor = Color.Red;
			repository.AddStyle(first, low, 1);
			Style empty = new Style();
			repository.AddStyle(first, empty);
			repository.RegisterControl(hidden);
			Style dropped = new Style();
			dropped.Font.Bold = true;
			repository.AddStyle(hidden, dropped);
			repository.UnregisterControl(hidden, false);

			page.CompletePreRender();
			StringWriter output = new StringWriter();
			head.RenderControl(new HtmlTextWriter(output));
			// The head gets the stylesheet link first and then one style block, with igsr1
			// (priority 1) listed before igsr0 (priority 5).
			string link = "<link href='" + page.ClientScript.GetWebResourceUrl(typeof(View), "Tests.css.ig_testview.css") + "' type='text/css' rel='stylesheet' />";
			Assert.Contains(link + "\r\n<style type=\"text/css\">\r\n.igsr1 { background-color:Red; }\r\n.igsr0 { color:Blue; }\r\n</style>\r\n", output.ToString());
		}

		[Fact]
		public void SmartDate_equality_compares_values()
		{
			// Date drops the time, so two values on the same day compare equal.
			Assert.True(new SmartDate(2006, 1, 1).Date == new SmartDate(2006, 1, 1, 5, 0, 0).Date);
			Assert.True(SmartDate.MaxValue.Date != SmartDate.MinValue.Date);
			// An empty SmartDate differs from one holding DateTime.MinValue, and == with null
			// works when either side is null.
			Assert.False(new SmartDate() == new SmartDate(DateTime.MinValue));
			SmartDate none = null;
			Assert.True(none == null);
			Assert.True(SmartDate.Today != null);
		}
	}
}
