using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Xml;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.WebControls;

[assembly: WebResource(Infragistics.WebUI.WebSpellChecker.AssemblyRef.ResWebSpellCheckerJavaScript, "text/javascript")]
[assembly: WebResource(Infragistics.WebUI.WebSpellChecker.AssemblyRef.ResWebSpellCheckerDialogJavaScript, "text/javascript")]
[assembly: WebResource(Infragistics.WebUI.WebSpellChecker.AssemblyRef.ResDialogCssDefault, "text/css")]
[assembly: WebResource(Infragistics.WebUI.WebSpellChecker.AssemblyRef.ResBackgroundImage, "image/jpeg")]
[assembly: WebResource(Infragistics.WebUI.WebSpellChecker.AssemblyRef.ResButtonBackgroundImage, "image/jpeg")]
[assembly: WebResource(Infragistics.WebUI.WebSpellChecker.AssemblyRef.ResButtonHoverImage, "image/jpeg")]

namespace Infragistics.WebUI.Shared
{
	internal static class Utilities
	{
		/// <summary>The assembly's version, which the licence attribute reads.</summary>
		internal const string AssemblyVersion = "6.3.20063.53";
	}
}

namespace Infragistics.WebUI.WebSpellChecker
{
	/// <summary>
	/// Ties a text control and a button of the page to the spell-check dialog page: the client object
	/// opens <see cref="WebSpellCheckerDialogPage"/> with the text and the options, and writes the
	/// checked text back. When it posts the page back, <see cref="SpellCheckComplete"/> is raised
	/// with the text before and after the check.
	/// </summary>
	[DefaultProperty("TextComponentId")]
	[DefaultEvent("SpellCheckComplete")]
	[ToolboxData("<{0}:WebSpellChecker runat=server></{0}:WebSpellChecker>")]
	[ParseChildren(true), PersistChildren(false)]
	public class WebSpellChecker : SmartWebControl
	{
		private const string SettingsId = "Settings";
		private const string AutoPostBackFlagsId = "AutoPostBackFlags";
		private const string ClientSideEventsId = "ClientSideEvents";
		private const string SpellCheckCompleteEvent = "SpellCheckComplete";
		private static readonly object EventSpellCheckComplete = new object();

		private Control textComponent;
		private Control button;
		private string uncheckedText = string.Empty;
		private string checkedText = string.Empty;

		/// <summary>Creates the spell checker with the default options.</summary>
		public WebSpellChecker()
		{
			this.clientScriptRegisterKey = "ig_spellchecker";
			this.javaScriptFile = "ig_spellchecker.js";
			this.resourceJavaScript = AssemblyRef.ResWebSpellCheckerJavaScript;
			// The option objects exist before view state or posted state is loaded into them.
			Settings settings = new Settings(this);
			this.SetSubObject(SettingsId, settings);
			settings.SpellOptions.PerformanceOptions.ToString();
			settings.DialogOptions.ToString();
			this.SetSubObject(AutoPostBackFlagsId, new AutoPostBackFlags());
			this.SetSubObject(ClientSideEventsId, new WebSpellCheckerClientEvents(this, false));
		}

		internal Settings Settings { get { return (Settings)this.GetSubObject(SettingsId); } }

		/// <summary>The options of the check.</summary>
		[LocalizedDescription("LD_WebSpellChecker_P_SpellOptions"), LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
		public SpellOptions SpellOptions { get { return this.Settings.SpellOptions; } }

		/// <summary>The options of the dialog window.</summary>
		[LocalizedDescription("LD_WebSpellChecker_P_DialogOptions"), LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
		public DialogOptions DialogOptions { get { return this.Settings.DialogOptions; } }

		/// <summary>The client events that post the page back.</summary>
		[LocalizedDescription("LD_WebSpellChecker_P_AutoPostBackFlags"), LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
		public AutoPostBackFlags AutoPostBackFlags { get { return (AutoPostBackFlags)this.GetSubObject(AutoPostBackFlagsId); } }

		/// <summary>The client-side handlers of the spell checker's events.</summary>
		[LocalizedDescription("LD_WebSpellChecker_P_ClientSideEvents"), LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
		public WebSpellCheckerClientEvents ClientSideEvents { get { return (WebSpellCheckerClientEvents)this.GetSubObject(ClientSideEventsId); } }

		/// <summary>The ID of the control whose text is checked.</summary>
		[LocalizedDescription("LD_WebSpellChecker_P_TextComponentId"), LocalizedCategory("LC_Behavior"), DefaultValue("")]
		public string TextComponentId
		{
			get { return this.GetValue("TextComponentId", string.Empty); }
			set { this.SetValue("TextComponentId", value); this.textComponent = null; }
		}

		/// <summary>The ID of the button that starts the check.</summary>
		[LocalizedDescription("LD_WebSpellChecker_P_ButtonId"), LocalizedCategory("LC_Behavior"), DefaultValue("")]
		public string ButtonId
		{
			get { return this.GetValue("ButtonId", string.Empty); }
			set { this.SetValue("ButtonId", value); this.button = null; }
		}

		/// <summary>The URL of the page holding the WebSpellCheckerDialog.</summary>
		[LocalizedDescription("LD_WebSpellChecker_P_WebSpellCheckerDialogPage"), LocalizedCategory("LC_DirectoriesAndFiles"), DefaultValue("")]
		public string WebSpellCheckerDialogPage
		{
			get { return this.GetValue("WebSpellCheckerDialogPage", string.Empty); }
			set { this.SetValue("WebSpellCheckerDialogPage", value); }
		}

		/// <summary>The file of the user's own words; "" for none.</summary>
		[LocalizedDescription("LD_WebSpellChecker_P_UserDictionaryFile"), LocalizedCategory("LC_DirectoriesAndFiles"), DefaultValue("")]
		public string UserDictionaryFile
		{
			get { return this.GetValue("UserDictionaryFile", string.Empty); }
			set { this.SetValue("UserDictionaryFile", value); }
		}

		/// <summary>The dictionary file; "" for the dictionary of the language.</summary>
		[LocalizedDescription("LD_WebSpellChecker_P_Dictionary"), LocalizedCategory("LC_DirectoriesAndFiles"), DefaultValue("")]
		public string Dictionary
		{
			get { return this.GetValue("Dictionary", string.Empty); }
			set { this.SetValue("Dictionary", value); }
		}

		/// <summary>The control of <see cref="TextComponentId"/>; null until found.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Control TextComponent { get { return this.textComponent; } }

		/// <summary>The control of <see cref="ButtonId"/>; null until found.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Control Button { get { return this.button; } }

		/// <summary>Finds the control of <see cref="TextComponentId"/> on the page.</summary>
		public void EnsureTextComponent()
		{
			if (this.textComponent == null && this.TextComponentId.Length > 0)
				this.textComponent = this.FindControlInPage(this.TextComponentId);
		}

		/// <summary>Finds the control of <see cref="ButtonId"/> on the page.</summary>
		public void EnsureButtonId()
		{
			if (this.button == null && this.ButtonId.Length > 0)
				this.button = this.FindControlInPage(this.ButtonId);
		}

		/// <summary>Occurs when the client posts the page back at the end of a check.</summary>
		[LocalizedDescription("LD_WebSpellChecker_E_SpellCheckComplete"), LocalizedCategory("LC_Action")]
		public event SpellCheckCompleteEventHandler SpellCheckComplete
		{
			add { this.Events.AddHandler(EventSpellCheckComplete, value); }
			remove { this.Events.RemoveHandler(EventSpellCheckComplete, value); }
		}

		/// <summary>Raises <see cref="SpellCheckComplete"/>.</summary>
		protected virtual void OnSpellCheckComplete(FinishedEventArgs e)
		{
			SpellCheckCompleteEventHandler handler = (SpellCheckCompleteEventHandler)this.Events[EventSpellCheckComplete];
			if (handler != null)
				handler(this, e);
		}

		protected override SmartRenderer CreateRenderer()
		{
			return new WebSpellCheckerRenderer(this);
		}

		/// <summary>Registers the scripts and the startup script creating the client object.</summary>
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			if (this.Page != null && !this.IsDesignMode)
				this.renderer.RenderControlCreate(null, "WebSpellChecker");
		}

		/// <summary>Writes the field the client posts its state and events in.</summary>
		protected override void RenderContents(HtmlTextWriter writer)
		{
			this.EnsureRenderer();
			this.renderer.RenderPostDataField(writer);
			base.RenderContents(writer);
		}

		/// <summary>
		/// Keeps the texts of a posted <c>&lt;Event name="SpellCheckComplete" uncheckedText="..."
		/// checkedText="..."/&gt;</c> (values URL-encoded).
		/// </summary>
		protected override void OnLoadPostControlState(XmlNode xmlNode, object targetObject, ArrayList eventList)
		{
			XmlAttribute name = xmlNode.Attributes == null ? null : xmlNode.Attributes["name"];
			if (xmlNode.Name != "Event" || name == null || name.Value != SpellCheckCompleteEvent)
				return;
			XmlAttribute before = xmlNode.Attributes["uncheckedText"];
			XmlAttribute after = xmlNode.Attributes["checkedText"];
			this.uncheckedText = before == null ? string.Empty : HttpUtility.UrlDecode(before.Value);
			this.checkedText = after == null ? string.Empty : HttpUtility.UrlDecode(after.Value);
		}

		protected override void OnRaisePostBackEvent(string eventArgument)
		{
			if (eventArgument == SpellCheckCompleteEvent)
				this.OnSpellCheckComplete(new FinishedEventArgs(this, this.uncheckedText, this.checkedText));
		}
	}
}
