using System;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// This interface is IDispatch-only, so calls go through dispatch, not vtable slots. The return
	/// value is marshaled as an interface pointer.
	/// </summary>
	[Guid("626fc520-a41e-11cf-a731-00a0c9082637"), 
	InterfaceType(ComInterfaceType.InterfaceIsIDispatch), ComVisible(true)]
	interface IHTMLDocument
	{
		// the implementation processes the js code in the header tag, so this is very usefull to provide design time UI update functionality
        [return: MarshalAs(UnmanagedType.Interface)]
		object GetScript();
	}

}
