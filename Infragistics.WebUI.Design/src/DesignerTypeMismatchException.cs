using System;
using System.Drawing.Design;   // UITypeEditor
using System.ComponentModel.Design; // DesignerCollection
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Text;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// Exception class used by all Grid designers associated with Web Controls.
	/// </summary>
	public class DesignerTypeMismatchException : System.Exception
	{
		/// <summary>
		/// Class constructor. Initializes default values.
		/// </summary>
        public DesignerTypeMismatchException()
            : this(SR.GetString("LE_DesignerTypeMismatchException"))
		{
		}
		
		/// <summary>
		/// Class constructor
		/// </summary>
		/// <param name="message">Error message</param>
		public DesignerTypeMismatchException ( string message ) : base( message )
		{
            // Set only by the message constructor, which the parameterless one chains to. The
            // inner-exception constructor leaves HelpLink unset, so the error preview shows an
            // empty link.
            HelpLink = SR.GetString("LE_DesignerTypeMismatchException_HelpLink");
		}
		
		/// <summary>
		/// Class constructor
		/// </summary>
		/// <param name="message">Error message</param>
		/// <param name="innerException">Inner exception</param>
		public DesignerTypeMismatchException ( string message, System.Exception innerException ) : base( message, innerException )
		{
		}
	}
}
