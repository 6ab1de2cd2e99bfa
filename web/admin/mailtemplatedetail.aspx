<%@ Page Language="C#" Inherits="admin_mailtemplatedetail" %>
<%@ Register TagPrefix="FCKeditorV2" Namespace="FredCK.FCKeditorV2" Assembly="FredCK.FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>邮件模板</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3><asp:Label ID="lb_title" runat="server" /></h3>
<table class="form">
  <tr><td>编号</td><td><asp:TextBox ID="txtMailID" runat="server" Width="80" /></td></tr>
  <tr><td>标题</td><td><asp:TextBox ID="txt_title" runat="server" Width="400" /></td></tr>
  <tr><td>内容</td><td><FCKeditorV2:FCKeditor ID="txt_content" runat="server" /><br />{username} 用户名, {password} 密码, {url} 链接地址</td></tr>
  <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="添加内容" OnClick="Button1_Click" />
    <asp:Label ID="lblMsg" runat="server" CssClass="msg" />
    <a href="MailTemplateList.aspx">返回列表</a></td></tr>
</table>
</form>
</body>
</html>
