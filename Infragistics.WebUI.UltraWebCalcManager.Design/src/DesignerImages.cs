namespace Infragistics.WebUI.UltraWebCalcManager.Design
{
	/// <summary>
	/// The images of the formula and function builders' trees and menus; each value is the image's
	/// index in their image lists.
	/// </summary>
	internal enum DesignerImages
	{
		All = 0,
		Unassigned,
		CategoryRoot,
		BuiltInFunction,
		CustomFunction,
		Column,
		ColumnCollection,
		RowCollection,
		GridRow,
		GridCell,
		NamedReference
	}
}
