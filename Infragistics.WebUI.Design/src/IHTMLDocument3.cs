/*
 * Declares the third HTML document interface as a dual COM interface. Early-bound calls use vtable
 * slots in declaration order, and late-bound calls use the DispId on each member. The order
 * follows the vtable, not the DispId numbers: createDocumentFragment (1076) sits after onstop, and
 * getElementById (1088) comes before getElementsByTagName (1087). Moving or removing a member
 * would shift every later slot.
 */
using System;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// IHTMLDocument3 Interface
	/// </summary>
	[Guid("3050F485-98B5-11CF-BB82-00AA00BDCE0B"), 
	InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
	interface IHTMLDocument3
	{
		// IHTMLDocument3 -- Begin

		[DispId(1072)]
		void releaseCapture();

		[DispId(1073)]
		void recalc(bool fForce);

		[DispId(1074)]
		IHTMLDOMNode createTextNode(string text);

		[DispId(1075)]
		IHTMLElement documentElement { get; }	// HTMLHtmlElementClass //originally: IHTMLElement

		[DispId(1077)]
		string uniqueID { get; }

		/// <summary>
		/// Returns whether the handler was attached. detachEvent below takes the same event name
		/// and handler object.
		/// </summary>
		[DispId(-2147417605)]
		bool attachEvent(string evt, object pdisp);

		[DispId(-2147417604)]
		void detachEvent(string evt, object pdisp);

		/// <summary>
		/// These handler properties are typed object, so a handler is assigned and read back
		/// without a typed delegate signature.
		/// </summary>
		[DispId(-2147412050)]
		object onrowsdelete { get; set; }

		[DispId(-2147412049)]
		object onrowsinserted { get; set; }

		[DispId(-2147412048)]
		object oncellchange { get; set; }

		[DispId(-2147412072)]
		object ondatasetchanged { get; set; }

		[DispId(-2147412071)]
		object ondataavailable { get; set; }

		[DispId(-2147412070)]
		object ondatasetcomplete { get; set; }

		[DispId(-2147412065)]
		object onpropertychange { get; set; }

		[DispId(-2147412995)]
		string dir { get; set; }

		[DispId(-2147412047)]
		object oncontextmenu { get; set; }

		[DispId(-2147412044)]
		object onstop { get; set; }

		[DispId(1076)]
		IHTMLDocument2 createDocumentFragment();	// HTMLDocument //originally: IHTMLDocument2 

		[DispId(1078)]
		IHTMLDocument2 parentDocument { get; }  // HTMLDocumentClass //originally: IHTMLDocument2 

		[DispId(1079)]
		bool enableDownload { get; set; }

		[DispId(1080)]
		string baseUrl { get; set; }

		[DispId(-2147417063)]
		object childNodes { get; }	// IHTMLDOMChildrenCollection

		[DispId(1082)]
		bool inheritStyleSheets { get; set; }

		[DispId(-2147412043)]
		object onbeforeeditfocus { get; set; }

		[DispId(1086)]
		IHTMLElementCollection getElementsByName(string v);

		[DispId(1088)]
		IHTMLElement getElementById(string v);
	
		[DispId(1087)]
		IHTMLElementCollection getElementsByTagName(string v);

		// IHTMLDocument3 -- End

	}
}
