<%@ Page Language="C#" Inherits="Minedor.UICode.Member_lodview" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>查看投诉</title>
<link href="<%= templatePath %>/style/css.css" rel="stylesheet" type="text/css" />
</head>
<body class="mcpage">
<form id="form1" runat="server">
<h3>查看投诉 <a href="Member_lodresived.aspx">投诉我的</a> <a href="member_lodsend.aspx">我的投诉</a></h3>
<% if (lod != null) { %>
<table class="mcform">
  <tr><td>投诉人</td><td><%= lod.Username %></td></tr>
  <tr><td>被投诉人</td><td><%= lod.UsernameLoded %></td></tr>
  <tr><td>时间</td><td><%= lod.CreateTime %></td></tr>
  <tr><td>状态</td><td><%= Minedor.BusRule.DictionaryRul.GetLodStateDictionaryByValue(lod.AuditState.ToString()).KeyName %></td></tr>
  <tr><td>投诉原因</td><td><%= Server.HtmlEncode(lod.Content) %></td></tr>
  <tr><td>被投诉人回复</td><td><%= Server.HtmlEncode(lod.LodedExplain ?? "") %></td></tr>
  <tr><td>处理意见</td><td><%= Server.HtmlDecode(lod.AuditRemark) %></td></tr>
</table>
<% if (lod.UsernameLoded == username && lod.AuditState != 2 && lod.AuditState != 4) { %>
<p>回复投诉：<br /><asp:TextBox ID="txtReply" runat="server" TextMode="MultiLine" Rows="5" Columns="60" /><br />
<asp:Button ID="Button1" runat="server" Text="回复" OnClick="Button1_Click" /></p>
<% } %>
<% if (lod.Username == username && lod.AuditState != 4) { %>
<p><asp:Button ID="Button2" runat="server" Text="撤消投诉" OnClick="Button2_Click" OnClientClick="return confirm('确定撤消此投诉？');" /></p>
<% } %>
<% } %>
</form>
</body>
</html>
