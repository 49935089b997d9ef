using System.Windows.Forms;

namespace UpgradeToolBase
{
	/// <summary>
	/// Asks the user for a folder; DirectoryPath holds the chosen one after ShowDialog returns OK.
	/// </summary>
	public class FolderBrowser
	{
		private FolderBrowserDialog _dialog = new FolderBrowserDialog();

		public DialogResult ShowDialog()
		{
			return _dialog.ShowDialog();
		}

		public string DirectoryPath
		{
			get { return _dialog.SelectedPath; }
		}
	}
}
