<%@ Page Language="C#" %>
<%@ Register TagPrefix="igmisc" Namespace="Infragistics.WebUI.Misc" Assembly="Pelvalio.WebUI.Misc.v6.3" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>WebGroupBox</title></head>
<body>
  <form id="form1" runat="server">
    <%-- A licensed control: without an installed product key it refuses to construct (LicenseException). --%>
    <igmisc:WebGroupBox ID="GroupBox1" runat="server" Text="Group box" TitleAlignment="Center">
      <Template><p>Group box content.</p></Template>
    </igmisc:WebGroupBox>
  </form>
</body>
</html>
