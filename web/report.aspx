<%@ Page Language="C#" AutoEventWireup="true" CodeFile="report.aspx.cs" Inherits="report" %>
<html>
<head><title>Report</title></head>
<body>
  <form id="ReportForm" runat="server">
    <asp:PlaceHolder ID="ParameterHolder" runat="server" />
    <asp:Button ID="RunButton" runat="server" Text="Run" OnClick="RunButton_Click" />
    <pre id="values"><asp:Literal ID="ValuesLiteral" runat="server" Mode="Encode" /></pre>
  </form>
</body>
</html>
