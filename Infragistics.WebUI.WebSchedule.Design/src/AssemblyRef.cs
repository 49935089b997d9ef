using System;

namespace Infragistics.WebUI.WebSchedule.Design
{
	/// <summary>
	/// References internal to the design assemblies that need to be referred to throughout the design namespace.
	/// </summary>
	internal class AssemblyRef
	{
		#region AssemblyFileName or AssemblyName

		/// <summary>
		/// This assembly and its key, used in metadata attribs by control.
		/// </summary>
		public const string AssemblyFileName = "Pelvalio.WebUI.Design.v6.3, Version=6.3.20063.53, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

		#endregion AssemblyFileName or AssemblyName

		#region Resources

		/// <summary>
		/// The resource representing strings in the captions of dialogs/wizards etc. Used by SR.cs in design space.
		/// </summary>
		public const string BaseResourceName = "Infragistics.WebUI.WebSchedule.Design.Strings";

		/// <summary>
		/// Where images referenced by the design run time are found in the assembly.
		/// </summary>
		private const string ResImageDirectory = "Infragistics.WebUI.WebSchedule.Design.Images.";
		/// <summary>
		/// Full manifest resource names for images embedded in this assembly; they must match the
		/// embedded resource names exactly or the lookup finds nothing.
		/// </summary>
		internal const string ResImage = @"Infragistics.WebUI.WebSchedule.Design.Images.wsInfo.png";
		internal const string ResBackImage = @"Infragistics.WebUI.WebSchedule.Design.Images.formElementBG.png";
		internal const string ResBackRightImage = @"Infragistics.WebUI.WebSchedule.Design.Images.formElementBGRight.png";


		#endregion Resources

		public AssemblyRef()
		{
		}
	}
}
