<%@ Page Language="C#" %>
<%@ Register TagPrefix="iglbar" Namespace="Infragistics.WebUI.UltraWebListbar" Assembly="Pelvalio.WebUI.UltraWebListbar.v6.3" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>UltraWebListbar</title></head>
<body>
  <form id="form1" runat="server">
    <%-- A licensed control: without an installed product key it refuses to construct (LicenseException). --%>
    <iglbar:UltraWebListbar ID="Listbar1" runat="server" ViewType="ExplorerBar" BrowserTarget="DownLevel">
      <Groups>
        <iglbar:Group Text="Mail">
          <Items>
            <iglbar:Item Text="Inbox" />
            <iglbar:Item Text="Sent Items" />
          </Items>
        </iglbar:Group>
        <iglbar:Group Text="Notes" Expanded="false">
          <Template><p>Group template content.</p></Template>
        </iglbar:Group>
      </Groups>
    </iglbar:UltraWebListbar>
  </form>
</body>
</html>
