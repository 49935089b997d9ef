using System;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// A control that writes the fragments of an asynchronous callback response.
	/// </summary>
	public interface ICallBackResponseRenderer
	{
		/// <summary>
		/// Writes the fragment at <paramref name="index"/> and returns the id of the element it
		/// replaces on the client; null when there are no more fragments.
		/// </summary>
		string RenderHtmlAtIndex(HtmlTextWriter writer, int index);

		/// <summary>How many fragments the control writes; -1 when it does not know in advance.</summary>
		int GetNumberOfHtmls();
	}

	/// <summary>
	/// A control whose callbacks other controls can trigger and refresh with.
	/// </summary>
	public interface ILinkedCallBackManager
	{
		/// <summary>Adds a control refreshed by this control's callbacks.</summary>
		void AddLinkedResponseRenderer(object control);
		/// <summary>Adds the ID of a control whose postbacks become this control's callbacks.</summary>
		void AddLinkedRequestTrigger(string id);
		/// <summary>Removes a trigger added by <see cref="AddLinkedRequestTrigger"/>.</summary>
		void RemoveLinkedRequestTrigger(string id);
	}

	/// <summary>
	/// Answers an asynchronous callback: when the request names a control as its callback target
	/// (request value <see cref="CallBackKey"/> equal to the control's UniqueID), the page's output
	/// is replaced by the fragments the control writes, each as its id, '\u0001', the HTML, '\u0002'.
	/// </summary>
	public class CallBackManager
	{
		/// <summary>The request value naming the control a callback is for.</summary>
		public const string CallBackKey = "__IGCallBackKey";

		private static readonly object ItemKey = new object();

		private Control owner;
		private HttpContext context;
		private bool rendering;

		private CallBackManager(Control owner, HttpContext context)
		{
			this.owner = owner;
			this.context = context;
		}

		/// <summary>
		/// Returns the manager of the callback when the request is a callback of
		/// <paramref name="control"/> (an <see cref="ICallBackResponseRenderer"/>); null otherwise.
		/// </summary>
		public static CallBackManager Initialize(Control control, HttpContext context)
		{
			if (control == null || context == null || !(control is ICallBackResponseRenderer))
				return null;
			string target = context.Request[CallBackKey];
			if (target == null || target != control.UniqueID)
				return null;
			CallBackManager manager = new CallBackManager(control, context);
			context.Items[ItemKey] = manager;
			return manager;
		}

		/// <summary>The manager of the callback the request is, or null.</summary>
		internal static CallBackManager Current(HttpContext context)
		{
			return context == null ? null : context.Items[ItemKey] as CallBackManager;
		}

		/// <summary>
		/// True when the control is written into this callback's response: the owner, a control
		/// inside it, or any control while the fragments are being written.
		/// </summary>
		internal bool Contains(Control control)
		{
			if (this.rendering)
				return true;
			for (Control c = control; c != null; c = c.Parent)
				if (c == this.owner)
					return true;
			return false;
		}

		/// <summary>
		/// Makes the page write only the callback's fragments: its own rendering is replaced once
		/// every control has had its PreRender.
		/// </summary>
		public void OnPreRender()
		{
			Page page = this.owner == null ? null : this.owner.Page;
			if (page == null)
				return;
			this.context.Response.Clear();
			this.context.Response.ContentType = "text/plain";
			page.SetRenderMethodDelegate(delegate(HtmlTextWriter writer, Control container) { RenderResponse(writer); });
		}

		// Writes every fragment of the owner's response.
		private void RenderResponse(TextWriter output)
		{
			ICallBackResponseRenderer renderer = this.owner as ICallBackResponseRenderer;
			if (renderer == null)
				return;
			this.rendering = true;
			try
			{
				for (int index = 0; ; index++)
				{
					StringWriter html = new StringWriter();
					string id;
					using (HtmlTextWriter writer = new HtmlTextWriter(html))
						id = renderer.RenderHtmlAtIndex(writer, index);
					if (id == null)
						break;
					output.Write(id);
					output.Write('\u0001');
					output.Write(html.ToString());
					output.Write('\u0002');
				}
			}
			finally
			{
				this.rendering = false;
			}
		}

		/// <summary>
		/// Ends the callback: later controls no longer count as inside it.
		/// </summary>
		public void Destroy()
		{
			if (this.context != null && this.context.Items[ItemKey] == this)
				this.context.Items.Remove(ItemKey);
			this.context = null;
		}

		/// <summary>
		/// The page's form: <see cref="Page.Form"/>, else the first <see cref="HtmlForm"/> below
		/// <paramref name="parent"/> (the page when null).
		/// </summary>
		public static HtmlForm GetHtmlForm(Page page, Control parent)
		{
			if (page == null)
				return null;
			if (parent == null && page.Form != null)
				return page.Form;
			return FindForm(parent ?? page);
		}

		private static HtmlForm FindForm(Control control)
		{
			if (control is HtmlForm)
				return (HtmlForm)control;
			foreach (Control child in control.Controls)
			{
				HtmlForm form = FindForm(child);
				if (form != null)
					return form;
			}
			return null;
		}
	}

	/// <summary>
	/// Helpers shared by the web controls.
	/// </summary>
	public static class WebControlBase
	{
		/// <summary>True while the control is on a design surface.</summary>
		internal static bool IsDesignMode(Control control)
		{
			return (control.Site != null && control.Site.DesignMode)
				|| (control.Page != null && control.Page.Site != null && control.Page.Site.DesignMode);
		}

		/// <summary>
		/// Finds the control with the id below <paramref name="root"/>, across naming containers:
		/// by ID, UniqueID or ClientID.
		/// </summary>
		public static Control FindControl(Control root, string id)
		{
			if (root == null || id == null || id.Length == 0)
				return null;
			Control found = root.FindControl(id);
			if (found != null)
				return found;
			foreach (Control child in root.Controls)
			{
				if (child.ID == id || child.UniqueID == id || child.ClientID == id)
					return child;
				found = FindControl(child, id);
				if (found != null)
					return found;
			}
			return null;
		}
	}
}
