<%@ Page Language="C#" Inherits="Minedor.UICode.Member_userindex" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>我的首页</title>
<link href="<%= templatePath %>/style/css.css" rel="stylesheet" type="text/css" />
</head>
<body class="mcpage">
<form id="form1" runat="server">
<h3>我的首页</h3>
<img src="headpic/<%= user.Head == null || user.Head == "" ? "~no_photo.jpg" : user.Head %>" width="90" height="100" class="headpic" alt="头像" />
<ul>
  <li>用户名：<%= user.Username %></li>
  <li>积分：<%= user.EPoint %></li>
  <% if (config.OpenRealName) { %><li>实名认证：<%= returnRealNameChk() %></li><% } %>
  <li>新消息：<a href="member_msgresived.aspx"><%= getUsesrMsgNoRead() == "" ? "没有新消息" : "收件箱" + getUsesrMsgNoRead() %></a></li>
</ul>
<h3>我的收藏 <a href="member_userfav.aspx">管理</a></h3>
<asp:DataList ID="dlfavtask" runat="server">
  <ItemTemplate><a href="<%# Eval("FavURL") %>" target="_blank"><%# Eval("Title") %></a> <%# Eval("CreateTime", "{0:yy-MM-dd}") %></ItemTemplate>
</asp:DataList>
</form>
</body>
</html>
