<%@ Page Language="C#" Inherits="admin_template_fileedit" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>编辑模板文件</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3>编辑模板文件</h3>
<table class="form">
  <tr><td>文件</td><td><asp:TextBox ID="txt_title" runat="server" Width="400" ReadOnly="true" /></td></tr>
  <tr><td>内容</td><td><asp:TextBox ID="txt_content" runat="server" TextMode="MultiLine" Rows="25" Width="100%" /></td></tr>
  <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
    <asp:Label ID="label_msg" runat="server" CssClass="msg" />
    <a href="templatefilemng.aspx">返回文件列表</a></td></tr>
</table>
</form>
</body>
</html>
