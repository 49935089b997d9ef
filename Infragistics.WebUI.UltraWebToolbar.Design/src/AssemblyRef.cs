namespace Infragistics.WebUI.UltraWebToolbar.Design
{
	/// <summary>
	/// AssemblyRef class.
	/// </summary>
	internal class AssemblyRef
	{

		#region Const
		
		/// <summary>
		/// Base resource name.
		/// </summary>
		public const string BaseResourceName = "Infragistics.WebUI.UltraWebToolbar.Design.Strings";
		
		#endregion // Const
       
		#region Construction

		/// <summary>
		/// Default constructor
		/// </summary>
		public AssemblyRef()
		{
		}

		#endregion // Construction
    }

}
