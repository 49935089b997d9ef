<%@ Page Language="C#" %>
<%@ Import Namespace="System.IO" %>
<!DOCTYPE html>
<html>
<head><title>Pelvalio web controls</title></head>
<body>
  <h1>Pelvalio web controls</h1>
  <ul>
  <% foreach (string file in Directory.GetFiles(Server.MapPath("~/"), "*.aspx")) {
       string name = Path.GetFileName(file);
       if (name == "Default.aspx") continue; %>
    <li><a href="<%= name %>"><%= Path.GetFileNameWithoutExtension(name) %></a></li>
  <% } %>
  </ul>
</body>
</html>
