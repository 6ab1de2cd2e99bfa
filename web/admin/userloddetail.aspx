<%@ Page Language="C#" Inherits="admin_userloddetail" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>处理投诉</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3><asp:Label ID="lblInfo" runat="server" /></h3>
<table class="edit">
  <tr><th>编号</th><td><asp:Label ID="lblID" runat="server" /></td></tr>
  <tr><th>投诉人</th><td><asp:Label ID="lblUsername" runat="server" /></td></tr>
  <tr><th>被投诉人</th><td><asp:Label ID="lblUsernameLoded" runat="server" /></td></tr>
  <tr><th>时间</th><td><asp:Label ID="lblCreateTime" runat="server" /></td></tr>
  <tr><th>标题</th><td><asp:Label ID="lblTitle" runat="server" /></td></tr>
  <tr><th>内容</th><td><asp:Label ID="lblContent" runat="server" /></td></tr>
  <tr><th>被投诉人回复</th><td><asp:Label ID="lblLodedExplain" runat="server" /></td></tr>
  <tr><th>处理记录</th><td><asp:Label ID="lblAuditRemark" runat="server" /></td></tr>
  <tr><th>处理状态</th><td><asp:DropDownList ID="drpAuditState" runat="server" /></td></tr>
  <tr><th>处理意见</th><td><asp:TextBox ID="txtRemarkAdd" runat="server" TextMode="MultiLine" Rows="4" Columns="50" /></td></tr>
</table>
<p><asp:Button ID="btnPost" runat="server" Text="处理" OnClick="btnPost_Click" />
  <input type="button" value="返回" onclick="window.location='userlodlist.aspx'" />
  <asp:Label ID="lblMsg" runat="server" ForeColor="Red" /></p>
</form>
</body>
</html>
