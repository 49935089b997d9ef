/*
 * Supplies the design-surface behavior for a spell-checker dialog control: its rendered HTML, one
 * editable template region, a quick-design dialog and a smart-tag action list. GetDesignTimeHtml
 * registers the "TemplateArea" region and renders through the base designer. It then appends a
 * style block built from the dialog's parsed styles, and when the dialog has no template it turns
 * the dialog's child controls into one. Get and SetEditableDesignerRegionContent form a round
 * trip: the getter injects a sample bad-word span and a contenteditable attribute into the
 * document panel, and the setter strips them before parsing the markup back into the template.
 */
using System;
using System.IO;
using System.Text;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.Design;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Collections;
using System.Collections.Generic;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.WebSpellChecker.Design
{
	internal class WebSpellCheckerDialogDesigner : Infragistics.WebUI.Design.DesignerBase
	{
		/// <summary>
		/// Last stylesheet name and directory seen by GetDesignTimeHtml; the dialog rechecks its
		/// stylesheet only when either value differs from these.
		/// </summary>
		internal string currentStyleSheetFileName = "a";
		internal string currentStyleSheetFileDir = "a";

		public WebSpellCheckerDialogDesigner() { }

		/// <summary>
		/// Set only while the base renderer runs inside GetDesignTimeHtml(regions), so a re-entrant
		/// call to the parameterless overload goes straight to the base instead of building regions
		/// again.
		/// </summary>
		bool _calledInternally = false;

		// Override the OnQuickDesignClick method
		protected override void OnQuickDesignClick(object o, EventArgs e)
		{
			QuickDesignDialog dlg = null;

			// Changes made in the dialog are grouped in one host transaction, committed in the
			// finally block even if showing the dialog throws.
			DesignerTransaction transaction = null;
			try
			{
				IDesignerHost host = this.GetService(typeof(IDesignerHost)) as IDesignerHost;
				if (host != null)
					transaction = host.CreateTransaction("QuickDesign");

				dlg = new QuickDesignDialog(this.Component as System.Web.UI.Control, this, this.Component.GetType().Name);

				// The host's UI service shows the dialog when available; otherwise the form shows
				// itself modally.
				System.Windows.Forms.Design.IUIService dialogService = this.GetService(typeof(System.Windows.Forms.Design.IUIService)) as System.Windows.Forms.Design.IUIService;
				if (null != dialogService)
				{
					dialogService.ShowDialog(dlg);
				}
				else
				{
					dlg.ShowDialog();
				}
			}
			finally
			{
				if (transaction != null)
					transaction.Commit();
				if (dlg != null)
					dlg.Dispose();
				dlg = null;
			}
		}


		internal WebSpellCheckerDialog Dialog
		{
			get
			{
				// Throws InvalidCastException if the designer is attached to any other component
				// type.
				return (WebSpellCheckerDialog)this.Component;
			}
		}
		/// <summary>
		/// Builds a style block with one class rule per parsed style, prefixing relative url(...)
		/// values with the stylesheet directory so images resolve at design time.
		/// </summary>
		private string GetParsedCSS( WebSpellCheckerDialog dialog )
		{
			StringBuilder sb = new StringBuilder();

			if ( dialog.ParsedStyles != null )
			{
				string styleSheetFilePath = dialog.StyleSheetDirectory;
				sb.Append( "<style type='text/css'>\n" );
				for ( int i = 0; i < dialog.ParsedStyles.Count; i++ )
				{
					ParsedStyle style = dialog.ParsedStyles[ i ];
					string styleValue = style.Value;
					// With no stylesheet directory, values are emitted unchanged.
					if ( styleSheetFilePath.Length > 0 )
					{
						int firstUrlIndex = styleValue.IndexOf( "url(" );
						// Only the first url( in a value is examined; it must start past index 6.
						// Example: in "background:url(img/a.gif)", url( is at 11, ")" at 24, no
						// ':' lies between, and the character after url( is 'i', so the directory
						// is inserted there.
						if ( firstUrlIndex > 6 )
						{
							int lastUrlIndex = styleValue.IndexOf( ")", firstUrlIndex );
							if ( lastUrlIndex > firstUrlIndex )
							{
								// A colon inside the url(...) marks it absolute (scheme or drive),
								// so it is left alone, as are root paths starting with '/'.
								if ( styleValue.IndexOf( ":", firstUrlIndex, lastUrlIndex - firstUrlIndex ) < 0 )
								{
									if ( styleValue[ firstUrlIndex + 4 ] != '/' )
									{
										styleValue = styleValue.Insert( firstUrlIndex + 4, styleSheetFilePath );
									}
								}
							}
						}
					}
					
					// An empty ParsedStyles list still yields an empty <style></style> pair; null
					// yields an empty string.
					sb.Append( "." + style.Name + "{" + styleValue + "}\n" );
				}
				sb.Append( "</style>" );
			}
			return sb.ToString();
		}

		public override void Initialize(IComponent component)
		{
			base.Initialize(component);

			// Now set the ViewFlags (see base.GetDesignTimeHtml())
			this.SetViewFlags(ViewFlags.TemplateEditing, true);
		}


		// Using regions list
		public override string GetEditableDesignerRegionContent(EditableDesignerRegion region)
		{
			// Only the region registered in GetDesignTimeHtml is served; any other name returns an
			// empty string.
			if (String.Equals(region.Name, "TemplateArea") == true)
			{
				IDesignerHost host = (IDesignerHost)this.Component.Site.GetService(typeof(IDesignerHost));
				if (host != null)
				{
					ITemplate template = null;
					template = this.Dialog.Template; 

					if (template != null)
					{
						WebSpellCheckerDialog dialog = (WebSpellCheckerDialog)this.Component;
						string text = ControlPersister.PersistTemplate(template, host);
						string s = dialog.GetStyleString(dialog.BadWordStyle);
						const string badWordPlaceholderText = "BadWordStyle";
						string badWordTemplate = @"<span class='igspell_BadWord' contenteditable='false' style='height:1px; " + s + "'>" + badWordPlaceholderText + "</span>";

						// Example: <div id='documentTextPanel'> becomes <div
						// id='documentTextPanel' contenteditable='false'> followed by the bad-word
						// span, so the panel shows the current bad-word style without being
						// editable.
						int startIndex = text.IndexOf("documentTextPanel");
						if (startIndex != -1)
						{
							int index = text.IndexOf(">", startIndex);
							if (index != -1)
							{
								text = text.Insert(index + 1, badWordTemplate); 

								// The attribute goes in before the ">", and the bad-word span
								// inserted at index + 1 shifts right, so the order of these two
								// inserts matters.
								text = text.Insert(index, @" contenteditable='false'");
							}
						}

						return text;
					}
				}
			}
			return string.Empty;
		}

		public override void SetEditableDesignerRegionContent(EditableDesignerRegion region, string content)
		{
			if (String.Equals(region.Name, "TemplateArea") == true)
			{
				// Clearing the region removes the template entirely.
				if (content == null || content.Length == 0)
				{
					this.Dialog.Template = null; 
					return;
				}

				// Use ControlParser to parse template editing persisted content back into ITemplate instance.
				IDesignerHost host = (IDesignerHost)this.Component.Site.GetService(typeof(IDesignerHost));
				if (host != null)
				{
					// The document panel's injected span and the contenteditable attribute
					// added for editing are stripped here.
					string edittedContent = content;
					WebSpellCheckerDialog dialog = (WebSpellCheckerDialog)this.Component;
					string s = dialog.GetStyleString(dialog.BadWordStyle);
					const string badWordPlaceholderText = "BadWordStyle";
					string badWordTemplate = @"<span class='igspell_BadWord' contenteditable='false' style='height:1px; " + s + "'>" + badWordPlaceholderText + "</span>";

					// Remove the artificial BadWordStyle tag
					int startIndex = edittedContent.IndexOf("documentTextPanel");
					if (startIndex != -1)
					{
						int index = edittedContent.IndexOf(">", startIndex);

						// The first "</div>" after the panel's ">" marks the end of the injected
						// span; if either index is missing, no stripping is done.
						int tagClosingIndex = index == -1 ? -1 : edittedContent.IndexOf("</div>", index);

						// Everything between the panel's opening ">" and the next "</div>" is
						// dropped, which removes the span that GetEditableDesignerRegionContent
						// added. Any other content in that range is dropped too.
						if (tagClosingIndex != -1)
						{
							edittedContent = edittedContent.Remove(index + 1, tagClosingIndex - index - 1);
							const string editable = " contenteditable='false'";
							// After the Remove, index still points at the panel's ">", so the
							// attribute, if present, ends exactly there and is removed by ordinal
							// comparison.
							if (index >= editable.Length && string.CompareOrdinal(edittedContent, index - editable.Length, editable, 0, editable.Length) == 0)
								edittedContent = edittedContent.Remove(index - editable.Length, editable.Length);
						}
					}

					// The template is replaced only when parsing yields one; otherwise the old
					// template stays.
					ITemplate template = ControlParser.ParseTemplate(host, edittedContent);
					if (template != null)
					{
						this.Dialog.Template = template;
					}
				}
			}
		}


		public override string GetDesignTimeHtml()
		{
			if (this._calledInternally)
                return base.GetDesignTimeHtml();

			return this.GetDesignTimeHtml(new DesignerRegionCollection());
		}


		// Using regions list
		public override string GetDesignTimeHtml(DesignerRegionCollection regions)
		{
			// Construct the region and add it to the list.
			// This needs to be done before calling to the base class
			EditableDesignerRegion templateRegion = new EditableDesignerRegion(this, "TemplateArea", false);
			// The region must be in the collection before the base call, which renders the region
			// markers from it.
			regions.Add(templateRegion);

            this._calledInternally = true;
			string htmlText = base.GetDesignTimeHtml(regions);
            this._calledInternally = false;
			
			WebSpellCheckerDialog dialog = (WebSpellCheckerDialog) this.Component;
			// CheckForCssStyleSheet runs only when the name or directory changed since the last
			// render, and the new values are recorded first.
			if ( this.currentStyleSheetFileName != dialog.StyleSheetFileName || this.currentStyleSheetFileDir != dialog.StyleSheetDirectory )
			{
				this.currentStyleSheetFileDir = dialog.StyleSheetDirectory;
				this.currentStyleSheetFileName = dialog.StyleSheetFileName;
				dialog.CheckForCssStyleSheet();
			}
			// Construct html too because we want to see the CSS styles in design mode
			StringBuilder sb = new StringBuilder();
			sb.Append( htmlText + "\n" );
			sb.Append( this.GetParsedCSS( dialog ) );
			htmlText = sb.ToString();

			// With no template, the dialog's current child controls are persisted to markup,
			// cleared, and reparsed as the template; any failure is swallowed so rendering still
			// returns HTML.
			if (null == dialog.Template)
			{
				// This is a workaround until the method conversion works correctly
				// we should rest the control tree, so we can parse the template correctly
				// Persist the constrols
				try
				{
					IDesignerHost host = (IDesignerHost)this.Component.Site.GetService(typeof(IDesignerHost));
					StringBuilder outputBuilder = new StringBuilder();
					StringWriter outputWriter = new StringWriter(outputBuilder);
					for (int i = 0; i < dialog.Controls.Count; i++)
					{
						ControlPersister.PersistControl(outputWriter, dialog.Controls[i], host);
					}
					dialog.Controls.Clear();
					

					string designTimeTemplate = outputBuilder.ToString();
					// Remove all innerhtml attributes

					int oIndex;
					// Each pass removes one attribute from its name through the second following
					// quote, e.g. innerhtml="abc" disappears whole.
					while ((oIndex = designTimeTemplate.IndexOf("innerhtml")) != -1)
					{
						int oIndex1 = designTimeTemplate.IndexOf('"', oIndex);
						oIndex1 = designTimeTemplate.IndexOf('"',(oIndex1 + 1));
						designTimeTemplate = designTimeTemplate.Remove(oIndex, (oIndex1 - oIndex + 1));
					}
					dialog.Template = ControlParser.ParseTemplate(host, designTimeTemplate);
				}
				catch {}
			}

			// Placeholder tokens in the rendered markup are swapped for embedded image resource
			// URLs so the design view shows the backgrounds.
			htmlText = htmlText.Replace( "WRAPPER_CSS_URL", dialog.Page.ClientScript.GetWebResourceUrl( dialog.GetType(), "Infragistics.WebUI.WebSpellChecker.Images.page_bg.jpg" ) );
			htmlText = htmlText.Replace( "BUTTON_CSS_URL", dialog.Page.ClientScript.GetWebResourceUrl( dialog.GetType(), "Infragistics.WebUI.WebSpellChecker.Images.button_bg.jpg" ) );
			htmlText = htmlText.Replace( "BUTTON_HOVER_CSS_URL", dialog.Page.ClientScript.GetWebResourceUrl( dialog.GetType(), "Infragistics.WebUI.WebSpellChecker.Images.button_hover.jpg" ) );
			
			return htmlText;
		}


		DesignerActionListCollection _ActionLists;
		public override DesignerActionListCollection ActionLists
		{
			get
			{
				// Created once per designer and cached, binding the quick-design verb to
				// OnQuickDesignClick.
				if ( _ActionLists == null )
				{

					_ActionLists = new DesignerActionListCollection( new DesignerActionList[] 
					{
						 new WebSpellCheckerDialogActionList( 
						 this.Component, 
						 new EventHandler( this.OnQuickDesignClick), this),
					} );
				}
				return _ActionLists;
			}
		} // ActionLists

		internal class WebSpellCheckerDialogActionList : Infragistics.WebUI.Design.DesignerBaseDesignerActionList 
		{
			private WebSpellCheckerDialogDesigner _dialogDesigner;

			public WebSpellCheckerDialogActionList(IComponent component, EventHandler onQuickDesign, WebSpellCheckerDialogDesigner designer):base(component, onQuickDesign) 
			{
				_dialogDesigner = designer;
			}

	
			public override DesignerActionItemCollection GetSortedActionItems()
			{
				// Keeps the base ordering unchanged; the stored designer reference is not used
				// here.
				return base.GetSortedActionItems();
			}
		} // WebSpellCheckerDialogActionList
	}
}
