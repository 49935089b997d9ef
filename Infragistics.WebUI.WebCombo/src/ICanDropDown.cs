namespace Infragistics.WebUI.WebCombo
{
	/// <summary>
	/// Summary description for ICanDropDown.
	/// </summary>
	public interface ICanDropDown
	{
		/// <summary>
		/// Setting this shows or hides the drop-down; getting reports its state.
		/// </summary>
		bool DropDownVisible {get; set;}
	}
}
