<%@ Page Language="C#" Inherits="Minedor.UICode.Member_sendmsg" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>写消息</title>
<link href="<%= templatePath %>/style/css.css" rel="stylesheet" type="text/css" />
</head>
<body class="mcpage">
<form id="form1" runat="server">
<h3>写消息 <a href="member_msgresived.aspx">收件箱</a> <a href="Member_msgsend.aspx">发件箱</a></h3>
<table class="mcform">
  <tr><td>收信人</td><td><asp:TextBox ID="txtmailto" runat="server" MaxLength="50" /></td></tr>
  <tr><td>标题</td><td><asp:TextBox ID="txt_title" runat="server" MaxLength="100" Columns="50" /></td></tr>
  <tr><td>内容</td><td><asp:TextBox ID="txt_content" runat="server" TextMode="MultiLine" Rows="8" Columns="50" /></td></tr>
  <tr><td></td><td><asp:Button ID="btn_post" runat="server" Text="发送" OnClick="btn_post_Click" /> <asp:Label ID="errmsg" runat="server" ForeColor="Red" /></td></tr>
</table>
</form>
</body>
</html>
