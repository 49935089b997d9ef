// Stand-in (see Dte.cs): projects read from disk. A project file (VS2002/2003 or 2005 format) gives
// its items and its references (version and key token from the reference or its HintPath DLL); a
// web site folder gives every file under it and references from Bin\*.dll and web.config.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using EnvDTE;
using VSLangProj;
using VSLangProj80;
using VsWebSite;

namespace VisualStudio
{
	public partial class ProjectOnDisk : Project
	{
		private static readonly string[] ItemKinds = { "Compile", "Content", "EmbeddedResource", "None", "Folder" };
		private static readonly char Sep = System.IO.Path.DirectorySeparatorChar;

		private ProjectOnDisk(string name, string uniqueName, string fullName, string fullPath, string kind)
		{
			Name = name;
			UniqueName = uniqueName;
			FullName = fullName;
			Kind = kind;
			Items = new ItemList();
			Properties = new PropertyList(("FullPath", () => fullPath), ("FileName", () => System.IO.Path.GetFileName(fullName)));
		}

		/// <summary>
		/// Setting Name here only stores the new value, while Visual Studio renames the project
		/// when a project's Name is set.
		/// </summary>
		public string Name { get; set; }
		public string UniqueName { get; }
		public string FullName { get; }
		public string FileName => FullName;
		public string Kind { get; }
		public object Object { get; private set; }
		public Properties Properties { get; }
		public ProjectItems ProjectItems => Items;
		internal ItemList Items { get; }

		/// <summary>A .csproj/.vbproj file; its Object is the language project with its references.</summary>
		public static ProjectOnDisk FromProjectFile(string file, string name, string solutionDir)
		{
			string dir = System.IO.Path.GetDirectoryName(file) + Sep;
			string unique = file.StartsWith(solutionDir + Sep) ? file.Substring(solutionDir.Length + 1) : file;
			ProjectOnDisk project = new ProjectOnDisk(name, unique, file, dir, file.EndsWith(".vbproj") ? "{F184B08F-C81C-45F6-A57F-5ABD9991F28F}" : "{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}");
			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			ReferenceList references = new ReferenceList();
			foreach (XmlElement e in doc.SelectNodes("//*[local-name()='Reference']"))
			{
				string include = e.GetAttribute("Include");
				string hint = e.GetAttribute("HintPath");
				if (hint.Length == 0)
					hint = ((XmlElement)e.SelectSingleNode("*[local-name()='HintPath']"))?.InnerText ?? string.Empty;
				if (include.Length == 0)
					include = e.GetAttribute("AssemblyName");
				if (include.Length > 0)
					references.List.Add(new AssemblyRef(new AssemblyName(include), hint.Length > 0 ? System.IO.Path.Combine(dir, Native(hint)) : null));
			}
			foreach (XmlElement e in doc.SelectNodes("//*[local-name()='ItemGroup']/*[@Include] | //*[local-name()='Files']/*/*[local-name()='File']"))
			{
				if (e.HasAttribute("RelPath") || Array.IndexOf(ItemKinds, e.LocalName) >= 0)
					project.Items.AddPath(dir, Native(e.HasAttribute("RelPath") ? e.GetAttribute("RelPath") : e.GetAttribute("Include")));
			}
			project.Object = new LangProject(project, references);
			return project;
		}

		/// <summary>A web site folder: named by its path, as file-system web sites are.</summary>
		public static ProjectOnDisk FromWebSite(string dir)
		{
			dir = System.IO.Path.GetFullPath(dir).TrimEnd(Sep) + Sep;
			ProjectOnDisk site = new ProjectOnDisk(dir, dir, dir, dir, SolutionOnDisk.WebSiteKind);
			foreach (string entry in System.IO.Directory.GetFileSystemEntries(dir, "*", SearchOption.AllDirectories))
				site.Items.AddPath(dir, entry.Substring(dir.Length));
			List<string> names = new List<string>();
			string bin = System.IO.Path.Combine(dir, "Bin");
			if (System.IO.Directory.Exists(bin))
				foreach (string dll in System.IO.Directory.GetFiles(bin, "*.dll"))
					names.Add(System.IO.Path.GetFileNameWithoutExtension(dll));
			string config = System.IO.Path.Combine(dir, "web.config");
			if (File.Exists(config))
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(config);
				foreach (XmlElement add in doc.SelectNodes("//assemblies/add[@assembly]"))
					names.Add(add.GetAttribute("assembly").Split(',')[0].Trim());
			}
			site.Object = new WebSite(site, names);
			return site;
		}

		private static string Native(string path) => path.Replace('\\', Sep);
	}

	public partial class ItemList : ProjectItems
	{
		internal readonly List<ItemOnDisk> List = new List<ItemOnDisk>();
		public int Count => List.Count;
		public IEnumerator GetEnumerator() => List.GetEnumerator();
		/// <summary>
		/// An unknown name gives null here, while Visual Studio's ProjectItems.Item throws
		/// ArgumentException for a name it does not hold.
		/// </summary>
		public ProjectItem Item(object index) => index is int i ? List[i - 1] : List.Find(item => item.Name == (string)index);

		/// <summary>Adds a file or folder by its path under dir, with the folders above it.</summary>
		internal void AddPath(string dir, string relative)
		{
			string[] parts = relative.Split(new[] { System.IO.Path.DirectorySeparatorChar }, StringSplitOptions.RemoveEmptyEntries);
			ItemList level = this;
			string path = dir.TrimEnd(System.IO.Path.DirectorySeparatorChar);
			for (int i = 0; i < parts.Length; i++)
			{
				path = System.IO.Path.Combine(path, parts[i]);
				bool folder = i < parts.Length - 1 || System.IO.Directory.Exists(path);
				ItemOnDisk item = level.List.Find(x => x.Name == parts[i]);
				if (item == null)
					level.List.Add(item = new ItemOnDisk(parts[i], folder ? path + System.IO.Path.DirectorySeparatorChar : path, folder));
				level = item.Children;
			}
		}
	}

	/// <summary>A file or folder of a project; a file has no ProjectItems.</summary>
	public partial class ItemOnDisk : ProjectItem
	{
		internal readonly ItemList Children;

		public ItemOnDisk(string name, string fullPath, bool folder)
		{
			Name = name;
			Children = folder ? new ItemList() : null;
			Properties = new PropertyList(("FullPath", () => fullPath));
		}

		public string Name { get; set; }
		public bool IsDirty { get; set; }
		public Properties Properties { get; }
		public ProjectItems ProjectItems => Children;
	}

	public partial class LangProject : VSProject2
	{
		private readonly ReferenceList references;
		public LangProject(Project project, ReferenceList references) { Project = project; this.references = references; }
		public Project Project { get; }
		public References References => references;
	}

	public partial class ReferenceList : References
	{
		internal readonly List<AssemblyRef> List = new List<AssemblyRef>();
		public int Count => List.Count;
		public IEnumerator GetEnumerator() => List.GetEnumerator();
		public Reference Item(object index) => index is int i ? List[i - 1] : List.Find(r => r.Name == (string)index);
	}

	/// <summary>A reference as the project names it, completed from its HintPath DLL when that exists.</summary>
	public partial class AssemblyRef : Reference
	{
		private readonly AssemblyName name;

		public AssemblyRef(AssemblyName name, string hintPath)
		{
			if (name.Version == null && hintPath != null && File.Exists(hintPath))
				name = AssemblyName.GetAssemblyName(hintPath);
			this.name = name;
		}

		public string Name => name.Name;
		public string Version => (name.Version ?? new System.Version(0, 0, 0, 0)).ToString();
		public bool StrongName => PublicKeyToken.Length > 0;

		public string PublicKeyToken
		{
			get
			{
				byte[] token = name.GetPublicKeyToken();
				return token == null ? string.Empty : BitConverter.ToString(token).Replace("-", string.Empty);
			}
		}
	}

	public class WebSite : VSWebSite, AssemblyReferences
	{
		private readonly List<WebReference> references = new List<WebReference>();

		public WebSite(Project project, List<string> names)
		{
			Project = project;
			foreach (string name in names)
				references.Add(new WebReference(name));
		}

		public Project Project { get; }
		public AssemblyReferences References => this;
		public int Count => references.Count;
		public IEnumerator GetEnumerator() => references.GetEnumerator();
	}

	public class WebReference : AssemblyReference
	{
		public WebReference(string name) { Name = name; }
		public string Name { get; }
	}

	public class WebPackage : VSWebPackage
	{
		private readonly SolutionOnDisk solution;
		public WebPackage(SolutionOnDisk solution) { this.solution = solution; }

		public VSWebSite OpenWebSite(string bstrUrl, OpenWebsiteOptions options, bool bAddToSolution)
		{
			ProjectOnDisk site = ProjectOnDisk.FromWebSite(bstrUrl);
			if (bAddToSolution)
				solution.AddWebSite(site);
			return (VSWebSite)site.Object;
		}
	}
}
