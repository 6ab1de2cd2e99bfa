<%@ Page Language="C#" Inherits="admin_psendtypedetail" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>配送方式</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3><asp:Label ID="lb_title" runat="server" /></h3>
<table class="form">
  <tr><td>配送方式</td><td><asp:TextBox ID="txtsendtype" runat="server" />
    <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtsendtype" ErrorMessage="请填写配送方式" Display="Dynamic" /></td></tr>
  <tr><td>费用</td><td><asp:TextBox ID="txt_money" runat="server" Width="80" /> 元
    <asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="txt_money" Type="Double" MinimumValue="0" MaximumValue="100000" ErrorMessage="请填写正确的费用" Display="Dynamic" /></td></tr>
  <tr><td>说明</td><td><asp:TextBox ID="txt_content" runat="server" TextMode="MultiLine" Rows="4" Width="400" /></td></tr>
  <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" />
    <asp:Label ID="lblMsg" runat="server" CssClass="msg" />
    <a href="psendtypelist.aspx">返回列表</a></td></tr>
</table>
</form>
</body>
</html>
