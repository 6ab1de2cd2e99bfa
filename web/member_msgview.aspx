<%@ Page Language="C#" Inherits="Minedor.UICode.Member_msgview" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>查看消息</title>
<link href="<%= templatePath %>/style/css.css" rel="stylesheet" type="text/css" />
</head>
<body class="mcpage">
<form id="form1" runat="server">
<h3>查看消息</h3>
<table class="mcform">
  <tr><td>标题</td><td><asp:Label ID="label_title" runat="server" /></td></tr>
  <tr><td>发信人</td><td><asp:Label ID="label_from" runat="server" /></td></tr>
  <tr><td>收信人</td><td><asp:Label ID="label_to" runat="server" /></td></tr>
  <tr><td>时间</td><td><asp:Label ID="label_time" runat="server" /></td></tr>
  <tr><td>内容</td><td><asp:Label ID="label_msg" runat="server" /></td></tr>
</table>
<a href="member_msgresived.aspx">收件箱</a> <a href="Member_msgsend.aspx">发件箱</a>
</form>
</body>
</html>
