<%@ Page Language="C#" %>
<%@ Register TagPrefix="igcmbo" Namespace="Infragistics.WebUI.WebCombo" Assembly="Pelvalio.WebUI.WebCombo.v6.3" %>
<script runat="server">
	// The list the combo would drop down: bound on the first request, kept in view state after.
	protected void Page_Load(object sender, EventArgs e)
	{
		if (IsPostBack) return;
		System.Data.DataTable cities = new System.Data.DataTable();
		cities.Columns.Add("Id", typeof(int));
		cities.Columns.Add("City", typeof(string));
		cities.Rows.Add(1, "Oslo");
		cities.Rows.Add(2, "Bergen");
		cities.Rows.Add(3, "Tromsø");
		Combo1.DataSource = cities;
		Combo1.DataBind();
	}
</script>
<!DOCTYPE html>
<html>
<head runat="server"><title>WebCombo</title></head>
<body>
  <form id="form1" runat="server">
    <%-- A licensed control: without an installed product key it refuses to construct (LicenseException). --%>
    <igcmbo:WebCombo ID="Combo1" runat="server" DataTextField="City" DataValueField="Id" Editable="true">
      <ExpandEffects Type="Slide" Duration="100" />
      <ClientSideEvents AfterSelectChange="Combo1_AfterSelectChange" />
    </igcmbo:WebCombo>
  </form>
</body>
</html>
