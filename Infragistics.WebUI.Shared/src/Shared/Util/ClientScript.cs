using System;
using System.Web;
using System.Web.UI;

[assembly: WebResource(Infragistics.WebUI.Shared.Util.ClientScript.CommonScriptResource, "text/javascript")]
[assembly: WebResource(Infragistics.WebUI.Shared.ImageUrls.ProgressIndicatorResource, "image/gif")]

namespace Infragistics.WebUI.Shared.Util
{
	/// <summary>
	/// Registers the controls' client script includes on a page and resolves the URLs of their
	/// images, styles and scripts.
	/// </summary>
	public static class ClientScript
	{
		/// <summary>The web resource of the script every control shares.</summary>
		internal const string CommonScriptResource = "Infragistics.WebUI.Shared.Scripts.ig_shared.js";

		private const string CommonScriptKey = "ig_shared";

		/// <summary>
		/// Registers the shared script once per page: the user's file when <paramref name="userPath"/>
		/// is given, else the embedded resource. Returns the script's URL.
		/// </summary>
		public static string RegisterCommonScriptResource(Page page, string userPath)
		{
			string url = userPath != null && userPath.Length > 0
				? ResolveUrl(userPath, page)
				: page.ClientScript.GetWebResourceUrl(typeof(ClientScript), CommonScriptResource);
			if (!page.ClientScript.IsClientScriptIncludeRegistered(typeof(ClientScript), CommonScriptKey))
				page.ClientScript.RegisterClientScriptInclude(typeof(ClientScript), CommonScriptKey, url);
			return url;
		}

		/// <summary>
		/// Registers a control's script once per page under <paramref name="key"/> and returns its URL:
		/// the user's file (a directory, ending in '/', gets <paramref name="defaultFileName"/>); else
		/// <paramref name="directory"/> plus <paramref name="defaultFileName"/> when a directory is
		/// given; else the embedded resource <paramref name="resourceName"/> of <paramref name="type"/>'s assembly.
		/// </summary>
		public static string ResolveAndRegisterClientScriptInclude(string directory, string resourceName, string userFile,
			string defaultFileName, Control control, string key, Type type)
		{
			Page page = control.Page;
			string url;
			if (userFile != null && userFile.Length > 0)
			{
				if (userFile.EndsWith("/", StringComparison.Ordinal))
					userFile += defaultFileName;
				url = ResolveUrl(userFile, control);
			}
			else if (directory != null && directory.Length > 0)
				url = ResolveUrl(AppendSlash(directory) + defaultFileName, control);
			else
				url = page.ClientScript.GetWebResourceUrl(type, resourceName);

			if (!page.ClientScript.IsClientScriptIncludeRegistered(type, key))
				page.ClientScript.RegisterClientScriptInclude(type, key, url);
			return url;
		}

		/// <summary>
		/// True when the control renders as part of an asynchronous callback response rather than a
		/// whole page.
		/// </summary>
		public static bool IsInsideOfCallBack(Control control)
		{
			CallBackManager manager = CallBackManager.Current(HttpContext.Current);
			return manager != null && manager.Contains(control);
		}

		/// <summary>
		/// The client URL of <paramref name="url"/>: rooted and absolute URLs stay, "~/" takes the
		/// application path, relative ones are resolved against the control's directory.
		/// </summary>
		public static string ResolveUrl(string url, Control control)
		{
			if (url == null || url.Length == 0)
				return string.Empty;
			if (url[0] == '/' || url.IndexOf("://", StringComparison.Ordinal) > 0)
				return url;
			if (control != null)
			{
				try
				{
					return control.ResolveUrl(url);
				}
				catch (Exception)
				{
					// No page directory outside a request: fall back to the application root.
				}
			}
			if (url.StartsWith("~/", StringComparison.Ordinal))
			{
				string app = HttpRuntime.AppDomainAppVirtualPath;
				return (app == null ? string.Empty : app.TrimEnd('/')) + url.Substring(1);
			}
			return url;
		}

		/// <summary>
		/// The client URL of an image directory, ending in '/' so file names can be appended; "" for none.
		/// </summary>
		public static string ResolveImageDirectory(string directory, Control control)
		{
			if (directory == null || directory.Length == 0)
				return string.Empty;
			return AppendSlash(ResolveUrl(directory.Replace('\\', '/'), control));
		}

		/// <summary>
		/// The client URL of a style sheet directory, ending in '/'; "" for none.
		/// </summary>
		public static string ResolveCSSDirectory(string directory, Control control)
		{
			return ResolveImageDirectory(directory, control);
		}

		private static string AppendSlash(string directory)
		{
			return directory.Length == 0 || directory.EndsWith("/", StringComparison.Ordinal) ? directory : directory + "/";
		}
	}
}
