namespace Infragistics.WebUI.WebSchedule
{
	/// <summary>
	/// Interface IDataFetch
	/// </summary>
	public interface IDataFetch
	{
		/// <summary>
		/// Fetch
		/// </summary>
		/// <param name="context">DataContext</param>
		void Fetch( DataContext context );
	}
}
