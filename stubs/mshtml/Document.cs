// Stand-in for the IE browser control and its HTML document (mshtml): the interfaces the design
// dialogs reach by reflection, implemented by one element class, and a plain WinForms control that
// keeps the document and shows its markup. It renders nothing and runs no script.
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace mshtml
{
	public interface IHTMLDocument2
	{
		object createElement(string eTag);
		IHTMLElementCollection getElementsByTagName(string v);
		IHTMLElement body { get; }
	}

	public interface IHTMLElementCollection
	{
		object item(object name, object index);
		int length { get; }
	}

	public interface IHTMLElement
	{
		string innerHTML { get; set; }
		IHTMLStyle style { get; }
		object children { get; }
		IHTMLElement parentElement { get; }
		object document { get; }
		object getAttribute(string strAttributeName, object lFlags);
		void insertAdjacentHTML(string where, string html);
	}

	public interface IHTMLStyle
	{
		string border { get; set; }
	}

	public interface DispHTMLScriptElement
	{
		string type { get; set; }
		string text { get; set; }
	}

	public interface DispHTMLHeadElement
	{
		object appendChild(object newChild);
	}

	public interface DispHTMLLinkElement
	{
		string type { get; set; }
		string rel { get; set; }
		string href { get; set; }
	}

	/// <summary>A document or one of its elements: tag, attributes, children or inner HTML text.</summary>
	public class HTMLElement : IHTMLDocument2, IHTMLElement, IHTMLStyle, DispHTMLScriptElement, DispHTMLHeadElement, DispHTMLLinkElement
	{
		private readonly Hashtable attributes = new Hashtable(StringComparer.OrdinalIgnoreCase);
		private readonly ArrayList childList = new ArrayList();
		private readonly HTMLElement owner;
		private HTMLElement parent;
		private string inner;

		/// <summary>A new document with an empty HEAD and BODY.</summary>
		public HTMLElement() : this("#document", null)
		{
			Append(new HTMLElement("HTML", this)).Append(new HTMLElement("HEAD", this));
			((HTMLElement)childList[0]).Append(new HTMLElement("BODY", this));
		}

		private HTMLElement(string tagName, HTMLElement owner)
		{
			this.TagName = tagName.ToUpperInvariant();
			this.owner = owner;
		}

		public string TagName { get; }

		/// <summary>Raised on the document when it or one of its elements changes.</summary>
		public event EventHandler Changed;

		private void Touch() => (owner ?? this).Changed?.Invoke(this, EventArgs.Empty);

		/// <summary>The markup of the element and its children.</summary>
		public string OuterHTML
		{
			get
			{
				if (this.owner == null)
					return InnerText();
				StringBuilder sb = new StringBuilder("<" + TagName.ToLowerInvariant());
				foreach (DictionaryEntry entry in attributes)
					sb.Append(" " + entry.Key + "=\"" + entry.Value + "\"");
				return sb.Append(">" + InnerText() + "</" + TagName.ToLowerInvariant() + ">").ToString();
			}
		}

		private string InnerText()
		{
			if (inner != null)
				return inner;
			StringBuilder sb = new StringBuilder();
			foreach (HTMLElement child in childList)
				sb.Append(child.OuterHTML);
			return sb.ToString();
		}

		private HTMLElement Append(HTMLElement child)
		{
			inner = null;
			child.parent = this;
			childList.Add(child);
			Touch();
			return child;
		}

		private void Find(string tagName, ArrayList found)
		{
			foreach (HTMLElement child in childList)
			{
				if (child.TagName == tagName.ToUpperInvariant())
					found.Add(child);
				child.Find(tagName, found);
			}
		}

		private string Attribute(string name) => (string)attributes[name] ?? string.Empty;

		public object createElement(string eTag) => new HTMLElement(eTag, this.owner ?? this);

		public IHTMLElementCollection getElementsByTagName(string v)
		{
			ArrayList found = new ArrayList();
			Find(v, found);
			return new ElementCollection(found);
		}

		public IHTMLElement body => (IHTMLElement)((ElementCollection)getElementsByTagName("BODY")).Item(0);

		/// <summary>
		/// Setting innerHTML stores the string as text without parsing it, so tags written this way
		/// are not found by getElementsByTagName or children, unlike mshtml, which builds elements
		/// from it.
		/// </summary>
		public string innerHTML { get => InnerText(); set { childList.Clear(); inner = value; Touch(); } }
		public IHTMLStyle style => this;
		public object children => new ElementCollection(childList);
		public IHTMLElement parentElement => parent == null || parent.owner == null ? null : parent;
		public object document => owner ?? this;
		public object getAttribute(string strAttributeName, object lFlags) => attributes[strAttributeName];

		public void insertAdjacentHTML(string where, string html)
		{
			string text = InnerText();
			// Any position other than afterBegin appends inside the element, so beforeBegin and
			// afterEnd, which mshtml places outside the element, land at its end here; existing
			// child elements are flattened into text.
			inner = where.Equals("afterBegin", StringComparison.OrdinalIgnoreCase) ? html + text : text + html;
			childList.Clear();
			Touch();
		}

		public string border { get => Attribute("style.border"); set => attributes["style.border"] = value; }
		public string type { get => Attribute("type"); set => attributes["type"] = value; }
		public string text { get => inner ?? string.Empty; set => inner = value; }
		public string rel { get => Attribute("rel"); set => attributes["rel"] = value; }
		public string href { get => Attribute("href"); set => attributes["href"] = value; }
		public object appendChild(object newChild) => Append((HTMLElement)newChild);

		private class ElementCollection : IHTMLElementCollection
		{
			private readonly ArrayList items;

			public ElementCollection(ArrayList items)
			{
				this.items = items;
			}

			public object Item(int index) => index >= 0 && index < items.Count ? items[index] : null;
			public object item(object name, object index) => name is int ? Item((int)name) : Item(Convert.ToInt32(index));
			public int length => items.Count;
		}
	}

	/// <summary>
	/// The browser control: Navigate makes a fresh document (the local file's body for a page on
	/// disk) and raises DocumentComplete, or NavigateError for a file that is missing. It shows the
	/// document's markup.
	/// </summary>
	public class WebBrowserControl : Control
	{
		public WebBrowserControl()
		{
			BackColor = Color.White;
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
		}

		public HTMLElement Document { get; private set; } = new HTMLElement();

		public string LocationURL { get; private set; } = "about:blank";

		public event EventHandler DocumentComplete;

		public event EventHandler<string> NavigateError;

		public void Navigate(string url)
		{
			LocationURL = url;
			Document = new HTMLElement();
			Document.Changed += (s, e) => Invalidate();
			if (!url.StartsWith("about:", StringComparison.OrdinalIgnoreCase))
			{
				string path = url.StartsWith("file:", StringComparison.OrdinalIgnoreCase) ? new Uri(url).LocalPath : url;
				if (!File.Exists(path))
				{
					NavigateError?.Invoke(this, url);
					return;
				}
				string page = File.ReadAllText(path);
				int start = page.IndexOf("<body", StringComparison.OrdinalIgnoreCase), end = page.LastIndexOf("</body>", StringComparison.OrdinalIgnoreCase);
				if (start >= 0 && end > start)
					Document.body.innerHTML = page.Substring(page.IndexOf('>', start) + 1, end - page.IndexOf('>', start) - 1);
			}
			Invalidate();
			// DocumentComplete fires before Navigate returns, whereas the IE control raises it
			// after the page has loaded asynchronously.
			DocumentComplete?.Invoke(this, EventArgs.Empty);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			TextRenderer.DrawText(e.Graphics, Document.OuterHTML, Font, ClientRectangle, ForeColor, TextFormatFlags.WordBreak);
		}
	}
}
