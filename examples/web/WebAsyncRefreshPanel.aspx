<%@ Page Language="C#" %>
<%@ Register TagPrefix="igmisc" Namespace="Infragistics.WebUI.Misc" Assembly="Pelvalio.WebUI.Misc.v6.3" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>WebAsyncRefreshPanel</title></head>
<body>
  <form id="form1" runat="server">
    <%-- A licensed control: without an installed product key it refuses to construct (LicenseException). --%>
    <asp:CheckBox ID="Trigger" runat="server" AutoPostBack="true" Text="Refresh" />
    <igmisc:WebAsyncRefreshPanel ID="Panel1" runat="server" TriggerControlIDs="Trigger" Width="300px">
      <asp:Label ID="Time" runat="server" />
    </igmisc:WebAsyncRefreshPanel>
  </form>
</body>
</html>
