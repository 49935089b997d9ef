namespace WinApp
{
	public class Form1 : System.Windows.Forms.Form
	{
		private Infragistics.Win.UltraWinGrid.UltraGrid grid;
	}
}
