// Stand-in for the suite's button (namespace Infragistics.Win.Misc): a WinForms Button.
namespace Infragistics.Win.Misc
{
	public class UltraButton : System.Windows.Forms.Button
	{
	}
}
