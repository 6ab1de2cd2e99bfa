<%@ Page Language="C#" Inherits="admin_rightdetail" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>权限关键字</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3><asp:Label ID="lblInfo" runat="server" /></h3>
<table class="edit">
  <tr><th>关键字</th><td><asp:TextBox ID="txtRight" runat="server" /> (页面检查的权限名，如 userlist)</td></tr>
  <tr><th>名称</th><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
</table>
<p><asp:Button ID="btnPost" runat="server" Text="保存" OnClick="btnPost_Click" />
  <input type="button" value="返回" onclick="window.location='rightlist.aspx'" />
  <asp:Label ID="lblMsg" runat="server" ForeColor="Red" /></p>
</form>
</body>
</html>
