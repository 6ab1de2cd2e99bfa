<%@ Control Language="C#" Inherits="Minedor.UICode.Userinfo" %>
<%@ Register TagPrefix="uc" TagName="top" Src="~/template/default/inc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="bottom" Src="~/template/default/inc/bottom.ascx" %>
<%= head() %>
<body>
<uc:top runat="server" />
<div class="main">
  <div class="nav"><%= bindnav() %></div>
  <%= forminput %>
  <div class="userlinks">
    <a href="userask.aspx?u=<%= Server.UrlEncode(umst.Username) %>">TA的提问</a> |
    <a href="useranswer.aspx?u=<%= Server.UrlEncode(umst.Username) %>">TA的回答</a> |
    <a href="userlod.aspx?user=<%= Server.UrlEncode(umst.Username) %>">投诉该用户</a>
  </div>
</div>
<uc:bottom runat="server" />
</body>
