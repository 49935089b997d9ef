<%@ Page Language="C#" %>
<%@ Register TagPrefix="igsch" Namespace="Infragistics.WebUI.WebSchedule" Assembly="Pelvalio.WebUI.WebSchedule.v6.3" %>
<script runat="server">
  // A click on a day posts back and selects it; the buttons and drop-downs change the month.
  protected void Calendar1_ValueChanged(object sender, EventArgs e)
  {
    Chosen.Text = Calendar1.Value.HasValue ? "Selected: " + Calendar1.Value.Value.ToString("yyyy-MM-dd") : "No day selected";
  }
</script>
<!DOCTYPE html>
<html>
<head runat="server"><title>WebCalendar</title></head>
<body>
  <form id="form1" runat="server">
    <igsch:WebCalendar ID="Calendar1" runat="server" OnValueChanged="Calendar1_ValueChanged">
      <Layout ShowMonthDropDown="true" ShowYearDropDown="true">
        <FooterTemplate>Pick a day; <asp:Label ID="Picked" runat="server" Text="the month moves with the buttons" /></FooterTemplate>
      </Layout>
    </igsch:WebCalendar>
    <p><asp:Label ID="Chosen" runat="server" /></p>
  </form>
</body>
</html>
