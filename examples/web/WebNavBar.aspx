<%@ Page Language="C#" %>
<%@ Register TagPrefix="igtbl" Namespace="Infragistics.WebUI.UltraWebGrid" Assembly="Pelvalio.WebUI.UltraWebGrid.v6.3" %>
<%@ Register TagPrefix="ignav" Namespace="Infragistics.WebUI.WebNavBar" Assembly="Pelvalio.WebUI.WebNavBar.v6.3" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>WebNavBar</title></head>
<body>
  <form id="form1" runat="server">
    <igtbl:UltraWebGrid ID="Grid1" runat="server" Width="360px" />
    <%-- A licensed control: without an installed product key it refuses to construct (LicenseException). --%>
    <ignav:WebNavBar ID="NavBar1" runat="server" GridID="Grid1" Position="Bottom">
      <Navigation><Start Key="start" StepUnit="First" Step="-2147483648" DepthFirst="True" ToolTip="Start" /><Next Key="next" StepUnit="Row" Step="1" ToolTip="Next" /></Navigation>
      <Extension><Insert Key="add" /><Delete Key="del" /></Extension>
    </ignav:WebNavBar>
  </form>
</body>
</html>
