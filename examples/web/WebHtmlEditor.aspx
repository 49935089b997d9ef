<%@ Page Language="C#" %>
<%@ Register TagPrefix="ighe" Namespace="Infragistics.WebUI.WebHtmlEditor" Assembly="Pelvalio.WebUI.WebHtmlEditor.v6.3" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>WebHtmlEditor</title></head>
<body>
  <form id="form1" runat="server">
    <p>The editor's tab strip with the default look: the Design tab is highlighted, the HTML tab is not.</p>
    <ighe:WebHtmlEditor ID="Editor1" runat="server" Width="400px" ImageDirectory="images" />
    <p>Without default styles, with its own captions and highlight.</p>
    <ighe:WebHtmlEditor ID="Editor2" runat="server" Width="400px" ImageDirectory="images" UseDefaultStyles="None">
      <TabStrip DesignText="Edit" HtmlText="Source" HighlightBorderStyle="Dotted" HighlightBorderColor="Green" />
    </ighe:WebHtmlEditor>
  </form>
</body>
</html>
