<%@ Page Language="C#" AutoEventWireup="true" Inherits="ASP.errors_reportviewer" %>
<html>
<head><title>Report viewer not found</title></head>
<body>
  <h1><asp:Label ID="NotFoundLabel" runat="server" /></h1>
  <p><asp:Label ID="ErrorLabel" runat="server" /></p>
  <p><asp:HyperLink ID="DownloadHyperLink" runat="server" NavigateUrl="http://www.microsoft.com/downloads/details.aspx?FamilyId=E7D661BA-DC95-4EB3-8916-3E31340DDC2C" /></p>
</body>
</html>
