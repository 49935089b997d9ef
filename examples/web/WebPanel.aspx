<%@ Page Language="C#" %>
<%@ Register TagPrefix="igmisc" Namespace="Infragistics.WebUI.WebControls" Assembly="Pelvalio.WebUI.Misc.v6.3" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>WebPanel</title></head>
<body>
  <form id="form1" runat="server">
    <igmisc:WebPanel ID="Expanded" runat="server" Text="Expanded panel" ImageDirectory="images" BorderStyle="Solid" BorderWidth="1px" Width="300px">
      <Template>
        <p>This content shows while the panel is expanded.</p>
        <asp:Label ID="Label1" runat="server" Text="A label inside the template." />
      </Template>
    </igmisc:WebPanel>
    <br />
    <igmisc:WebPanel ID="Collapsed" runat="server" Text="Collapsed panel" Expanded="false" ImageDirectory="images" BorderStyle="Solid" BorderWidth="1px" Width="300px">
      <Template>
        <p>This content shows once the panel is expanded.</p>
      </Template>
    </igmisc:WebPanel>
  </form>
</body>
</html>
