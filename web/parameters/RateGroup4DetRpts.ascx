<%@ Control Language="C#" AutoEventWireup="true" CodeFile="RateGroup4DetRpts.ascx.cs" Inherits="parameters_RateGroup4DetRpts" %>
<table>
  <tr>
    <td><asp:Label ID="RateGroupLabel" runat="server" AssociatedControlID="RateGroupList" /></td>
    <td>
      <asp:DropDownList ID="RateGroupList" runat="server" OnSelectedIndexChanged="RateGroupList_SelectedIndexChanged" />
      <asp:RequiredFieldValidator ID="RateGroupListRequired" runat="server" ControlToValidate="RateGroupList" />
    </td>
  </tr>
  <tr id="IdentifierRow" runat="server" visible="false">
    <td><asp:Label ID="IdentifierLabel" runat="server" AssociatedControlID="IdentifierList" /></td>
    <td>
      <asp:DropDownList ID="IdentifierList" runat="server" />
      <asp:RequiredFieldValidator ID="IdentifierListRequired" runat="server" ControlToValidate="IdentifierList" />
    </td>
  </tr>
</table>
