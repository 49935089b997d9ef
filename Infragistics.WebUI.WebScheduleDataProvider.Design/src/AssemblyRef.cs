/*
 * Holds constant names for the designer: an assembly display name, the base name of its string
 * resources, and the manifest resource names of the images drawn at design time.
 */
using System;

namespace Infragistics.WebUI.WebScheduleDataProvider.Design
{
	/// <summary>
	/// Summary description for AssemblyRef.
	/// </summary>
	internal class AssemblyRef
	{
		public const string AssemblyFileName = "Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
		public AssemblyRef()
		{
		}
		public const string BaseResourceName = "Infragistics.WebUI.WebScheduleDataProvider.Design.Strings";

		/// <summary>
		/// Prefix joined to each image file name at compile time. GetDesignTimeHtml passes these
		/// names to GetWebResourceUrl and uses ResImageSQL when the component's type name contains
		/// "Sql".
		/// </summary>
		private const string ResImageDirectory = "Infragistics.WebUI.WebScheduleDataProvider.Design.Images.";
		internal const string ResImage		= ResImageDirectory + "dataSource_OLEDB.png";
		internal const string ResImageSQL	= ResImageDirectory + "dataSource_SQL.png";
		internal const string ResBackImage	= ResImageDirectory + "formElementBG.png";
		internal const string ResBackRightImage	= ResImageDirectory + "formElementBGRight.png";
	

	}
}
