<%@ Control Language="C#" AutoEventWireup="true" CodeFile="AllIdent1.ascx.cs" Inherits="parameters_AllIdent1" %>
<asp:Label ID="IdentifierLabel1" runat="server" AssociatedControlID="AllIdent1List" />
<asp:DropDownList ID="AllIdent1List" runat="server" />
<asp:RequiredFieldValidator ID="AllIdent1ListRequired" runat="server" ControlToValidate="AllIdent1List" /><br />
<asp:Label ID="IdentifierLabel2" runat="server" AssociatedControlID="AllIdent2List" />
<asp:DropDownList ID="AllIdent2List" runat="server" /><br />
<asp:Label ID="IdentifierLabel3" runat="server" AssociatedControlID="AllIdent3List" />
<asp:DropDownList ID="AllIdent3List" runat="server" /><br />
<asp:Label ID="IdentifierLabel4" runat="server" AssociatedControlID="AllIdent4List" />
<asp:DropDownList ID="AllIdent4List" runat="server" /><br />
<asp:Label ID="IdentifierLabel5" runat="server" AssociatedControlID="AllIdent5List" />
<asp:DropDownList ID="AllIdent5List" runat="server" /><br />
