using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Infragistics.WebUI.UltraWebGrid;

namespace Infragistics.WebUI.WebCombo
{
	/// <summary>
	/// Delegate used in InitializeLayout event. Event is raised when
	/// the layout for the combo box is getting initialized.
	/// </summary>
	public delegate void InitializeLayoutEventHandler(object sender, LayoutEventArgs e);

	/// <summary>
	/// Delegate used in InitializeRow event. Event is raised when
	/// a row in the combo box is getting initialized.
	/// </summary>
	public delegate void InitializeRowEventHandler(object sender, RowEventArgs e);
	
	/// <summary>
	/// Delegate to handle the InitializeFooter event of the
	/// instance of the class defined by the user deriving from
	/// Infragistics.WebUI.WebCombo.UltraWebCombo.
	/// </summary>
	public delegate void InitializeFooterEventHandler(object sender, FooterEventArgs e);
	
	/// <summary>
	/// Delegate used in SelectedRowChanged event. Event is raised when
	/// a row in the combo box is selected using the UI or by setting the
	/// corresponding properties of UltraWebCombo.
	/// </summary>
	public delegate void SelectedRowChangedEventHandler(object sender, SelectedRowChangedEventArgs e);
	
	/// <summary>
    /// Delegate used in InitializeDataSource event.
	/// Event is raised when the combo box data source is getting bound.
	/// </summary>
	public delegate void InitializeDataSourceEventHandler(object sender, WebComboEventArgs e);
	
	/// <summary>
	/// Delegate used in PageIndexChanged event.
	/// Event is raised when cliked on a page button to move to some other page.
	/// </summary>
	public delegate void PageIndexChangedEventHandler(object sender, PageEventArgs e);
}
