<%@ Page Language="C#" %>
<%@ Register TagPrefix="igtbl" Namespace="Infragistics.WebUI.UltraWebGrid" Assembly="Pelvalio.WebUI.UltraWebGrid.v6.3" %>
<%@ Import Namespace="System.Data" %>
<script runat="server">
  // The grid binds once; on a postback its rows, columns and layout come back from view state.
  protected void Page_Load(object sender, EventArgs e)
  {
    if (!IsPostBack)
    {
      DataTable products = new DataTable("Products");
      products.Columns.Add("Id", typeof(int));
      products.Columns.Add("Name", typeof(string));
      products.Columns.Add("Price", typeof(decimal));
      string[] names = { "Tea", "Coffee", "Milk", "Cocoa", "Juice", "Water" };
      for (int i = 0; i < names.Length; i++)
        products.Rows.Add(i + 1, names[i], 1.5m + i);
      Grid1.DataSource = products;
      Grid1.DataBind();
    }
  }

  protected void Post_Click(object sender, EventArgs e)
  {
    UltraGridRow active = Grid1.DisplayLayout.ActiveRow;
    Status.Text = "Postback: " + Grid1.Rows.Count + " rows kept, page " + Grid1.DisplayLayout.Pager.CurrentPageIndex
      + ", active row " + (active == null ? "none" : active.Cells.FromKey("Name").Text)
      + ", selected rows " + Grid1.DisplayLayout.SelectedRows.Count;
  }
</script>
<!DOCTYPE html>
<html>
<head runat="server"><title>UltraWebGrid</title>
<script type="text/javascript">
  // Handlers the grid names in Grid1_Events; a click on a row makes it active and selected.
  function Grid1_AfterRowActivate(gridName, rowId) { }
  function Grid1_MouseOver(gridName, id, objectType) { }
  function selectRow(e) {
    var tr = e.target.closest("tr");
    if (!tr || !tr.id) return;
    var path = tr.id.substring(tr.id.indexOf("r_") + 2);
    document.getElementById("Grid1_state").value = path + "|" + path;
    Grid1_AfterRowActivate("Grid1", tr.id);
  }
</script>
</head>
<body>
  <form id="form1" runat="server">
    <div onclick="selectRow(event)">
    <igtbl:UltraWebGrid ID="Grid1" runat="server" Width="360px">
      <DisplayLayout CellPaddingDefault="3" BorderCollapseDefault="Collapse">
        <Pager AllowPaging="true" PageSize="4" />
        <FrameStyle BorderStyle="Solid" BorderWidth="1px" BorderColor="Gray" Font-Names="Verdana" Font-Size="10pt" />
        <HeaderStyleDefault BackColor="LightSteelBlue" />
        <RowAlternateStyleDefault BackColor="WhiteSmoke" />
        <SelectedRowStyleDefault BackColor="Gold" />
        <ClientSideEvents MouseOverHandler="Grid1_MouseOver" AfterRowActivateHandler="Grid1_AfterRowActivate" />
      </DisplayLayout>
    </igtbl:UltraWebGrid>
    </div>
    <asp:Button ID="Post" runat="server" Text="Post back" OnClick="Post_Click" />
    <p><asp:Label ID="Status" runat="server" /></p>
  </form>
</body>
</html>
