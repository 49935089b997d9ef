// Stand-in for the suite's explorer bar (namespace Infragistics.Win.UltraWinExplorerBar): a panel;
// its assembly is where saved explorer-bar types are looked up.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	public class UltraExplorerBar : Panel
	{
	}
}
