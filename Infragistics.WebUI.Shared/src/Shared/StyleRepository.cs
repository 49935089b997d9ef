using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// The styles of the controls of one page, written once as a single style block: each style
	/// that has data gets a class whose rule the block holds. Styles of the same CSS text and
	/// priority share one class; rules are written by rising priority, so a style of a higher
	/// priority wins over a lower one on the same element.
	/// </summary>
	public class StyleRepository
	{
		private const string ItemKey = "Infragistics.WebUI.Shared.StyleRepository";
		private const string ClassPrefix = "igsr";

		private sealed class Entry
		{
			internal Control Owner;
			internal Style Style;
			internal int Priority;
			internal string Css;
			internal string ClassName;
			internal int Order;
		}

		private readonly ArrayList entries = new ArrayList();
		private readonly ArrayList inclusions = new ArrayList();
		private readonly ArrayList controls = new ArrayList();
		private int classCount;
		private int addCount;

		private StyleRepository(Page page)
		{
			if (page != null)
				page.PreRenderComplete += this.OnPreRenderComplete;
		}

		/// <summary>
		/// The repository of the page the current request runs; outside a request, a repository of
		/// its own that writes nothing.
		/// </summary>
		public static StyleRepository Create()
		{
			HttpContext context = HttpContext.Current;
			return For(context == null ? null : context.Handler as Page);
		}

		/// <summary>The page's repository, made on first use; for no page, a repository that writes nothing.</summary>
		internal static StyleRepository For(Page page)
		{
			if (page == null)
				return new StyleRepository(null);
			StyleRepository repository = page.Items[ItemKey] as StyleRepository;
			if (repository == null)
			{
				repository = new StyleRepository(page);
				page.Items[ItemKey] = repository;
			}
			return repository;
		}

		/// <summary>The control takes part in the page's style block.</summary>
		public void RegisterControl(Control control)
		{
			if (!this.controls.Contains(control))
				this.controls.Add(control);
		}

		/// <summary>
		/// The control leaves the repository; its styles stay in the block when
		/// <paramref name="keepStyles"/> is set (it has added them and will render), else they are
		/// dropped (it will not render).
		/// </summary>
		public void UnregisterControl(Control control, bool keepStyles)
		{
			this.controls.Remove(control);
			if (keepStyles)
				return;
			for (int i = this.entries.Count - 1; i >= 0; i--)
			{
				Entry entry = (Entry)this.entries[i];
				if (entry.Owner == control)
				{
					entry.Style.InternalClassName = null;
					this.entries.RemoveAt(i);
				}
			}
		}

		/// <summary>Adds the control's style at priority 0.</summary>
		public void AddStyle(Control control, Style style)
		{
			this.AddStyle(control, style, 0);
		}

		/// <summary>
		/// Adds the control's style and gives it the class of its rule; a style without data gets
		/// none. Adding a style again replaces its earlier rule.
		/// </summary>
		public void AddStyle(Control control, Style style, int priority)
		{
			if (style == null)
				return;
			for (int i = 0; i < this.entries.Count; i++)
			{
				if (((Entry)this.entries[i]).Style == style)
				{
					this.entries.RemoveAt(i);
					break;
				}
			}
			style.InternalClassName = null;
			string css = Style.HasData(style) ? style.GetStyleAttributes(control as IUrlResolutionService).Value : null;
			if (string.IsNullOrEmpty(css))
				return;

			string className = null;
			foreach (Entry other in this.entries)
			{
				if (other.Priority == priority && other.Css == css)
				{
					className = other.ClassName;
					break;
				}
			}
			if (className == null)
				className = ClassPrefix + this.classCount++;
			Entry entry = new Entry();
			entry.Owner = control;
			entry.Style = style;
			entry.Priority = priority;
			entry.Css = css;
			entry.ClassName = className;
			entry.Order = this.addCount++;
			this.entries.Add(entry);
			style.InternalClassName = className;
		}

		/// <summary>Adds markup, such as a style sheet link, written once before the rules.</summary>
		public void AddInclusion(string linkHtml)
		{
			if (!string.IsNullOrEmpty(linkHtml) && !this.inclusions.Contains(linkHtml))
				this.inclusions.Add(linkHtml);
		}

		/// <summary>The inclusions and a style element with one rule per class; "" when there is neither.</summary>
		internal string GetBlock()
		{
			StringBuilder html = new StringBuilder();
			foreach (string inclusion in this.inclusions)
				html.Append(inclusion).Append("\r\n");
			Entry[] sorted = (Entry[])this.entries.ToArray(typeof(Entry));
			Array.Sort(sorted, delegate(Entry a, Entry b)
			{
				return a.Priority != b.Priority ? a.Priority.CompareTo(b.Priority) : a.Order.CompareTo(b.Order);
			});
			Hashtable written = new Hashtable();
			foreach (Entry entry in sorted)
			{
				if (written.ContainsKey(entry.ClassName))
					continue;
				if (written.Count == 0)
					html.Append("<style type=\"text/css\">\r\n");
				written[entry.ClassName] = entry;
				html.Append('.').Append(entry.ClassName).Append(" { ").Append(entry.Css).Append(" }\r\n");
			}
			if (written.Count > 0)
				html.Append("</style>\r\n");
			return html.ToString();
		}

		// Once every control has added its styles: into the page's head, else before the form's content.
		private void OnPreRenderComplete(object sender, EventArgs e)
		{
			Page page = (Page)sender;
			string block = this.GetBlock();
			if (block.Length == 0)
				return;
			if (page.Header != null)
				page.Header.Controls.Add(new LiteralControl(block));
			else
				page.ClientScript.RegisterClientScriptBlock(typeof(StyleRepository), ItemKey, block, false);
		}
	}

	/// <summary>
	/// A control that answers a smart callback with the markup or data the context asks for:
	/// "operation" names what the client did, "requestType" ("html" or "json") what it wants back.
	/// </summary>
	public interface ISmartCallbackRender
	{
		/// <summary>The response to the callback.</summary>
		StringWriter Render(Hashtable context);
	}
}
