using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Web.UI.Design;
using System.Windows.Forms;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// Picks a file for a URL property in a file dialog. The filter comes from the property's
	/// <see cref="FileEditorTypeAttribute"/>; a file inside the web application is returned as an
	/// application-relative path ("~/...").
	/// </summary>
	public class FilePathUIEditor : UITypeEditor
	{
		/// <summary>The editor opens a modal dialog.</summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		/// <summary>The filter of the file dialog for the property's kind of file.</summary>
		private static string GetFilter(ITypeDescriptorContext context)
		{
			FileEditorTypeAttribute attribute = context == null || context.PropertyDescriptor == null ? null
				: context.PropertyDescriptor.Attributes[typeof(FileEditorTypeAttribute)] as FileEditorTypeAttribute;
			if (attribute != null && attribute.FileType == FileTypes.Script)
				return "Script files (*.js)|*.js|All files (*.*)|*.*";
			return "Image files (*.gif;*.jpg;*.jpeg;*.png;*.bmp)|*.gif;*.jpg;*.jpeg;*.png;*.bmp|All files (*.*)|*.*";
		}

		/// <summary>Shows the file dialog and returns the chosen path, or the old value when cancelled.</summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			string root = null;
			IWebApplication application = provider == null ? null : provider.GetService(typeof(IWebApplication)) as IWebApplication;
			if (application != null && application.RootProjectItem != null)
				root = application.RootProjectItem.PhysicalPath;

			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = GetFilter(context);
				dialog.CheckFileExists = true;
				if (root != null)
					dialog.InitialDirectory = root;
				if (dialog.ShowDialog() != DialogResult.OK)
					return value;
				return ToAppRelative(dialog.FileName, root);
			}
		}

		/// <summary>
		/// "~/" plus the path below <paramref name="root"/> with forward slashes, or the path itself
		/// when it is not below the root.
		/// </summary>
		private static string ToAppRelative(string path, string root)
		{
			if (root == null || root.Length == 0)
				return path;
			string full = Path.GetFullPath(path);
			string rootFull = Path.GetFullPath(root).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			if (!full.StartsWith(rootFull, StringComparison.OrdinalIgnoreCase))
				return path;
			return "~/" + full.Substring(rootFull.Length).Replace('\\', '/');
		}
	}
}
