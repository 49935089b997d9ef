namespace Infragistics.WebUI.WebSchedule
{
	/// <summary>
	/// Interface IDataUpdate
	/// </summary>
	public interface IDataUpdate
	{
		/// <summary>
		/// Update
		/// </summary>
		/// <param name="context">DataContext</param>
		void Update( DataContext context );
	}
}
