<%@ Page Language="C#" %>
<%@ Register TagPrefix="ignav" Namespace="Infragistics.WebUI.UltraWebNavigator" Assembly="Pelvalio.WebUI.UltraWebNavigator.v6.3" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>UltraWebMenu</title></head>
<body>
  <form id="form1" runat="server">
    <asp:XmlDataSource ID="MenuData" runat="server" XPath="/site/*">
      <Data>
        <site>
          <section title="Panels" icon="images/ig_folder.gif">
            <page title="Web panel" url="WebPanel.aspx" icon="images/ig_page.gif" />
            <page title="Group box" url="WebGroupBox.aspx" icon="images/ig_page.gif" />
            <section title="More" icon="images/ig_folder.gif">
              <page title="Refresh panel" url="WebAsyncRefreshPanel.aspx" icon="images/ig_page.gif" />
            </section>
          </section>
          <section title="Navigation" icon="images/ig_folder.gif">
            <page title="Tree" url="UltraWebTree.aspx" icon="images/ig_page.gif" />
          </section>
        </site>
      </Data>
    </asp:XmlDataSource>
    <ignav:UltraWebMenu ID="SiteMenu" runat="server" DataSourceID="MenuData" DefaultIslandClass="Island" HoverClass="Hover" BackColor="#E8E8E8" Width="400px">
      <DataBindings>
        <ignav:ItemBinding DataMember="section" TextField="title" ImageUrlField="icon" />
        <ignav:ItemBinding DataMember="page" TextField="title" TargetUrlField="url" ImageUrlField="icon" />
      </DataBindings>
      <ImageUrls>
        <SubMenuImage Url="images/ig_submenu.gif" />
      </ImageUrls>
      <Styles>
        <ignav:Style CssClass="Island" BackColor="White" BorderStyle="Solid" BorderWidth="1px" BorderColor="Gray" />
        <ignav:Style CssClass="Top" Font-Bold="true" />
        <ignav:Style CssClass="Hover" BackColor="#C1D2EE" />
      </Styles>
      <Levels>
        <ignav:Level Index="0" LevelClass="Top" />
      </Levels>
    </ignav:UltraWebMenu>
    <p>Options (a click on a check mark posts back and toggles it):</p>
    <ignav:UltraWebMenu ID="Options" runat="server" DefaultIslandClass="Island">
      <Styles>
        <ignav:Style CssClass="Island" BackColor="White" BorderStyle="Solid" BorderWidth="1px" BorderColor="Gray" />
      </Styles>
      <Items>
        <ignav:Item Text="View">
          <Items>
            <ignav:Item Text="Status bar" CheckBox="true" Checked="true" />
            <ignav:Item Text="Toolbar" CheckBox="true" />
            <ignav:Item Separator="true" />
            <ignav:Item Text="Disabled" Enabled="false" />
          </Items>
        </ignav:Item>
      </Items>
    </ignav:UltraWebMenu>
  </form>
</body>
</html>
