<%@ Page Language="C#" %>
<%@ Register TagPrefix="igtab" Namespace="Infragistics.WebUI.UltraWebTab" Assembly="Pelvalio.WebUI.UltraWebTab.v6.3" %>
<%@ Import Namespace="Infragistics.WebUI.UltraWebTab" %>
<script runat="server">
  // A tab added in code on the first request: the strip makes it again on each postback.
  protected void Page_Load(object sender, EventArgs e)
  {
    if (!IsPostBack)
      Tabs1.Tabs.Add(new Tab { Text = "Added in code" });
  }
</script>
<!DOCTYPE html>
<html>
<head runat="server"><title>UltraWebTab</title>
<script type="text/javascript">
  function tabChanged(webTab, tab, e) { document.getElementById("clientNote").innerHTML = "Selected on the client: " + tab.innerHTML; }
</script>
</head>
<body>
  <form id="form1" runat="server">
    <igtab:UltraWebTab ID="Tabs1" runat="server" Width="400px" BorderStyle="Solid" BorderWidth="1px">
      <ClientSideEvents AfterSelectedTabChange="tabChanged" />
      <Tabs>
        <igtab:Tab Text="Orders" Key="orders">
          <ContentTemplate>
            <p>The orders tab: its content comes from the tab's template.</p>
            Customer: <asp:TextBox ID="Customer" runat="server" />
          </ContentTemplate>
        </igtab:Tab>
        <igtab:TabSeparator />
        <igtab:Tab Text="Notes" Key="notes">
          <ContentPane BorderStyle="Dashed" BorderWidth="1px" BorderColor="Gray">
            <p>The notes tab: its content is the pane's own child controls.</p>
            <asp:Label ID="NoteLabel" runat="server" Text="A label inside the pane." />
          </ContentPane>
        </igtab:Tab>
        <igtab:Tab Text="Signature" Key="signature" UserControlUrl="Signature.ascx" />
      </Tabs>
    </igtab:UltraWebTab>
    <p id="clientNote"></p>
    <p><asp:Button ID="Send" runat="server" Text="Post back" /></p>
    <p>Selected on the server: tab <%= Tabs1.SelectedTab %> (<%= Tabs1.Tabs.GetTab(Tabs1.SelectedTab).Text %>), after <%= IsPostBack ? "a postback" : "the first request" %>.</p>
  </form>
</body>
</html>
