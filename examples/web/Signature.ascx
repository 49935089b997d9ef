<%@ Control Language="C#" %>
<p>The signature tab: its content is the user control Signature.ascx.</p>
<asp:Label ID="Signed" runat="server" Text="Signed by the example site." />
