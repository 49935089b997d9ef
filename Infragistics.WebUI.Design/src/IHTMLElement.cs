using System;
using System.Runtime.InteropServices;

namespace Infragistics.WebUI.Design
{
	/// <summary>Element of the designer's HTML document (the members the designers use).</summary>
	[Guid("3050F1FF-98B5-11CF-BB82-00AA00BDCE0B"),
	InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComVisible(true)]
	interface IHTMLElement
	{
		void setAttribute(string strAttributeName, object attributeValue, int lFlags);

		string tagName { get; }

		IHTMLElement parentElement { get; }

		object document { get; }

		object children { get; }
	}

	/// <summary>The designer's HTML document (the member the designers use).</summary>
	[Guid("332C4425-26CB-11D0-B483-00C04FD90119"),
	InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComVisible(true)]
	interface IHTMLDocument2
	{
		IHTMLElement CreateElement(string eTag);
	}

	/// <summary>Collection of elements of the designer's HTML document.</summary>
	[Guid("3050F21F-98B5-11CF-BB82-00AA00BDCE0B"),
	InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComVisible(true)]
	interface IHTMLElementCollection
	{
	}
}
