/*
 * Checks the static ClientScript helpers against a bare Page: script includes registered under a
 * key, URLs built from a base path or a script path, and image directories resolved. A second test
 * drives a callback request through CallBackManager and the page render. It sets
 * HttpContext.Current and clears it in finally, so later tests in the same process see no request.
 */
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Shared.Util;
using Xunit;

namespace Pelvalio.Tests.WebUIShared
{
	/// <summary>Script registration and URL resolution on a page, and the callback response, as the controls call them.</summary>
	public class ClientScriptTests
	{
		[Fact]
		public void Scripts_are_registered_once_per_page_and_their_urls_returned()
		{
			Page page = new Page();
			// With a user file given, the include is registered under the ig_shared key and that
			// path comes back as the URL.
			string common = ClientScript.RegisterCommonScriptResource(page, "/scripts/ig_shared.js");
			Assert.Equal("/scripts/ig_shared.js", common);
			Assert.True(page.ClientScript.IsClientScriptIncludeRegistered(typeof(ClientScript), "ig_shared"));
			// Without a user file, the embedded resource is served.
			Assert.StartsWith("WebResource.axd?d=", ClientScript.RegisterCommonScriptResource(new Page(), null));

			Panel control = new Panel();
			page.Controls.Add(control);
			// The first argument is a base path. Here it is empty, so the script path plus file
			// name gives /js/ig_x.js. On the next line the base /cdn with no script path gives
			// /cdn/ig_x.js.
			string url = ClientScript.ResolveAndRegisterClientScriptInclude("", "X.js.ig_x.js", "/js/", "ig_x.js", control, "IGX", typeof(ClientScriptTests));
			Assert.Equal("/js/ig_x.js", url);
			Assert.Equal("/cdn/ig_x.js", ClientScript.ResolveAndRegisterClientScriptInclude("/cdn", "X.js.ig_x.js", null, "ig_x.js", control, "IGY", typeof(ClientScriptTests)));
			Assert.True(page.ClientScript.IsClientScriptIncludeRegistered(typeof(ClientScriptTests), "IGX"));

			// A directory without a trailing slash gets one, an absolute URL passes through
			// unchanged, and an empty directory stays empty.
			Assert.Equal("/ig_common/images/", ClientScript.ResolveImageDirectory("/ig_common/images", control));
			Assert.Equal("http://host/a.gif", ClientScript.ResolveUrl("http://host/a.gif", control));
			Assert.Equal(string.Empty, ClientScript.ResolveImageDirectory("", control));
		}

		/// <summary>
		/// Reports two fragments. For each index, RenderHtmlAtIndex writes the fragment's HTML and
		/// returns its id; past index 1 it returns null.
		/// </summary>
		private sealed class Fragments : Panel, ICallBackResponseRenderer
		{
			public string RenderHtmlAtIndex(HtmlTextWriter writer, int index)
			{
				if (index > 1)
					return null;
				writer.Write(ClientScript.IsInsideOfCallBack(this.Controls[0]) ? "inside" + index : "outside");
				return this.UniqueID + "_" + index;
			}

			public int GetNumberOfHtmls() { return 2; }
		}

		[Fact]
		public void A_callback_request_gets_only_its_controls_fragments()
		{
			// The query string names the control the callback is for, so only panel's Initialize
			// returns a manager.
			HttpContext context = new HttpContext(new HttpRequest("", "http://localhost/p.aspx", CallBackManager.CallBackKey + "=panel"), new HttpResponse(new StringWriter()));
			// The page is made first: outside a web application, a page made inside a request has no configuration.
			Page page = new Page();
			Fragments other = new Fragments { ID = "other" };
			Fragments panel = new Fragments { ID = "panel" };
			panel.Controls.Add(new Label());
			page.Controls.Add(other);
			page.Controls.Add(panel);
			HttpContext.Current = context;
			try
			{

				Assert.Null(CallBackManager.Initialize(other, context));
				CallBackManager manager = CallBackManager.Initialize(panel, context);
				Assert.NotNull(manager);
				Assert.True(ClientScript.IsInsideOfCallBack(panel.Controls[0]));
				Assert.False(ClientScript.IsInsideOfCallBack(other));

				manager.OnPreRender();
				StringWriter output = new StringWriter();
				page.RenderControl(new HtmlTextWriter(output));
				Assert.Equal("panel_0\u0001inside0\u0002panel_1\u0001inside1\u0002", output.ToString());

				// After Destroy the child no longer counts as inside a callback.
				manager.Destroy();
				Assert.False(ClientScript.IsInsideOfCallBack(panel.Controls[0]));
			}
			finally
			{
				HttpContext.Current = null;
			}
		}
	}
}
