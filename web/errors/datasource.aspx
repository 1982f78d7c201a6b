<%@ Page Language="C#" AutoEventWireup="true" Inherits="ASP.errors_datasource" %>
<html>
<head><title>Data source error</title></head>
<body>
  <h1><asp:Label ID="HeaderLabel" runat="server" Text="Data source error" /></h1>
  <p><asp:Label ID="ErrorLabel" runat="server" Text="The reporting data source could not be used." /></p>
  <p><asp:HyperLink ID="HyperLink" runat="server" /></p>
</body>
</html>
