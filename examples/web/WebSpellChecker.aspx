<%@ Page Language="C#" %>
<%@ Register TagPrefix="igspell" Namespace="Infragistics.WebUI.WebSpellChecker" Assembly="Pelvalio.WebUI.WebSpellChecker.v6.3" %>
<script runat="server">
  // The client posts the texts back when a check ends (AutoPostBackFlags.SpellCheckComplete).
  void Checker_SpellCheckComplete(object sender, Infragistics.WebUI.WebSpellChecker.FinishedEventArgs e)
  {
    Result.Text = Server.HtmlEncode("Checked: \"" + e.UncheckedText + "\" became \"" + e.CheckedText + "\"");
  }
</script>
<!DOCTYPE html>
<html>
<head runat="server"><title>WebSpellChecker</title></head>
<body>
  <form id="form1" runat="server">
    <asp:TextBox ID="Text1" runat="server" TextMode="MultiLine" Rows="4" Columns="50" Text="Ths text has a fiew misspelt words." />
    <asp:Button ID="Check" runat="server" Text="Check spelling" OnClientClick="return false;" />
    <igspell:WebSpellChecker ID="Checker" runat="server" TextComponentId="Text1" ButtonId="Check"
        WebSpellCheckerDialogPage="WebSpellCheckerDialog.aspx" OnSpellCheckComplete="Checker_SpellCheckComplete">
      <SpellOptions AllowMixedCase="true"><PerformanceOptions SuggestSplitWords="false" /></SpellOptions>
      <DialogOptions Modal="true" WindowWidth="420" />
      <AutoPostBackFlags SpellCheckComplete="true" />
    </igspell:WebSpellChecker>
    <p><asp:Label ID="Result" runat="server" /></p>
  </form>
</body>
</html>
