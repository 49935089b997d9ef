<%@ Page Language="C#" %>
<%@ Register TagPrefix="ignav" Namespace="Infragistics.WebUI.UltraWebNavigator" Assembly="Pelvalio.WebUI.UltraWebNavigator.v6.3" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>UltraWebTree</title></head>
<body>
  <form id="form1" runat="server">
    <asp:XmlDataSource ID="TreeData" runat="server" XPath="/catalog/*">
      <Data>
        <catalog>
          <shelf name="Fiction" icon="images/ig_folder.gif">
            <book name="The Hobbit" icon="images/ig_page.gif" />
            <book name="Dune" icon="images/ig_page.gif" />
          </shelf>
          <shelf name="Science" icon="images/ig_folder.gif">
            <shelf name="Physics" icon="images/ig_folder.gif">
              <book name="Relativity" icon="images/ig_page.gif" />
            </shelf>
          </shelf>
        </catalog>
      </Data>
    </asp:XmlDataSource>
    <ignav:UltraWebTree ID="Catalog" runat="server" DataSourceID="TreeData" InitialExpandDepth="1" Width="300px">
      <DataBindings>
        <ignav:NodeBinding DataMember="shelf" TextField="name" ImageUrlField="icon" />
        <ignav:NodeBinding DataMember="book" TextField="name" ImageUrlField="icon" />
      </DataBindings>
      <ClientSideEvents NodeClick="onNodeClick" NodeExpand="onNodeExpand" NodeChecked="onNodeChecked" />
      <Styles>
        <ignav:Style CssClass="Shelf" Font-Bold="true" />
      </Styles>
      <Levels>
        <ignav:Level Index="0" LevelClass="Shelf" />
      </Levels>
    </ignav:UltraWebTree>
    <p>Tasks (check boxes are read back on postback):</p>
    <ignav:UltraWebTree ID="Tasks" runat="server">
      <Nodes>
        <ignav:Node Text="Release" Expanded="true" ImageUrl="images/ig_folder.gif">
          <Nodes>
            <ignav:Node Text="Build" CheckBox="true" Checked="true" />
            <ignav:Node Text="Test" CheckBox="true" />
            <ignav:Node Text="Docs" TargetUrl="Default.aspx" TargetFrame="_blank" ToolTip="The site's pages" />
          </Nodes>
        </ignav:Node>
      </Nodes>
    </ignav:UltraWebTree>
    <asp:Button ID="Post" runat="server" Text="Post back" />
  </form>
</body>
</html>
