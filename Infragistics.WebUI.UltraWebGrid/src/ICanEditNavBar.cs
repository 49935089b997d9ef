namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// A grid that carries a navigation bar its designer can edit: the designer offers an
	/// "EditNavBar" verb while <see cref="IsNavBarEditable"/> is true.
	/// </summary>
	public interface ICanEditNavBar
	{
		/// <summary>Whether the navigation bar can be edited now.</summary>
		bool IsNavBarEditable { get; }

		/// <summary>Opens the navigation bar's editor.</summary>
		void EditNavBar();
	}
}
