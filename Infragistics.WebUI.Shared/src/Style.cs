using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// The mouse cursor a style shows.
	/// </summary>
	public enum Cursors
	{
		/// <summary>No cursor is written.</summary>
		NotSet,
		/// <summary>auto</summary>
		Auto,
		/// <summary>crosshair</summary>
		Crosshair,
		/// <summary>default</summary>
		Default,
		/// <summary>hand (pointer)</summary>
		Hand,
		/// <summary>help</summary>
		Help,
		/// <summary>move</summary>
		Move,
		/// <summary>text</summary>
		Text,
		/// <summary>wait</summary>
		Wait,
	}

	/// <summary>
	/// A boolean that may be left to its default.
	/// </summary>
	public enum DefaultableBoolean
	{
		/// <summary>The default applies.</summary>
		Default,
		/// <summary>False.</summary>
		False,
		/// <summary>True.</summary>
		True,
	}

	/// <summary>
	/// Four sides of a box, kept in the view state of the style that owns them.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class BoxSides
	{
		private readonly Style owner;
		private readonly string prefix;

		internal BoxSides(Style owner, string prefix)
		{
			this.owner = owner;
			this.prefix = prefix;
		}

		internal Unit GetSide(string side)
		{
			object o = this.owner.GetState(this.prefix + side);
			return o == null ? Unit.Empty : (Unit)o;
		}

		internal void SetSide(string side, Unit value)
		{
			this.owner.SetState(this.prefix + side, value.IsEmpty ? null : (object)value);
		}

		/// <summary>Top side.</summary>
		[DefaultValue(typeof(Unit), ""), NotifyParentProperty(true)]
		public Unit Top { get { return GetSide("Top"); } set { SetSide("Top", value); } }
		/// <summary>Left side.</summary>
		[DefaultValue(typeof(Unit), ""), NotifyParentProperty(true)]
		public Unit Left { get { return GetSide("Left"); } set { SetSide("Left", value); } }
		/// <summary>Right side.</summary>
		[DefaultValue(typeof(Unit), ""), NotifyParentProperty(true)]
		public Unit Right { get { return GetSide("Right"); } set { SetSide("Right", value); } }
		/// <summary>Bottom side.</summary>
		[DefaultValue(typeof(Unit), ""), NotifyParentProperty(true)]
		public Unit Bottom { get { return GetSide("Bottom"); } set { SetSide("Bottom", value); } }

		internal void AppendCss(StringBuilder css, string property)
		{
			AppendUnit(css, property + "-top", Top);
			AppendUnit(css, property + "-left", Left);
			AppendUnit(css, property + "-right", Right);
			AppendUnit(css, property + "-bottom", Bottom);
		}

		internal static void AppendUnit(StringBuilder css, string name, Unit value)
		{
			if (!value.IsEmpty)
				css.Append(name).Append(':').Append(value.ToString(CultureInfo.InvariantCulture)).Append(';');
		}

		/// <summary>Empty, so the designer shows no text for the box.</summary>
		public override string ToString()
		{
			return string.Empty;
		}
	}

	/// <summary>
	/// The padding of a <see cref="Style"/>.
	/// </summary>
	public class Padding : BoxSides
	{
		internal Padding(Style owner) : base(owner, "Padding") { }
	}

	/// <summary>
	/// The margin of a <see cref="Style"/>.
	/// </summary>
	public class Margin : BoxSides
	{
		internal Margin(Style owner) : base(owner, "Margin") { }
	}

	/// <summary>
	/// Colors and widths of each border side of a <see cref="Style"/>.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class BorderDetails
	{
		private readonly Style owner;

		internal BorderDetails(Style owner)
		{
			this.owner = owner;
		}

		private Color GetColor(string side)
		{
			object o = this.owner.GetState("BorderColor" + side);
			return o == null ? Color.Empty : (Color)o;
		}

		private void SetColor(string side, Color value)
		{
			this.owner.SetState("BorderColor" + side, value.IsEmpty ? null : (object)value);
		}

		private Unit GetWidth(string side)
		{
			object o = this.owner.GetState("BorderWidth" + side);
			return o == null ? Unit.Empty : (Unit)o;
		}

		private void SetWidth(string side, Unit value)
		{
			this.owner.SetState("BorderWidth" + side, value.IsEmpty ? null : (object)value);
		}

		/// <summary>Color of the top border.</summary>
		[DefaultValue(typeof(Color), ""), NotifyParentProperty(true)]
		public Color ColorTop { get { return GetColor("Top"); } set { SetColor("Top", value); } }
		/// <summary>Color of the left border.</summary>
		[DefaultValue(typeof(Color), ""), NotifyParentProperty(true)]
		public Color ColorLeft { get { return GetColor("Left"); } set { SetColor("Left", value); } }
		/// <summary>Color of the right border.</summary>
		[DefaultValue(typeof(Color), ""), NotifyParentProperty(true)]
		public Color ColorRight { get { return GetColor("Right"); } set { SetColor("Right", value); } }
		/// <summary>Color of the bottom border.</summary>
		[DefaultValue(typeof(Color), ""), NotifyParentProperty(true)]
		public Color ColorBottom { get { return GetColor("Bottom"); } set { SetColor("Bottom", value); } }
		/// <summary>Width of the top border.</summary>
		[DefaultValue(typeof(Unit), ""), NotifyParentProperty(true)]
		public Unit WidthTop { get { return GetWidth("Top"); } set { SetWidth("Top", value); } }
		/// <summary>Width of the left border.</summary>
		[DefaultValue(typeof(Unit), ""), NotifyParentProperty(true)]
		public Unit WidthLeft { get { return GetWidth("Left"); } set { SetWidth("Left", value); } }
		/// <summary>Width of the right border.</summary>
		[DefaultValue(typeof(Unit), ""), NotifyParentProperty(true)]
		public Unit WidthRight { get { return GetWidth("Right"); } set { SetWidth("Right", value); } }
		/// <summary>Width of the bottom border.</summary>
		[DefaultValue(typeof(Unit), ""), NotifyParentProperty(true)]
		public Unit WidthBottom { get { return GetWidth("Bottom"); } set { SetWidth("Bottom", value); } }

		internal void AppendCss(StringBuilder css)
		{
			foreach (string side in new string[] { "Top", "Left", "Right", "Bottom" })
			{
				Color color = GetColor(side);
				if (!color.IsEmpty)
					css.Append("border-").Append(side.ToLowerInvariant()).Append("-color:").Append(ColorTranslator.ToHtml(color)).Append(';');
				BoxSides.AppendUnit(css, "border-" + side.ToLowerInvariant() + "-width", GetWidth(side));
			}
		}

		/// <summary>Empty, so the designer shows no text for the details.</summary>
		public override string ToString()
		{
			return string.Empty;
		}
	}

	/// <summary>
	/// A web style with padding, margin, per-side borders, a background image, a cursor and free CSS
	/// rules besides the properties of <see cref="System.Web.UI.WebControls.Style"/>.
	/// </summary>
	public class Style : System.Web.UI.WebControls.Style
	{
		// The view state keys of the properties this class adds.
		private static readonly string[] ownKeys = {
			"BackgroundImage", "CustomRules", "Cursor",
			"PaddingTop", "PaddingLeft", "PaddingRight", "PaddingBottom",
			"MarginTop", "MarginLeft", "MarginRight", "MarginBottom",
			"BorderColorTop", "BorderColorLeft", "BorderColorRight", "BorderColorBottom",
			"BorderWidthTop", "BorderWidthLeft", "BorderWidthRight", "BorderWidthBottom" };

		private Padding padding;
		private Margin margin;
		private BorderDetails borderDetails;
		private object designerOwner;
		private string designerProperty;

		// Class names given to the style by the control or the style repository that writes it.
		internal string InternalClassName;
		internal string InternalDefaultClassName;

		/// <summary>
		/// The classes an element of the style is written with: its CssClass, the default class the
		/// control gave it and the class of its rule in the page's style block, in that order.
		/// </summary>
		public string ClassNames()
		{
			StringBuilder names = new StringBuilder(this.CssClass);
			foreach (string name in new string[] { this.InternalDefaultClassName, this.InternalClassName })
			{
				if (string.IsNullOrEmpty(name))
					continue;
				if (names.Length > 0)
					names.Append(' ');
				names.Append(name);
			}
			return names.ToString();
		}

		/// <summary>
		/// Creates an empty style.
		/// </summary>
		public Style() : base()
		{
		}

		/// <summary>
		/// Creates an empty style that tracks its view state from the start when
		/// <paramref name="trackViewState"/> is set.
		/// </summary>
		public Style(bool trackViewState) : base()
		{
			if (trackViewState)
				this.TrackViewState();
		}

		internal object GetState(string key)
		{
			return this.ViewState[key];
		}

		internal void SetState(string key, object value)
		{
			if (value == null)
				this.ViewState.Remove(key);
			else
				this.ViewState[key] = value;
			if (this.designerOwner != null)
				UpdateDesigner(this.designerOwner, this.designerProperty);
		}

		/// <summary>URL of the background image; "" when unset.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string BackgroundImage
		{
			get { object o = GetState("BackgroundImage"); return o == null ? string.Empty : (string)o; }
			set { SetState("BackgroundImage", string.IsNullOrEmpty(value) ? null : value); }
		}

		/// <summary>CSS rules written as they are after the other attributes; "" when unset.</summary>
		[DefaultValue(""), NotifyParentProperty(true)]
		public string CustomRules
		{
			get { object o = GetState("CustomRules"); return o == null ? string.Empty : (string)o; }
			set { SetState("CustomRules", string.IsNullOrEmpty(value) ? null : value); }
		}

		/// <summary>The mouse cursor.</summary>
		[DefaultValue(Cursors.NotSet), NotifyParentProperty(true)]
		public Cursors Cursor
		{
			get { object o = GetState("Cursor"); return o == null ? Cursors.NotSet : (Cursors)o; }
			set { SetState("Cursor", value == Cursors.NotSet ? null : (object)value); }
		}

		/// <summary>The padding of each side.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true), PersistenceMode(PersistenceMode.Attribute)]
		public Padding Padding
		{
			get { return this.padding ?? (this.padding = new Padding(this)); }
		}

		/// <summary>The margin of each side.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true), PersistenceMode(PersistenceMode.Attribute)]
		public Margin Margin
		{
			get { return this.margin ?? (this.margin = new Margin(this)); }
		}

		/// <summary>Color and width of each border side.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true), PersistenceMode(PersistenceMode.Attribute)]
		public BorderDetails BorderDetails
		{
			get { return this.borderDetails ?? (this.borderDetails = new BorderDetails(this)); }
		}

		/// <summary>True when neither the base properties nor the added ones are set.</summary>
		public override bool IsEmpty
		{
			get
			{
				if (!base.IsEmpty)
					return false;
				foreach (string key in ownKeys)
					if (this.ViewState[key] != null)
						return false;
				return true;
			}
		}

		/// <summary>
		/// True when the style has any property set.
		/// </summary>
		public static bool HasData(System.Web.UI.WebControls.Style style)
		{
			return style != null && !style.IsEmpty;
		}

		/// <summary>
		/// Copies the set properties of <paramref name="s"/> over this style's.
		/// </summary>
		public override void CopyFrom(System.Web.UI.WebControls.Style s)
		{
			base.CopyFrom(s);
			Style from = s as Style;
			if (from == null || from == this)
				return;
			foreach (string key in ownKeys)
			{
				object o = from.ViewState[key];
				if (o != null)
					this.ViewState[key] = o;
			}
		}

		/// <summary>
		/// Takes the properties of <paramref name="s"/> that are set there and not here.
		/// </summary>
		public override void MergeWith(System.Web.UI.WebControls.Style s)
		{
			base.MergeWith(s);
			Style from = s as Style;
			if (from == null || from == this)
				return;
			foreach (string key in ownKeys)
			{
				object o = from.ViewState[key];
				if (o != null && this.ViewState[key] == null)
					this.ViewState[key] = o;
			}
		}

		/// <summary>
		/// Clears every property.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			foreach (string key in ownKeys)
				this.ViewState.Remove(key);
		}

		/// <summary>
		/// Adds the added properties to the CSS attributes the style writes.
		/// </summary>
		protected override void FillStyleAttributes(CssStyleCollection attributes, IUrlResolutionService urlResolver)
		{
			base.FillStyleAttributes(attributes, urlResolver);
			string image = this.BackgroundImage;
			if (image.Length > 0)
				attributes.Add("background-image", "url(" + (urlResolver == null ? image : urlResolver.ResolveClientUrl(image)) + ")");
			if (this.Cursor != Cursors.NotSet)
				attributes.Add("cursor", CursorName(this.Cursor));
			StringBuilder css = new StringBuilder();
			this.Padding.AppendCss(css, "padding");
			this.Margin.AppendCss(css, "margin");
			this.BorderDetails.AppendCss(css);
			css.Append(this.CustomRules);
			foreach (string rule in css.ToString().Split(';'))
			{
				int colon = rule.IndexOf(':');
				if (colon > 0)
					attributes[rule.Substring(0, colon).Trim()] = rule.Substring(colon + 1).Trim();
			}
		}

		// The CSS name of a cursor ("pointer" for Hand).
		private static string CursorName(Cursors cursor)
		{
			return cursor == Cursors.Hand ? "pointer" : cursor.ToString().ToLowerInvariant();
		}

		/// <summary>
		/// Makes every later change of the style tell the designer that the owner's property changed.
		/// </summary>
		public void SetDesignerOwner(Control owner, string propertyName)
		{
			this.designerOwner = owner;
			this.designerProperty = propertyName;
		}

		/// <summary>
		/// Tells the designer hosting <paramref name="owner"/> that its property changed, so the
		/// design surface and the page source are updated. Does nothing outside a designer.
		/// </summary>
		public static void UpdateDesigner(object owner, string propertyName)
		{
			IComponent component = owner as IComponent;
			ISite site = component == null ? null : component.Site;
			if (site == null || !site.DesignMode)
				return;
			IComponentChangeService changes = site.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			if (changes == null)
				return;
			PropertyDescriptor property = propertyName == null ? null : TypeDescriptor.GetProperties(owner)[propertyName];
			changes.OnComponentChanged(owner, property, null, null);
		}
	}
}
