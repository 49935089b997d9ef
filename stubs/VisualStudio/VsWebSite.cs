// Stand-in for the web site types of Visual Studio's VsWebSite interop assembly, which no package
// serves: only the members the add-in calls. WebSite (Projects.cs) implements them over a folder.
using System.Collections;

namespace VsWebSite
{
	public interface VSWebSite
	{
		AssemblyReferences References { get; }
		EnvDTE.Project Project { get; }
	}

	public interface AssemblyReferences : IEnumerable
	{
		int Count { get; }
	}

	public interface AssemblyReference
	{
		string Name { get; }
	}

	public enum OpenWebsiteOptions
	{
		OpenWebsiteOption_None = 0
	}

	public interface VSWebPackage
	{
		VSWebSite OpenWebSite(string bstrUrl, OpenWebsiteOptions options, bool bAddToSolution);
	}
}
