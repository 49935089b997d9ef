#region Using directives

using System;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using System.Runtime.InteropServices;


#endregion // Using directives

namespace Infragistics.WebUI.UltraWebCalcManager.Design
{
	/// <summary>
	/// Provides access to the text of a Windows rich text box control through native messages.
	/// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.Security.SuppressUnmanagedCodeSecurity]
	internal class NativeWindowMethods
	{
		#region Constants

		/// <summary>
		/// Reads rich text box text with EM_GETTEXTEX and EM_GETTEXTLENGTHEX, using the system
		/// default character size to pick ANSI or Unicode.
		/// </summary>
		private const int WM_USER = 0x0400;

		private const int EM_GETTEXTEX = WM_USER + 94;
		private const int EM_GETTEXTLENGTHEX = WM_USER + 95;

		private const int GT_DEFAULT = 0;
		private const int GT_USECRLF = 1;
		private const int GT_SELECTION = 2;

		private const int CP_ACP = 0x0000;
		private const int CP_WINUNICODE = 1200;
		private const int E_INVALIDARG = -2147024809;

		private const int GTL_DEFAULT = 0;
		private const int GTL_USECRLF = 1;
		private const int GTL_PRECISE = 2;
		private const int GTL_CLOSE = 4;
		private const int GTL_NUMCHARS = 8;
		private const int GTL_NUMBYTES = 16;

		#endregion // Constants

		#region Structures

		private struct GETTEXTEX
		{
			public int cb;
			public int flags;
			public int codepage;
			public IntPtr lpDefaultChar;
			public IntPtr lpUsedDefChar;
		}

		private struct GETTEXTLENGTHEX
		{
			public int flags;
			public int codepage;
		}

		#endregion // Structures

		#region SendMessage

		[DllImport( "user32" )]
		private static extern int SendMessage( IntPtr hwnd, int wMsg, ref GETTEXTLENGTHEX wParam, int lParam );

		[DllImport( "user32", CharSet=CharSet.Auto)]
		private static extern int SendMessage( IntPtr hwnd, int wMsg, ref GETTEXTEX wParam, System.Text.StringBuilder lParam );

		#endregion // SendMessage

		#region Methods

		internal static string GetText( System.Windows.Forms.RichTextBox rtf )
		{
			if (rtf == null)
			{
				return null;
			}
			// Native messages need a window handle and Windows' rich edit control. Without them, or
			// if the permission assert fails, the managed Text property is used instead.
			if (rtf.IsHandleCreated && Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				try
				{
					SecurityPermission permission1 = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
					// Asserts the unmanaged code permission so callers that lack it can still make
					// the native calls. A SecurityException here falls back to the managed
					// property.
					permission1.Assert();
					return NativeWindowMethods.GetTextUnsafe(rtf);
					
				}
				catch (SecurityException)
				{
				}
			}
			return rtf.Text;
		}

		internal static int GetTextLength( System.Windows.Forms.RichTextBox rtf )
		{
			if (rtf == null)
			{
				// A null box gives -1, so callers can tell it apart from an empty box, which gives
				// 0.
				return -1;
			}
			if (rtf.IsHandleCreated && Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				try
				{
					SecurityPermission permission1 = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
					permission1.Assert();
					return NativeWindowMethods.GetTextLengthUnsafe(rtf);
				}
				catch (SecurityException)
				{
				}
			}
			return rtf.TextLength;
		}

		private static int GetTextLengthUnsafe( System.Windows.Forms.RichTextBox rtf )
		{
			GETTEXTLENGTHEX gtlparam;

			// Call valid only from Rich TextBox on Win98+ and Win XP+(4.1)
			//
			gtlparam.flags 	 = GTL_DEFAULT; 
			// The codepage must match the buffer encoding: CP_ACP for 1-byte characters, UTF-16
			// (1200) for 2-byte.
			gtlparam.codepage = Marshal.SystemDefaultCharSize == 1? CP_ACP : CP_WINUNICODE; 

			return SendMessage( rtf.Handle, EM_GETTEXTLENGTHEX, ref gtlparam, 0);
		}

		private static string GetTextUnsafe( System.Windows.Forms.RichTextBox rtf )
		{
			int iChars = NativeWindowMethods.GetTextLengthUnsafe(rtf);
			// E_INVALIDARG means the length request was rejected, so null is returned.
			if (iChars == E_INVALIDARG)
			{
				return null;
			}
			// Adds one character for the terminating null. For example, 10 characters with 2-byte
			// chars need cb = 11 * 2 = 22 bytes.
			iChars++;
			System.Text.StringBuilder lParam = new System.Text.StringBuilder( iChars );
			GETTEXTEX gtparam;
			// cb is a byte count, not a character count, so it is scaled by the character size.
			gtparam.cb = iChars * Marshal.SystemDefaultCharSize;
			gtparam.flags = GT_DEFAULT;
			gtparam.codepage = Marshal.SystemDefaultCharSize == 1? CP_ACP : CP_WINUNICODE;
			gtparam.lpDefaultChar = IntPtr.Zero;
			gtparam.lpUsedDefChar = IntPtr.Zero;
			SendMessage( rtf.Handle, EM_GETTEXTEX,ref gtparam, lParam );
			return lParam.ToString();
		}


		#endregion //Methods
	}
}
