<%@ Page Language="C#" AutoEventWireup="true" Inherits="ASP.errors_error" %>
<html>
<head><title>Error</title></head>
<body>
  <h1><asp:Label ID="HeadingLabel" runat="server" /></h1>
  <p><asp:Label ID="MessageLabel" runat="server" /></p>
  <p><asp:HyperLink ID="HyperLink" runat="server" /></p>
</body>
</html>
