<%@ Page Language="C#" %>
<%@ Register TagPrefix="igsch" Namespace="Infragistics.WebUI.WebSchedule" Assembly="Pelvalio.WebUI.WebSchedule.v6.3" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>WebDayView</title></head>
<body>
  <form id="form1" runat="server">
    <igsch:WebScheduleInfo ID="Schedule1" runat="server" />
    <%-- A licensed view: without an installed product key it refuses to construct (LicenseException). --%>
    <igsch:WebDayView ID="View1" runat="server" WebScheduleInfoID="Schedule1" />
  </form>
</body>
</html>
