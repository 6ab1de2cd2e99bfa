<%@ Page Language="C#" Inherits="admin_topicdetail" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>专题明细</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3><asp:Label ID="lb_title" runat="server" /></h3>
<p><a href="topiclist.aspx">返回专题列表</a> | <asp:HyperLink ID="HyperLink1" runat="server" Text="修改专题" /></p>
<table class="edit">
  <tr><th>标题</th><td><asp:TextBox ID="txt_title" runat="server" Width="400" ReadOnly="True" /></td></tr>
  <tr><th>图片</th><td><asp:TextBox ID="txt_imgtitle" runat="server" Width="300" ReadOnly="True" /></td></tr>
  <tr><th>简介</th><td><asp:TextBox ID="txtTopicSummary" runat="server" TextMode="MultiLine" Rows="4" Width="400" ReadOnly="True" /></td></tr>
  <tr><th>专题管理员</th><td><asp:TextBox ID="txtTopicManager" runat="server" ReadOnly="True" /></td></tr>
  <tr><th>管理员介绍</th><td><asp:TextBox ID="txtTopicManagerIntro" runat="server" TextMode="MultiLine" Rows="3" Width="400" ReadOnly="True" /></td></tr>
  <tr><th>管理员照片</th><td><asp:TextBox ID="txtTopicManagerPic" runat="server" Width="300" ReadOnly="True" /></td></tr>
  <tr><th>创建时间</th><td><asp:TextBox ID="txt_datetime" runat="server" ReadOnly="True" /></td></tr>
</table>
<h4>子专题</h4>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" CssClass="list" EmptyDataText="没有子专题">
  <Columns>
    <asp:HyperLinkField HeaderText="子专题" DataTextField="SubTopicTitle" DataNavigateUrlFields="SubTopicId" DataNavigateUrlFormatString="subtopic_detail.aspx?id={0}" />
    <asp:BoundField HeaderText="关键字" DataField="SubTopicKeyWord" />
    <asp:BoundField HeaderText="排序" DataField="SortID" />
    <asp:HyperLinkField Text="条目" DataNavigateUrlFields="SubTopicId" DataNavigateUrlFormatString="subtopic_item.aspx?id={0}" />
  </Columns>
</asp:GridView>
<div class="buttons"><asp:Button ID="Button1" runat="server" Text="添加子专题" OnClick="Button1_Click" /></div>
</form>
</body>
</html>
