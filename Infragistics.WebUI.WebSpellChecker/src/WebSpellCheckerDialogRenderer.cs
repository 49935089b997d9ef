/*
 * Builds the startup script that creates a WebSpellCheckerDialog on the client: one ig_Create call
 * whose argument is a nested array literal. RenderClientProperties writes its sections in a fixed
 * order: the dialog's IDs and control properties, an empty event array, object properties, then
 * the bad words with their positions and suggestions. RenderProperty turns each value into a
 * JavaScript literal, URL-encoding strings as UTF-8 and joining values with ", ".
 * RenderControlCreate registers the finished script as a startup script keyed by the dialog's ID.
 */
namespace Infragistics.WebUI.WebSpellChecker
{
	using System;
	using System.Collections;
	using System.Web.UI;
	using System.ComponentModel;
    using System.Text;
	using Infragistics.WebUI.Shared;

	internal class WebSpellCheckerDialogRenderer : RendererBase
	{
		private WebSpellCheckerDialog dialog = null;

		public WebSpellCheckerDialogRenderer(WebSpellCheckerDialog dialog)
		{
			this.dialog = dialog;
		}

		/// <summary>
		/// The caller has already put UniqueID and ClientID at the front, so these values start at
		/// the third slot. The whole list is written as one array followed by a comma, which
		/// separates it from the events section.
		/// </summary>
		protected void RenderControlProperties(ArrayList propertyList, StringBuilder buffer)
		{
			propertyList.Add(this.dialog._documentTextPanel.ClientID);
			propertyList.Add(this.dialog._changeAllButton.ClientID);
			propertyList.Add(this.dialog._changeButton.ClientID);
			propertyList.Add(this.dialog._changeToBox.ClientID);
			propertyList.Add(this.dialog._finishButton.ClientID);
			propertyList.Add(this.dialog._ignoreAllButton.ClientID);
			propertyList.Add(this.dialog._ignoreButton.ClientID);
			propertyList.Add(this.dialog._suggestionsBox.ClientID);
			propertyList.Add(this.dialog._addButton.ClientID);
			propertyList.Add(this.dialog.Text);
			propertyList.Add(this.dialog.NoErrorsText);
			propertyList.Add(dialog.FinishedText);
			propertyList.Add(this.dialog.NoSuggestionsText);
			propertyList.Add(this.dialog.UserDictionaryFile);
			propertyList.Add(this.dialog.WebSpellCheckerId);
			propertyList.Add(this.dialog.BadWordStyle);
			propertyList.Add(this.dialog.TextComponentId);
			RenderPropertyArray(propertyList, buffer);
			buffer.Append(",");
		}

		public void RenderControlCreate(HtmlTextWriter output, string className)
		{
			StringBuilder createBuffer = RenderControlCreateString(className);
			// ClientScriptManager registers a startup script only once for a given type and key,
			// so a second call with the same dialog ID adds nothing.
			dialog.Page.ClientScript.RegisterStartupScript(typeof(WebSpellCheckerDialog), dialog.ID, createBuffer.ToString());
		}

		public StringBuilder RenderControlCreateString(string className)
		{
			StringBuilder createBuffer = new StringBuilder();
			createBuffer.Append("\r\n");
			createBuffer.Append("<script language='javascript'>").Append("\r\n");
			// Every client except Netscape gets the create call wrapped in try/catch, and a
			// failure only sets a status-bar message.
			if(!this.dialog.Client.IsNetscape)
				createBuffer.Append("\ttry{");
			// For a ClientID of Dlg1 this writes "var oDlg1 = ig_Create" followed by className and
			// an opening parenthesis.
			createBuffer.Append("\tvar o").Append(dialog.ClientID).Append(" = ig_Create").Append(className).Append("(");
			RenderClientProperties(createBuffer);
			createBuffer.Append(");");
			if(!this.dialog.Client.IsNetscape)
				createBuffer.Append("}catch(e){window.status=\"Can't init script for ").Append(className).Append("\";}");
			createBuffer.Append("\r\n");
			createBuffer.Append("</script>");
			return createBuffer;
		}


		protected void RenderClientProperties(StringBuilder buffer)
		{
			// The one list is cleared after each section so every step starts empty;
			// RenderCollectionProperties adds its bad words to the list it receives.
			ArrayList propertyList = new ArrayList(40);
			buffer.Append("[");
			propertyList.Add(dialog.UniqueID);
			propertyList.Add(dialog.ClientID);
			RenderControlProperties(propertyList, buffer);
			propertyList.Clear();
			//  Render events
			this.RenderClientEvents(propertyList, buffer);
			propertyList.Clear();
			// Render object properties
			this.RenderObjectProperties(propertyList, buffer);
			propertyList.Clear();
			// Render collection properties
			this.RenderCollectionProperties(propertyList, buffer);
			propertyList.Clear();
			buffer.Append("]");
		}

		/// <summary>
		/// No client events are sent; the empty array and its comma keep the later sections in
		/// their positions.
		/// </summary>
		protected virtual void RenderClientEvents(ArrayList propertyList, StringBuilder buffer)
		{
			buffer.Append("[");
			buffer.Append("],");
		}

		/// <summary>
		/// RenderClientProperties passes an empty list, so this writes only "[],".
		/// </summary>
		protected virtual void RenderObjectProperties(ArrayList propertyObjectList, StringBuilder buffer)
		{
			buffer.Append("[");
			foreach(ArrayList arrayList in propertyObjectList)
				RenderPropertyArray(arrayList, buffer);
			buffer.Append("],");
		}

		protected virtual void RenderCollectionProperties(ArrayList collectionList, StringBuilder buffer)
		{
			// Each bad word becomes [word, URL-encoded word, start, end, [suggestions]]. The
			// positions are turned into strings and are therefore rendered as quoted text. The
			// second entry is encoded once here and again by RenderProperty.
			ArrayList badWordList = new ArrayList();
			foreach (BadWord word in dialog.BadWords)
			{
				ArrayList arrayList = new ArrayList();
				badWordList.Add(arrayList);
				arrayList.Add(word.GetWord());
                arrayList.Add(dialog.Page.Server.UrlEncode(word.GetWord()));
                arrayList.Add(word.GetStartPosition().ToString());
				arrayList.Add(word.GetEndPosition().ToString());
				ArrayList suggestionList = new ArrayList();
				arrayList.Add(suggestionList);
				foreach (string suggestion in word.Suggestions)
					suggestionList.Add(suggestion);
			}
			collectionList.Add(badWordList);

			buffer.Append("[");
			foreach (ArrayList collection in collectionList)
			{
				buffer.Append("[");
				int collectionCount = collection.Count;
				for(int i = 0; i < collectionCount; i++)
				{
					ArrayList item = (ArrayList)collection[i];
					RenderPropertyArray(item, buffer);
					// Items within a collection are separated by commas with none after the last,
					// and each collection is closed with "],".
					if (i < collectionCount - 1)
						buffer.Append(",");
				}
				buffer.Append("],");
			}
			buffer.Append("]");
		}

		protected virtual void RenderPropertyArray(ArrayList propertyList, StringBuilder buffer)
		{
			buffer.Append("[");
			foreach (object prop in propertyList)
				RenderProperty(prop, buffer);
			buffer.Append("]");
		}

		/// <summary>
		/// Every scalar is followed by ", ". Strings first have '+' replaced by %2B and are then
		/// UrlEncoded, which encodes the '%' too: "a+b" becomes "a%2Bb" and then "a%252Bb".
		/// </summary>
		protected virtual void RenderProperty(object prop, StringBuilder buffer)
		{
			if (prop is string)
			{
				prop = ((string)prop).Replace("+", "%2B");
				prop = System.Web.HttpUtility.UrlEncode((string)prop, Encoding.UTF8);
				buffer.Append("\"");
				buffer.Append(prop);
				buffer.Append("\", ");
			}
			else if (prop is bool)
			{
				// bool.ToString gives "True" or "False", which is lowered to the JavaScript
				// literals true and false.
				buffer.Append(prop.ToString().ToLower());
				buffer.Append(", ");
			}
			else if (prop is int)
			{
				buffer.Append(prop.ToString());
				buffer.Append(", ");
			}
			else if (prop is long)
			{
				buffer.Append(prop.ToString());
				buffer.Append(", ");
			}
			else if (prop is DateTime)
			{
				DateTime date = (DateTime)prop;
				// JavaScript Date months start at zero, so a month of 3 is written as 2.
				buffer.Append("new Date(").Append(date.Year).Append(",").
					Append(date.Month - 1).Append(",").
					Append(date.Day).Append(",").
					Append(date.Hour).Append(",").
					Append(date.Minute).Append(",").
					Append(date.Second).Append(")").Append(", ");
			}
			else if (prop is Style)
			{
				buffer.Append("\"");
				RenderPropertyStyle(prop as Style, buffer);
				buffer.Append("\", ");
			}
			else if (prop is ArrayList)
			{
				// After a non-empty nested array, the last comma in the buffer, the one after its
				// final element, is removed: ["a", "b", ] becomes ["a", "b" ]. No separator is
				// added after the array.
				RenderPropertyArray((ArrayList)prop, buffer);
				if (((ArrayList)prop).Count > 0)
					buffer.Remove(buffer.ToString().LastIndexOf(","), 1);
			}
			else if (prop != null)
			{
				buffer.Append("\"");
				buffer.Append(prop.ToString());
				buffer.Append("\", ");
			}
			else
			{
				// A null value is rendered as an empty string "" so its slot still exists.
				buffer.Append("\"");
				buffer.Append("\", ");
			}
		}

		/// <summary>
		/// Builds a space-separated class list inside an already quoted string. A CssClass
		/// containing a double quote is skipped, and the default internal class and the internal
		/// class are appended after it when they are non-empty.
		/// </summary>
		protected virtual void RenderPropertyStyle(Style style, StringBuilder buffer)
		{
			if (style == null)
				return;
			bool first = false;
			string cssClass = style.CssClass;
			if (cssClass != null && cssClass.Length > 0)
			{
				if (cssClass.IndexOf('"') < 0)
				{
					buffer.Append(cssClass);
					first = true;
				}
			};
			string ic = this.dialog.GetInternalClassDefault(style);
			if (ic != null && ic.Length > 0)
			{
				if (first)
					buffer.Append(' ');
				buffer.Append(ic);
				first = true;
			};
			ic = this.dialog.GetInternalClass(style);
			if (ic != null && ic.Length > 0)
			{
				if (first)
					buffer.Append(' ');
				buffer.Append(ic);
			};
		}
		internal void InitializeStyles(StyleRepository styles)
		{
			// Registers the dialog's BadWordStyle in the repository with index 0.
			styles.AddStyle(this.dialog, dialog.BadWordStyle, 0);
		}
		internal string GetStyleString(Style style)
		{
			// Delegates to writeStyles with an empty string as its second argument.
			return writeStyles(style, String.Empty);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void VisitObjects(HtmlTextWriter output)
		{
		}
	}
}
