using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// A CSS class rule of a style sheet: its class name and its declarations.
	/// </summary>
	public class ParsedStyle
	{
		private readonly string name;
		private readonly string value;

		/// <summary>Creates the rule.</summary>
		internal ParsedStyle(string name, string value)
		{
			this.name = name;
			this.value = value;
		}

		/// <summary>The class name, without the leading dot.</summary>
		public string Name { get { return this.name; } }
		/// <summary>The declarations between the braces.</summary>
		public string Value { get { return this.value; } }
	}

	/// <summary>
	/// The class rules of a style sheet, in their order.
	/// </summary>
	public class ParsedStyleCollection : ReadOnlyCollectionBase
	{
		internal void Add(ParsedStyle style)
		{
			this.InnerList.Add(style);
		}

		/// <summary>The rule at the index.</summary>
		public ParsedStyle this[int index] { get { return (ParsedStyle)this.InnerList[index]; } }
	}

	/// <summary>
	/// Reads the style sheet a control names (StyleSheetDirectory + StyleSheetFileName) into its
	/// ParsedStyles, so the designer can show the control with the sheet's classes.
	/// </summary>
	public class CSSParser
	{
		private static readonly Regex ClassRule = new Regex(@"\.(?<name>[A-Za-z_][\w\-]*)\s*\{(?<value>[^{}]*)\}", RegexOptions.Compiled);

		/// <summary>The style sheet cannot be found or read.</summary>
		public class CannotParseCssException : Exception
		{
			/// <summary>Creates the exception.</summary>
			public CannotParseCssException(string message, Exception inner) : base(message, inner) { }
		}

		/// <summary>Creates a parser.</summary>
		public CSSParser()
		{
		}

		/// <summary>
		/// Fills the control's ParsedStyles from its style sheet; a control without a sheet gets none.
		/// A sheet that cannot be read throws <see cref="CannotParseCssException"/>, and so does a
		/// missing one when <paramref name="throwIfMissing"/> is set.
		/// </summary>
		public void CheckForCssStyleSheet(Control control, ISite site, bool throwIfMissing)
		{
			IProvideStyleSheet sheet = control as IProvideStyleSheet;
			if (sheet == null)
				return;
			string fileName = sheet.StyleSheetFileName;
			if (fileName == null || fileName.Length == 0)
			{
				sheet.ParsedStyles = null;
				return;
			}
			string path = MapPath(sheet.StyleSheetDirectory + fileName, site);
			if (path == null || !File.Exists(path))
			{
				sheet.ParsedStyles = null;
				if (throwIfMissing)
					throw new CannotParseCssException("The style sheet " + fileName + " cannot be found.", null);
				return;
			}
			string css;
			try
			{
				css = File.ReadAllText(path);
			}
			catch (IOException e)
			{
				throw new CannotParseCssException("The style sheet " + path + " cannot be read.", e);
			}
			sheet.ParsedStyles = Parse(css);
		}

		/// <summary>The class rules of the CSS text; comments are skipped.</summary>
		internal static ParsedStyleCollection Parse(string css)
		{
			css = Regex.Replace(css, @"/\*.*?\*/", string.Empty, RegexOptions.Singleline);
			ParsedStyleCollection styles = new ParsedStyleCollection();
			foreach (Match match in ClassRule.Matches(css))
				styles.Add(new ParsedStyle(match.Groups["name"].Value, match.Groups["value"].Value.Trim()));
			return styles;
		}

		// The file of the sheet: under the designer's web application, else the current request's.
		private static string MapPath(string path, ISite site)
		{
			IWebApplication application = site == null ? null : site.GetService(typeof(IWebApplication)) as IWebApplication;
			if (application != null && application.RootProjectItem != null)
			{
				string relative = path.StartsWith("~/", StringComparison.Ordinal) ? path.Substring(2) : path.TrimStart('/');
				return Path.Combine(application.RootProjectItem.PhysicalPath, relative.Replace('/', Path.DirectorySeparatorChar));
			}
			if (HttpContext.Current != null)
				return HttpContext.Current.Server.MapPath(path);
			return Path.IsPathRooted(path) ? path : null;
		}
	}

	/// <summary>
	/// The styles of a render pass, by element type and name; closed once the renderer has added them.
	/// </summary>
	public class StyleContext
	{
		private readonly Hashtable styles = new Hashtable();
		private bool closed;

		/// <summary>Creates an empty context.</summary>
		public StyleContext()
		{
		}

		/// <summary>Adds the style of the name for elements of the type.</summary>
		public void AddStyle(Type elementType, string name, Style style)
		{
			if (this.closed)
				throw new InvalidOperationException("The style context is closed.");
			this.styles[elementType.FullName + "|" + name] = style;
		}

		/// <summary>No style can be added after this.</summary>
		public void Close()
		{
			this.closed = true;
		}

		/// <summary>The style of the name for the element type or its nearest base type; null if none.</summary>
		public Style GetStyle(Type elementType, string name)
		{
			for (Type t = elementType; t != null; t = t.BaseType)
			{
				Style style = this.styles[t.FullName + "|" + name] as Style;
				if (style != null)
					return style;
			}
			return null;
		}
	}
}
