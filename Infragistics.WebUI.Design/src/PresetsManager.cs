using System;
using System.Collections;
using System.IO;
using Infragistics.WebUI.Util.Serialization;

namespace Infragistics.WebUI.Design
{
	/// <summary>The platform whose presets are read: one folder for the ASP.NET controls.</summary>
	public enum PresetsPlatform
	{
		Web,
		ASPNET = Web
	}

	/// <summary>
	/// Finds the preset files: they lie in Presets/&lt;platform&gt;/&lt;control type&gt;/*.xml beside
	/// the design assembly; the Web folder also holds the blank page the previews load.
	/// </summary>
	public class PresetsManager
	{
		public PresetsManager()
		{
		}

		/// <summary>The folder of the Web platform's presets.</summary>
		public DirectoryInfo WebPresetsFolder
		{
			// The code base is where the assembly was loaded from, also when the designer runs a shadow copy.
			get { return new DirectoryInfo(Path.Combine(Path.Combine(Path.GetDirectoryName(new Uri(typeof(PresetsManager).Assembly.CodeBase).LocalPath), "Presets"), PresetsPlatform.Web.ToString())); }
		}

		/// <summary>The presets folder of the type, created when asked for; returned even when absent.</summary>
		public DirectoryInfo GetPresetsFolderForType(string typeName, PresetsPlatform platform, bool create)
		{
			DirectoryInfo folder = new DirectoryInfo(Path.Combine(Path.Combine(this.WebPresetsFolder.Parent.FullName, platform.ToString()), typeName));
			if (create && !folder.Exists)
				folder.Create();
			return folder;
		}

		/// <summary>The presets (*.xml) of the folder, by file name; empty when the folder is "" or absent.</summary>
		public ArrayList GetPresetsFiles(System.Web.UI.Control control, string folder)
		{
			ArrayList presets = new ArrayList();
			if (folder == null || folder.Length == 0 || !Directory.Exists(folder))
				return presets;
			string[] files = Directory.GetFiles(folder, "*.xml");
			Array.Sort(files, StringComparer.OrdinalIgnoreCase);
			foreach (string file in files)
				presets.Add(new PresetInfo(new FileInfo(file)));
			return presets;
		}
	}
}
