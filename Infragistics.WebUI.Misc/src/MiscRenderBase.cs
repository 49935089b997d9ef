using System;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using Style = Infragistics.WebUI.Shared.Style;

namespace Infragistics.WebUI.Misc
{
	using Infragistics.WebUI.Misc.RenderUtils;

	/// <summary>
	/// Renders a control whose look is kept in CSS classes: each region of the control ("ctl",
	/// "brdr"...) has a class made from the owner's style and may have a default class
	/// ("default_" + region key) under a fixed name. The classes are registered on the page before
	/// rendering, and the regions are written with the names of their classes.
	/// </summary>
	public abstract class MiscRenderBase
	{
		/// <summary>The control rendered.</summary>
		protected WebControl owner;

		private readonly bool isDesignMode;
		private CssStyleClassCollection classes;

		/// <summary>Creates the renderer of <paramref name="owner"/>.</summary>
		protected MiscRenderBase(WebControl owner, bool isDesignMode)
		{
			this.owner = owner;
			this.isDesignMode = isDesignMode;
		}

		/// <summary>True while the owner is on a design surface.</summary>
		public bool IsDesignMode
		{
			get { return this.isDesignMode; }
		}

		/// <summary>
		/// The CSS classes of the owner's regions, made by the mapping methods on first use.
		/// </summary>
		public CssStyleClassCollection Classes
		{
			get
			{
				if (this.classes == null)
				{
					this.classes = new CssStyleClassCollection(this.owner);
					this.CreateDefaultCssRegionMappings();
					this.CreateCssRegionMappings();
				}
				return this.classes;
			}
		}

		/// <summary>Writes the owner's HTML.</summary>
		public abstract void VisitObjects(HtmlTextWriter writer);

		/// <summary>Adjusts the classes to the layout before they are registered.</summary>
		protected internal virtual void PrepareStyleDefaults()
		{
		}

		/// <summary>Adds the classes made from the owner's style.</summary>
		protected virtual void CreateCssRegionMappings()
		{
		}

		/// <summary>Adds the default classes.</summary>
		protected virtual void CreateDefaultCssRegionMappings()
		{
		}

		/// <summary>
		/// The class attribute of a region: its default class, its own class when that holds any
		/// CSS, and the CSS class the user gave in the style; "" for none.
		/// </summary>
		protected virtual string GetResolvedClassNameString(string regionKey)
		{
			StringBuilder names = new StringBuilder();
			CssStyleClass defaultClass = this.Classes["default_" + regionKey];
			if (defaultClass != null)
				names.Append(defaultClass.ClassName);
			CssStyleClass regionClass = this.Classes[regionKey];
			if (regionClass != null)
			{
				Style style = regionClass.GetFilteredStyle();
				if (style != null && CssText(style).Length > 0)
					names.Append(' ').Append(regionClass.ClassName);
				if (style != null && style.CssClass.Length > 0)
					names.Append(' ').Append(style.CssClass);
			}
			return names.ToString().Trim();
		}

		/// <summary>
		/// Registers a rule for each class that holds CSS: in the page's head when it has one, else
		/// as a style block of the form. Default classes are registered once a page.
		/// </summary>
		public void RegisterAllCssClasses()
		{
			Page page = this.owner.Page;
			if (page == null || this.IsDesignMode)
				return;
			foreach (CssStyleClass cssClass in this.Classes)
			{
				Style style = cssClass.GetFilteredStyle();
				string css = style == null ? string.Empty : CssText(style);
				if (css.Length == 0)
					continue;
				string key = "igcss_" + cssClass.ClassName;
				if (page.Items.Contains(key))
					continue;
				page.Items[key] = true;
				if (page.Header != null)
					page.Header.StyleSheet.CreateStyleRule(style, null, "." + cssClass.ClassName);
				else
					page.ClientScript.RegisterClientScriptBlock(typeof(MiscRenderBase), key,
						"<style type=\"text/css\">." + cssClass.ClassName + "{" + css + "}</style>");
			}
		}

		// The CSS declarations the style writes.
		private static string CssText(Style style)
		{
			string css = style.GetStyleAttributes(null).Value;
			return css == null ? string.Empty : css;
		}
	}
}

namespace Infragistics.WebUI.Misc.RenderUtils
{
	/// <summary>
	/// A CSS class made from a style, limited to the style properties named in
	/// <see cref="AttributeList"/>.
	/// </summary>
	public class CssStyleClass
	{
		private string className;
		private readonly string key;
		private readonly bool isDefault;
		private readonly Style style;
		private string[] attributeList;

		/// <summary>
		/// A class whose name is made from the owner's client ID and the key when it is added to a
		/// renderer's classes.
		/// </summary>
		public CssStyleClass(string key, bool isDefault, Style style, string[] attributeList)
			: this(null, key, isDefault, style, attributeList)
		{
		}

		/// <summary>A class named <paramref name="className"/>.</summary>
		public CssStyleClass(string className, string key, bool isDefault, Style style, string[] attributeList)
		{
			this.className = className;
			this.key = key;
			this.isDefault = isDefault;
			this.style = style;
			this.attributeList = attributeList;
		}

		/// <summary>The class name written in the HTML.</summary>
		public string ClassName
		{
			get { return this.className; }
		}

		internal void SetClassName(string name)
		{
			this.className = name;
		}

		/// <summary>The region key the class is found under.</summary>
		public string Key
		{
			get { return this.key; }
		}

		/// <summary>True for a default class, named the same for every control.</summary>
		public bool IsDefault
		{
			get { return this.isDefault; }
		}

		/// <summary>The style the class is made from.</summary>
		public Style Style
		{
			get { return this.style; }
		}

		/// <summary>The style properties the class takes; null for all of them.</summary>
		public string[] AttributeList
		{
			get { return this.attributeList; }
			set { this.attributeList = value; }
		}

		/// <summary>
		/// A copy of the style holding only the set properties named in <see cref="AttributeList"/>;
		/// null when the class has no style.
		/// </summary>
		public Style GetFilteredStyle()
		{
			if (this.style == null)
				return null;
			Style filtered = new Style();
			if (this.attributeList == null)
			{
				filtered.CopyFrom(this.style);
				return filtered;
			}
			foreach (string name in this.attributeList)
				CopyProperty(this.style, filtered, name);
			return filtered;
		}

		// Copies one property when it is set; an object property (Font, Padding, Margin,
		// BorderDetails) by its set sub-properties.
		private static void CopyProperty(Style from, Style to, string name)
		{
			if (name == "Font")
			{
				to.Font.CopyFrom(from.Font);
				return;
			}
			PropertyDescriptor property = TypeDescriptor.GetProperties(from)[name];
			if (property == null)
				return;
			if (!property.IsReadOnly)
			{
				if (property.ShouldSerializeValue(from))
					property.SetValue(to, property.GetValue(from));
				return;
			}
			object source = property.GetValue(from);
			object target = property.GetValue(to);
			foreach (PropertyDescriptor side in TypeDescriptor.GetProperties(source))
				if (!side.IsReadOnly && side.ShouldSerializeValue(source))
					side.SetValue(target, side.GetValue(source));
		}
	}

	/// <summary>
	/// The CSS classes of a renderer, found by region key.
	/// </summary>
	public class CssStyleClassCollection : IEnumerable
	{
		private readonly ArrayList list = new ArrayList();
		private readonly Control owner;

		internal CssStyleClassCollection(Control owner)
		{
			this.owner = owner;
		}

		/// <summary>Adds a class; an unnamed one is named from the owner's client ID and its key.</summary>
		public void Add(CssStyleClass cssClass)
		{
			if (cssClass.ClassName == null)
				cssClass.SetClassName(this.owner.ClientID.Replace("_", string.Empty) + "_" + cssClass.Key);
			this.list.Add(cssClass);
		}

		/// <summary>The class of the region key; null when there is none.</summary>
		public CssStyleClass this[string key]
		{
			get
			{
				foreach (CssStyleClass cssClass in this.list)
					if (cssClass.Key == key)
						return cssClass;
				return null;
			}
		}

		/// <summary>Removes the class of the region key.</summary>
		public void RemoveAt(string key)
		{
			CssStyleClass cssClass = this[key];
			if (cssClass != null)
				this.list.Remove(cssClass);
		}

		/// <summary>The number of classes.</summary>
		public int Count
		{
			get { return this.list.Count; }
		}

		/// <summary>Enumerates the classes.</summary>
		public IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
		}
	}
}
