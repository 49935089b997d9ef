<%@ Page Language="C#" %>
<%@ Register TagPrefix="igspell" Namespace="Infragistics.WebUI.WebSpellChecker" Assembly="Pelvalio.WebUI.WebSpellChecker.v6.3" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>WebSpellCheckerDialog</title></head>
<body>
  <form id="form1" runat="server">
    <%-- The page WebSpellChecker.aspx opens. A licensed control: without an installed product key it refuses to construct (LicenseException). --%>
    <igspell:WebSpellCheckerDialog ID="Dialog" runat="server" />
  </form>
</body>
</html>
