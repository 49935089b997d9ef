namespace Infragistics.WebUI.WebDialog
{   
    /// <summary>
    /// Specifies the modality of the WebModalDialogWindow.
    /// </summary>
    public enum DialogModality
	{
		/// <summary>
		/// Values are distinct bits: 1, 2 and 4.
		/// </summary>
		SingleInstanceModal		=	1,
		SingleInstanceModeless  =	2,
		MultiInstanceModeless	=   4
	}
}
