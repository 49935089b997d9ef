<%@ Page Language="C#" %>
<%@ Register TagPrefix="igtbl" Namespace="Infragistics.WebUI.UltraWebGrid" Assembly="Infragistics2.WebUI.UltraWebGrid.v5.1, Version=5.1.20051.37, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb" %>
<html><body><form runat="server"><igtbl:UltraWebGrid ID="Grid" runat="server" /></form></body></html>
