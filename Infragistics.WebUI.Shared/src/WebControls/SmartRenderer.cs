using System;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Web;
using System.Web.UI;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.WebControls
{
	/// <summary>
	/// Writes a <see cref="SmartWebControl"/>: its HTML (<see cref="RenderContents"/>), the script
	/// that creates its client object, and the hidden field the client posts its state back in.
	/// The client object is made by <c>ig_Create&lt;client type&gt;</c> from one array:
	/// [[UniqueID, ClientID, control properties...], [client events], [object properties], [collections]].
	/// </summary>
	public class SmartRenderer : IProvideImageDirectoryResolution
	{
		/// <summary>The control this renderer writes.</summary>
		protected SmartWebControl smartWebControl;

		private readonly Hashtable structures = new Hashtable();
		private bool preRendered;

		/// <summary>Creates the renderer of the control.</summary>
		public SmartRenderer(SmartWebControl smartWebControl)
		{
			this.smartWebControl = smartWebControl;
		}

		/// <summary>Layout styles of the control's inner elements, by element name.</summary>
		public Hashtable Structures { get { return this.structures; } }

		/// <summary>The control's page.</summary>
		public Page Page { get { return this.smartWebControl.Page; } }
		/// <summary>The control's client ID.</summary>
		public string ClientID { get { return this.smartWebControl.ClientID; } }
		/// <summary>The control's unique ID.</summary>
		public string UniqueID { get { return this.smartWebControl.UniqueID; } }

		/// <summary>Adds the control's styles to the page's repository, once.</summary>
		public void PreRender()
		{
			if (this.preRendered)
				return;
			this.preRendered = true;
			this.InitializeStyles(this.smartWebControl.Styles);
		}

		/// <summary>Adds the styles the control's elements are written with.</summary>
		protected virtual void InitializeStyles(StyleRepository styles)
		{
		}

		/// <summary>Writes the control's HTML.</summary>
		public virtual void RenderContents(HtmlTextWriter writer)
		{
		}

		/// <summary>
		/// Writes the script creating the client object: into <paramref name="writer"/>, or, when it
		/// is null, as a startup script of the page.
		/// </summary>
		public void RenderControlCreate(HtmlTextWriter writer, string clientType)
		{
			string script = this.RenderControlScript(clientType).ToString();
			if (writer == null)
				this.Page.ClientScript.RegisterStartupScript(typeof(SmartRenderer), this.ClientID, script, true);
			else
				writer.Write("<script type=\"text/javascript\">\r\n" + script + "\r\n</script>");
		}

		/// <summary>The statement creating the client object, o&lt;ClientID&gt;.</summary>
		public StringBuilder RenderControlScript(string clientType)
		{
			StringBuilder buffer = new StringBuilder();
			buffer.Append("var o").Append(this.ClientID).Append(" = ig_Create").Append(clientType).Append("(");
			ArrayList list = new ArrayList();
			buffer.Append("[");
			list.Add(this.UniqueID);
			list.Add(this.ClientID);
			this.RenderControlProperties(list, buffer);
			list = new ArrayList();
			this.RenderClientEvents(list, buffer);
			list = new ArrayList();
			this.RenderObjectProperties(list, buffer);
			list = new ArrayList();
			this.RenderCollectionProperties(list, buffer);
			buffer.Append("]);");
			return buffer;
		}

		/// <summary>Writes the hidden field whose value the client posts back as XML state.</summary>
		public void RenderPostDataField(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
			writer.AddAttribute(HtmlTextWriterAttribute.Id, this.ClientID + "_Data");
			writer.AddAttribute(HtmlTextWriterAttribute.Name, this.UniqueID);
			writer.AddAttribute(HtmlTextWriterAttribute.Value, string.Empty);
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
		}

		/// <summary>Adds the style's classes to the next tag the writer begins; nothing for a style without any.</summary>
		protected void RenderStyle(HtmlTextWriter writer, Style style)
		{
			string classes = style == null ? string.Empty : style.ClassNames();
			if (classes.Length > 0)
				writer.AddAttribute(HtmlTextWriterAttribute.Class, classes);
		}

		/// <summary>
		/// Writes the control properties gathered by the overrides as the first array, followed by a
		/// comma. Derived renderers add their properties, then call this.
		/// </summary>
		protected virtual void RenderControlProperties(ArrayList propertyList, StringBuilder buffer)
		{
			this.RenderProperty(propertyList, buffer);
		}

		/// <summary>Writes the handlers of the control's client events, followed by a comma.</summary>
		protected virtual void RenderClientEvents(ArrayList eventList, StringBuilder buffer)
		{
			SmartClientEvents events = this.smartWebControl.ClientEventsObject;
			if (events != null)
				eventList.AddRange(events.GetClientEvents());
			this.RenderProperty(eventList, buffer);
		}

		/// <summary>Writes the object properties (each a list) gathered by the overrides, followed by a comma.</summary>
		protected virtual void RenderObjectProperties(ArrayList propertyObjectList, StringBuilder buffer)
		{
			this.RenderProperty(propertyObjectList, buffer);
		}

		/// <summary>Writes the collections (each a list of item lists) gathered by the overrides, last.</summary>
		protected virtual void RenderCollectionProperties(ArrayList collectionList, StringBuilder buffer)
		{
			this.RenderProperty(collectionList, buffer);
			buffer.Length -= 2;
		}

		/// <summary>
		/// Writes a value as a script literal followed by ", ": strings URL-encoded in quotes, booleans
		/// and numbers bare, dates as Date objects, styles as their class names, lists as arrays, null
		/// as "".
		/// </summary>
		protected virtual void RenderProperty(object prop, StringBuilder buffer)
		{
			if (prop is bool)
				buffer.Append((bool)prop ? "true" : "false");
			else if (prop is int || prop is long || prop is short || prop is byte || prop is double || prop is float || prop is decimal)
				buffer.Append(Convert.ToString(prop, CultureInfo.InvariantCulture));
			else if (prop is DateTime)
			{
				// Script months count from 0.
				DateTime date = (DateTime)prop;
				buffer.Append("new Date(").Append(date.Year).Append(',').Append(date.Month - 1).Append(',').Append(date.Day)
					.Append(',').Append(date.Hour).Append(',').Append(date.Minute).Append(',').Append(date.Second).Append(')');
			}
			else if (prop is ArrayList)
			{
				buffer.Append('[');
				foreach (object item in (ArrayList)prop)
					this.RenderProperty(item, buffer);
				buffer.Append(']');
			}
			else
			{
				string text = prop is Style ? ((Style)prop).ClassNames()
					: prop == null ? string.Empty : Convert.ToString(prop, CultureInfo.InvariantCulture);
				// '+' is escaped first, so the client can tell it from an encoded space.
				buffer.Append('"').Append(HttpUtility.UrlEncode(text.Replace("+", "%2B"), Encoding.UTF8)).Append('"');
			}
			buffer.Append(", ");
		}

		string IProvideImageDirectoryResolution.ImageDirectoryResolved
		{
			get { return ((IProvideImageDirectoryResolution)this.smartWebControl).ImageDirectoryResolved; }
		}

		string IProvideImageDirectoryResolution.ResolveImageUrl(string url)
		{
			return ((IProvideImageDirectoryResolution)this.smartWebControl).ResolveImageUrl(url);
		}

		string IProvideImageDirectoryResolution.ResolveImageResourceUrl(string path)
		{
			return ((IProvideImageDirectoryResolution)this.smartWebControl).ResolveImageResourceUrl(path);
		}

		string IProvideImageDirectoryResolution.ResolveImageResourceUrl(Type type, string path)
		{
			return ((IProvideImageDirectoryResolution)this.smartWebControl).ResolveImageResourceUrl(type, path);
		}
	}
}
