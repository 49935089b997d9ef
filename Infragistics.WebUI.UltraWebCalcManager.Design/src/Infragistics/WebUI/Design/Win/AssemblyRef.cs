using System.Windows.Forms;
using System.Drawing.Design;
using System.Web.UI.Design;
using System.Resources;

namespace Infragistics.WebUI.Design.Win
{
	/// <summary>
	/// This class defines the base resource name
	/// used for this assembly.
	/// </summary>
	internal class AssemblyRef
	{
		#region Base Managers

		/// <summary>
		/// Resource lookups resolve "strings.resources" under this namespace path; changing it
		/// breaks loading of every localized designer string.
		/// </summary>
		public const string BaseResourceName = "Infragistics.WebUI.UltraWebCalcManager.Design.strings";

		#endregion //  Base Managers
	}
}
