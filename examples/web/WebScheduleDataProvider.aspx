<%@ Page Language="C#" %>
<%@ Register TagPrefix="igsch" Namespace="Infragistics.WebUI.WebSchedule" Assembly="Pelvalio.WebUI.WebSchedule.v6.3" %>
<%@ Register TagPrefix="igdata" Namespace="Infragistics.WebUI.Data" Assembly="Pelvalio.WebUI.WebScheduleDataProvider.v6.3" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>WebScheduleOleDbProvider</title></head>
<body>
  <form id="form1" runat="server">
    <igsch:WebScheduleInfo ID="Schedule1" runat="server" />
    <%-- A licensed provider: without an installed product key it refuses to construct (LicenseException). --%>
    <igdata:WebScheduleOleDbProvider ID="Provider1" runat="server" WebScheduleInfoID="Schedule1" />
  </form>
</body>
</html>
