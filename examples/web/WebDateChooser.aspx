<%@ Page Language="C#" %>
<%@ Register TagPrefix="igsch" Namespace="Infragistics.WebUI.WebSchedule" Assembly="Pelvalio.WebUI.WebSchedule.v6.3" %>
<script runat="server">
  // The date typed in the text box, or clicked in the drop-down calendar, comes back as Value.
  protected void Chooser1_ValueChanged(object sender, EventArgs e)
  {
    Chosen.Text = Chooser1.Value == null ? "No date" : "Chosen: " + ((DateTime)Chooser1.Value).ToString("yyyy-MM-dd");
  }
</script>
<!DOCTYPE html>
<html>
<head runat="server"><title>WebDateChooser</title></head>
<body>
  <form id="form1" runat="server">
    <igsch:WebDateChooser ID="Chooser1" runat="server" Format="Long" NullDateLabel="(none)" OnValueChanged="Chooser1_ValueChanged" />
    <asp:Button ID="Send" runat="server" Text="Send" />
    <p><asp:Label ID="Chosen" runat="server" /></p>
  </form>
</body>
</html>
