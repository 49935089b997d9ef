// Stand-in (see Dte.cs): a solution read from and written to a .sln file; each project line names a
// project file (.csproj/.vbproj) or a web site folder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using EnvDTE;

namespace VisualStudio
{
	public partial class SolutionOnDisk : Solution
	{
		internal const string WebSiteKind = "{E24C65DC-7377-472B-9ABA-BC803B73C61A}";
		private static readonly Regex ProjectLine = new Regex("^Project\\(\"(\\{[^}]*\\})\"\\)\\s*=\\s*\"([^\"]*)\",\\s*\"([^\"]*)\"", RegexOptions.Multiline);

		private readonly Dte dte;
		internal readonly List<ProjectOnDisk> List = new List<ProjectOnDisk>();
		private string fullName = string.Empty;
		private string newPath = string.Empty;

		public SolutionOnDisk(Dte dte) { this.dte = dte; }

		public bool IsOpen { get; private set; }
		public bool Saved { get; set; } = true;
		public bool IsDirty { get; set; }
		public string FullName => fullName;
		public string FileName => fullName;
		public int Count => List.Count;
		public Projects Projects => new ProjectList(List);
		public Properties Properties => new PropertyList(("Path", () => fullName.Length > 0 ? fullName : newPath));
		public Project Item(object index) => Projects.Item(index);
		public IEnumerator GetEnumerator() => List.GetEnumerator();

		public void Open(string FileName)
		{
			Close(false);
			string path = Path.GetFullPath(FileName);
			string dir = Path.GetDirectoryName(path);
			foreach (Match m in ProjectLine.Matches(File.ReadAllText(path)))
			{
				string target = Path.Combine(dir, m.Groups[3].Value.Replace('\\', Path.DirectorySeparatorChar));
				if (System.IO.Directory.Exists(target))
					List.Add(ProjectOnDisk.FromWebSite(target));
				else if (m.Groups[1].Value.ToUpperInvariant() != "{2150E333-8FDC-42A3-9474-1A3956D46DE8}")
					List.Add(ProjectOnDisk.FromProjectFile(target, m.Groups[2].Value, dir));
			}
			fullName = path;
			IsOpen = true;
			Saved = true;
			IsDirty = false;
		}

		public void Close(bool SaveFirst = false)
		{
			if (SaveFirst && fullName.Length > 0)
				SaveAs(fullName);
			List.Clear();
			fullName = string.Empty;
			IsOpen = false;
		}

		/// <summary>Starts a new, empty solution that SaveAs writes to Destination\Name.</summary>
		public void Create(string Destination, string Name)
		{
			Close(false);
			newPath = Path.Combine(Destination, Name.EndsWith(".sln") ? Name : Name + ".sln");
			IsOpen = true;
			Saved = false;
		}

		public Project AddFromFile(string FileName, bool Exclusive = false)
		{
			ProjectOnDisk project = ProjectOnDisk.FromProjectFile(Path.GetFullPath(FileName), Path.GetFileNameWithoutExtension(FileName), Path.GetDirectoryName(newPath.Length > 0 ? newPath : fullName));
			List.Add(project);
			IsDirty = true;
			return project;
		}

		internal void AddWebSite(ProjectOnDisk site)
		{
			List.Add(site);
			IsDirty = true;
		}

		public void SaveAs(string FileName)
		{
			string path = Path.GetFullPath(FileName);
			Uri dir = new Uri(Path.GetDirectoryName(path) + Path.DirectorySeparatorChar);
			StringBuilder sln = new StringBuilder("\r\nMicrosoft Visual Studio Solution File, Format Version 9.00\r\n# Visual Studio 2005\r\n");
			foreach (ProjectOnDisk project in List)
			{
				string target = project.Kind == WebSiteKind ? project.Properties.Item("FullPath").Value.ToString() : project.FullName;
				string relative = Uri.UnescapeDataString(dir.MakeRelativeUri(new Uri(target)).ToString()).Replace('/', '\\');
				// Each save makes a new project GUID and leaves the Global section empty, while
				// Visual Studio keeps a project's GUID and writes the configuration sections.
				sln.AppendFormat("Project(\"{0}\") = \"{1}\", \"{2}\", \"{{{3}}}\"\r\nEndProject\r\n", project.Kind, project.Name, relative, Guid.NewGuid().ToString().ToUpperInvariant());
			}
			sln.Append("Global\r\nEndGlobal\r\n");
			File.WriteAllText(path, sln.ToString());
			fullName = path;
			Saved = true;
			IsDirty = false;
		}
	}

	public partial class ProjectList : Projects
	{
		private readonly List<ProjectOnDisk> list;
		public ProjectList(List<ProjectOnDisk> list) { this.list = list; }
		public int Count => list.Count;
		public IEnumerator GetEnumerator() => list.GetEnumerator();

		/// <summary>By 1-based position or by unique name.</summary>
		public Project Item(object index)
		{
			if (index is int i)
				return list[i - 1];
			return list.Find(p => p.UniqueName == (string)index) ?? throw new ArgumentException("No project named " + index);
		}
	}

	/// <summary>Named values; Item answers null for a name it does not hold.</summary>
	public partial class PropertyList : Properties
	{
		private readonly List<NamedProperty> list = new List<NamedProperty>();

		public PropertyList(params (string name, Func<object> value)[] values)
		{
			foreach (var value in values)
				list.Add(new NamedProperty(value.name, value.value));
		}

		public int Count => list.Count;
		public IEnumerator GetEnumerator() => list.GetEnumerator();
		/// <summary>
		/// An unknown name gives null here, while Visual Studio's Properties.Item throws
		/// ArgumentException.
		/// </summary>
		public Property Item(object index) => index is int i ? list[i - 1] : list.Find(p => p.Name == (string)index);
	}

	public partial class NamedProperty : Property
	{
		private readonly Func<object> value;
		public NamedProperty(string name, Func<object> value) { Name = name; this.value = value; }
		public string Name { get; }
		/// <summary>
		/// Setting Value always throws here, while Visual Studio's settable properties take the new
		/// value.
		/// </summary>
		public object Value { get => value(); set => throw new NotSupportedException(); }
	}
}
