<%@ Control Language="C#" AutoEventWireup="true" CodeFile="RateCode.ascx.cs" Inherits="parameters_RateCode" %>
<asp:Label ID="RateCodeLabel" runat="server" AssociatedControlID="RateCodeList" />
<asp:DropDownList ID="RateCodeList" runat="server" />
<asp:RequiredFieldValidator ID="RateCodeListRequired" runat="server" ControlToValidate="RateCodeList" /><br />
