<%@ Page Language="C#" %>
<%@ Register TagPrefix="igtbar" Namespace="Infragistics.WebUI.UltraWebToolbar" Assembly="Pelvalio.WebUI.UltraWebToolbar.v6.3" %>
<script runat="server">
  // The items are added on the first request only; on a postback the toolbar makes them again
  // from its view state, and a click on a button raises the button's Click, then ButtonClicked.
  protected void Page_Init(object sender, EventArgs e)
  {
    Toolbar1.ButtonClicked += Toolbar1_ButtonClicked;
  }

  protected void Page_Load(object sender, EventArgs e)
  {
    if (!IsPostBack)
    {
      Toolbar1.Items.AddLabel("Document:");
      Toolbar1.Items.AddTextBox("notes.txt").ToolTip = "File name";
      Toolbar1.Items.AddSeparator();
      TBarButton save = Toolbar1.Items.AddButton("Save");
      save.Key = "save";
      save.Image = "ig_save.gif";
      save.ToolTip = "Save the document";
      Toolbar1.Items.AddButton("Print").Key = "print";
      TBarButton close = Toolbar1.Items.AddButton("Close");
      close.Key = "close";
      close.Enabled = false;
    }
  }

  void Toolbar1_ButtonClicked(object sender, ButtonEvent e)
  {
    Status.Text = "Clicked on the server: " + e.Button.Key + " (" + e.Button.Text + "), file name "
      + Toolbar1.Items[1].Text + ", " + Toolbar1.Items.Count + " items kept";
  }
</script>
<!DOCTYPE html>
<html>
<head runat="server"><title>UltraWebToolbar</title></head>
<body>
  <form id="form1" runat="server">
    <igtbar:UltraWebToolbar ID="Toolbar1" runat="server" ImageDirectory="~/images/" ItemWidthDefault="70px"
      BackColor="#E8E8F0" BorderStyle="Solid" BorderWidth="1px" BorderColor="#8080A0" TextAlign="Center" />
    <p><asp:Label ID="Status" runat="server" Text="No button clicked yet." /></p>
  </form>
</body>
</html>
