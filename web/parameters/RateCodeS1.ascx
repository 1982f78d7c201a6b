<%@ Control Language="C#" AutoEventWireup="true" CodeFile="RateCodeS1.ascx.cs" Inherits="parameters_RateCodeS1" %>
<asp:Label ID="RateCodeLabel1" runat="server" AssociatedControlID="RateCode1List" />
<asp:DropDownList ID="RateCode1List" runat="server" />
<asp:RequiredFieldValidator ID="RateCodeListRequired" runat="server" ControlToValidate="RateCode1List" /><br />
<asp:Label ID="RateCodeLabel2" runat="server" AssociatedControlID="RateCode2List" />
<asp:DropDownList ID="RateCode2List" runat="server" /><br />
<asp:Label ID="RateCodeLabel3" runat="server" AssociatedControlID="RateCode3List" />
<asp:DropDownList ID="RateCode3List" runat="server" /><br />
<asp:Label ID="RateCodeLabel4" runat="server" AssociatedControlID="RateCode4List" />
<asp:DropDownList ID="RateCode4List" runat="server" /><br />
<asp:Label ID="RateCodeLabel5" runat="server" AssociatedControlID="RateCode5List" />
<asp:DropDownList ID="RateCode5List" runat="server" /><br />
