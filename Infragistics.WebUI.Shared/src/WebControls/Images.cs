using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.WebControls
{
	/// <summary>
	/// A control that resolves image URLs against its image directory and its web resources.
	/// </summary>
	public interface IProvideImageDirectoryResolution
	{
		/// <summary>The client URL of the image directory, ending in '/'.</summary>
		string ImageDirectoryResolved { get; }
		/// <summary>The client URL of an image named relative to the image directory.</summary>
		string ResolveImageUrl(string url);
		/// <summary>The URL of an image embedded in the control's assembly.</summary>
		string ResolveImageResourceUrl(string path);
		/// <summary>The URL of an image embedded in the type's assembly.</summary>
		string ResolveImageResourceUrl(Type type, string path);
	}

	/// <summary>
	/// An image URL and alternate text kept in view state, with defaults that are not persisted,
	/// written as an img tag.
	/// </summary>
	public class SimpleImage : WebComponentBase
	{
		private readonly IProvideImageDirectoryResolution resolver;
		private string defaultUrl = string.Empty;
		private string defaultAlternateText = string.Empty;

		/// <summary>Creates an image without URL resolution.</summary>
		public SimpleImage() : this(null, false)
		{
		}

		/// <summary>Creates an image whose URL the provider resolves (may be null).</summary>
		public SimpleImage(IProvideImageDirectoryResolution resolver) : this(resolver, false)
		{
		}

		/// <summary>Creates an image that tracks its view state from the start when asked.</summary>
		public SimpleImage(IProvideImageDirectoryResolution resolver, bool isTrackingViewState)
		{
			this.resolver = resolver;
			if (isTrackingViewState)
				this.TrackViewState();
		}

		/// <summary>The image URL; <see cref="DefaultUrl"/> when unset.</summary>
		[NotifyParentProperty(true), UrlProperty]
		public string Url
		{
			get { object o = this.ViewState["Url"]; return o == null ? this.defaultUrl : (string)o; }
			set { this.ViewState["Url"] = value; }
		}

		/// <summary>The alternate text; <see cref="DefaultAlternateText"/> when unset.</summary>
		[NotifyParentProperty(true)]
		public string AlternateText
		{
			get { object o = this.ViewState["AlternateText"]; return o == null ? this.defaultAlternateText : (string)o; }
			set { this.ViewState["AlternateText"] = value; }
		}

		/// <summary>The URL used while <see cref="Url"/> is unset; not persisted.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string DefaultUrl
		{
			get { return this.defaultUrl; }
			set { this.defaultUrl = value ?? string.Empty; }
		}

		/// <summary>The alternate text used while <see cref="AlternateText"/> is unset; not persisted.</summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string DefaultAlternateText
		{
			get { return this.defaultAlternateText; }
			set { this.defaultAlternateText = value ?? string.Empty; }
		}

		/// <summary>True when the URL differs from its default.</summary>
		protected bool ShouldSerializeUrl()
		{
			object o = this.ViewState["Url"];
			return o != null && (string)o != this.defaultUrl;
		}

		/// <summary>True when the alternate text differs from its default.</summary>
		protected bool ShouldSerializeAlternateText()
		{
			object o = this.ViewState["AlternateText"];
			return o != null && (string)o != this.defaultAlternateText;
		}

		/// <summary>Restores the default URL.</summary>
		public void ResetUrl() { this.ViewState.Remove("Url"); }

		/// <summary>Restores the default alternate text.</summary>
		public void ResetAlternateText() { this.ViewState.Remove("AlternateText"); }

		/// <summary>True when any value differs from its default.</summary>
		public virtual bool ShouldSerialize()
		{
			return this.ShouldSerializeUrl() || this.ShouldSerializeAlternateText();
		}

		/// <summary>True when the image has no URL.</summary>
		public virtual bool IsEmpty()
		{
			return this.Url.Length == 0;
		}

		/// <summary>Restores every default.</summary>
		public virtual void Reset()
		{
			this.ResetUrl();
			this.ResetAlternateText();
		}

		/// <summary>The client URL of the image.</summary>
		internal string ResolvedUrl
		{
			get
			{
				string url = this.Url;
				if (url.Length == 0 || this.resolver == null)
					return url;
				return this.resolver.ResolveImageUrl(url);
			}
		}

		/// <summary>Writes the image as an img tag; nothing when it has no URL.</summary>
		public virtual void Render(HtmlTextWriter writer)
		{
			if (this.IsEmpty())
				return;
			writer.AddAttribute(HtmlTextWriterAttribute.Src, this.ResolvedUrl);
			writer.AddAttribute(HtmlTextWriterAttribute.Alt, this.AlternateText);
			this.OnRenderAdditionalProperties(writer);
			writer.RenderBeginTag(HtmlTextWriterTag.Img);
			writer.RenderEndTag();
		}

		/// <summary>Adds further attributes to the img tag before it is written.</summary>
		protected virtual void OnRenderAdditionalProperties(HtmlTextWriter writer)
		{
		}

	}

	/// <summary>
	/// An image with a height and a width.
	/// </summary>
	public class Image : SimpleImage
	{
		/// <summary>Creates an image without URL resolution.</summary>
		public Image() : base()
		{
		}

		/// <summary>Creates an image whose URL the provider resolves (may be null).</summary>
		public Image(IProvideImageDirectoryResolution resolver, bool isTrackingViewState) : base(resolver, isTrackingViewState)
		{
		}

		/// <summary>The image height.</summary>
		[NotifyParentProperty(true), DefaultValue(typeof(Unit), "")]
		public Unit Height
		{
			get { object o = this.ViewState["Height"]; return o == null ? Unit.Empty : (Unit)o; }
			set { this.ViewState["Height"] = value; }
		}

		/// <summary>The image width.</summary>
		[NotifyParentProperty(true), DefaultValue(typeof(Unit), "")]
		public Unit Width
		{
			get { object o = this.ViewState["Width"]; return o == null ? Unit.Empty : (Unit)o; }
			set { this.ViewState["Width"] = value; }
		}

		/// <summary>True when any value differs from its default.</summary>
		public override bool ShouldSerialize()
		{
			return base.ShouldSerialize() || !this.Height.IsEmpty || !this.Width.IsEmpty;
		}

		/// <summary>Restores every default.</summary>
		public override void Reset()
		{
			base.Reset();
			this.ViewState.Remove("Height");
			this.ViewState.Remove("Width");
		}

		/// <summary>Adds the height and width.</summary>
		protected override void OnRenderAdditionalProperties(HtmlTextWriter writer)
		{
			base.OnRenderAdditionalProperties(writer);
			if (!this.Height.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Height, this.Height.ToString());
			if (!this.Width.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width, this.Width.ToString());
		}
	}

	/// <summary>
	/// The background image of a style: its URL is the style's BackgroundImage.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class SimpleBackgroundImage : IStateManager
	{
		private readonly Infragistics.WebUI.Shared.Style style;

		/// <summary>
		/// Creates the background image of the style; the style writes the URL, so the resolver is
		/// not needed here.
		/// </summary>
		public SimpleBackgroundImage(IProvideImageDirectoryResolution resolver, Infragistics.WebUI.Shared.Style style)
		{
			this.style = style;
		}

		/// <summary>The image URL.</summary>
		[NotifyParentProperty(true), DefaultValue(""), UrlProperty]
		public string Url
		{
			get { return this.style.BackgroundImage; }
			set { this.style.BackgroundImage = value; }
		}

		/// <summary>True when the style has a background image.</summary>
		public bool ShouldSerialize()
		{
			return this.Url.Length > 0;
		}

		/// <summary>Removes the background image.</summary>
		public void Reset()
		{
			this.Url = string.Empty;
		}

		/// <summary>Empty, so the designer shows no text for the image.</summary>
		public override string ToString()
		{
			return string.Empty;
		}

		// The URL lives in the style's view state, saved with the style.
		bool IStateManager.IsTrackingViewState { get { return ((IStateManager)this.style).IsTrackingViewState; } }
		void IStateManager.TrackViewState() { }
		object IStateManager.SaveViewState() { return null; }
		void IStateManager.LoadViewState(object state) { }
	}
}

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// URLs of the images every control shares.
	/// </summary>
	public static class ImageUrls
	{
		/// <summary>The embedded progress indicator image.</summary>
		internal const string ProgressIndicatorResource = "Infragistics.WebUI.Shared.Images.ig_progressIndicator.gif";

		/// <summary>The URL of the progress indicator image on the page.</summary>
		public static string getProgressIndicatorImage(Page page)
		{
			return page.ClientScript.GetWebResourceUrl(typeof(ImageUrls), ProgressIndicatorResource);
		}
	}
}
