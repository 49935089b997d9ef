/*
 * Declares the COM node interface of the HTML document object model for interop. It is reached
 * through IDispatch, so each call is resolved by member name at run time, not by vtable slot. The
 * navigation members return IHTMLDOMNode, so callers can walk parent, child and sibling links
 * while staying typed.
 */
using System;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace Infragistics.WebUI.Design
{
	/// <summary>DOM Node</summary>
	[Guid("3050F5DA-98B5-11CF-BB82-00AA00BDCE0B"), 
	InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComVisible(true)]
	interface IHTMLDOMNode
	{
		#region IHTMLDOMNode -- Begin

		int nodeType { get; }

		IHTMLDOMNode parentNode { get; }

		Boolean hasChildNodes();

		/// <summary>
		/// Typed as object, so callers must cast this collection or reach its members by late
		/// binding.
		/// </summary>
		object childNodes { get; }// IHTMLDOMChildrenCollection

		object attributes { get; }// IHTMLAttributeCollection

		IHTMLDOMNode insertBefore(IHTMLDOMNode newChild, object refChild);  // IHTMLDOMNode Variant

		IHTMLDOMNode removeChild(IHTMLDOMNode oldChild);    // IHTMLDOMNode

		IHTMLDOMNode replaceChild(IHTMLDOMNode newChild, IHTMLDOMNode oldChild);    //(IHTMLDOMNode, IHTMLDOMNode)

		/// <summary>
		/// With fDeep true the whole subtree is copied. With false only this node is copied.
		/// </summary>
		IHTMLDOMNode cloneNode(Boolean fDeep);  //IHTMLDOMNode(VARIANT_BOOL) 
 
		IHTMLDOMNode removeNode(Boolean fDeep); //IHTMLDOMNode(VARIANT_BOOL) 

		IHTMLDOMNode swapNode(IHTMLDOMNode otherNode); //IHTMLDOMNode(IHTMLDOMNode) 

		IHTMLDOMNode replaceNode(IHTMLDOMNode replacement); //IHTMLDOMNode(IHTMLDOMNode)

		IHTMLDOMNode appendChild(IHTMLDOMNode newChild); 

		string nodeName { get; }

		object nodeValue { get; set; }

		IHTMLDOMNode firstChild { get; }	//IHTMLDOMNode 

		IHTMLDOMNode lastChild { get; }	//IHTMLDOMNode 

		IHTMLDOMNode previousSibling { get; }	//IHTMLDOMNode 

		IHTMLDOMNode nextSibling { get; }	//IHTMLDOMNode
		#endregion
	}
}
