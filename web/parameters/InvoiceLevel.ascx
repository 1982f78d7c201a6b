<%@ Control Language="C#" AutoEventWireup="true" CodeFile="InvoiceLevel.ascx.cs" Inherits="parameters_InvoiceLevel" %>
<asp:Label ID="AccountLevelLabel" runat="server" AssociatedControlID="AccountLevelList" />
<asp:DropDownList ID="AccountLevelList" runat="server" OnSelectedIndexChanged="AccountLevelList_SelectedIndexChanged" /><br />
