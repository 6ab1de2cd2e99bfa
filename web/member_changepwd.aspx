<%@ Page Language="C#" Inherits="Minedor.UICode.Member_changepwd" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>修改密码</title>
<link href="<%= templatePath %>/style/css.css" rel="stylesheet" type="text/css" />
</head>
<body class="mcpage">
<form id="form1" runat="server">
<h3>修改密码</h3>
<table class="mcform">
  <tr><td>原密码</td><td><asp:TextBox ID="txt_oldpwd" runat="server" TextMode="Password" /></td></tr>
  <tr><td>新密码</td><td><asp:TextBox ID="txt_password" runat="server" TextMode="Password" /> 最少6个字符</td></tr>
  <tr><td>确认新密码</td><td><asp:TextBox ID="txt_repassword" runat="server" TextMode="Password" /></td></tr>
  <tr><td></td><td><asp:Button ID="btn_submitinfo" runat="server" Text="修改密码" OnClick="btn_submitinfo_Click" /></td></tr>
</table>
</form>
</body>
</html>
