<%@ Control Language="C#" AutoEventWireup="true" CodeFile="YearPeriodStart.ascx.cs" Inherits="parameters_YearPeriodStart" %>
Year: <asp:DropDownList ID="YearList" runat="server" />
Period: <asp:DropDownList ID="PeriodList" runat="server" />
<asp:CustomValidator ID="CustomValidator" runat="server" OnServerValidate="CustomValidator_ServerValidate" /><br />
