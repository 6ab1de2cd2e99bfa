<%@ Page Language="C#" Inherits="admin_topic_add" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>专题信息</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3><asp:Label ID="lb_title" runat="server" /></h3>
<p><a href="topiclist.aspx">返回专题列表</a></p>
<table class="edit">
  <tr><th>标题</th><td><asp:TextBox ID="txt_title" runat="server" Width="400" /></td></tr>
  <tr><th>颜色</th><td><asp:DropDownList ID="drpcolor" runat="server" OnPreRender="drpcolor_PreRender" /></td></tr>
  <tr><th>图片</th><td><asp:TextBox ID="txt_imgtitle" runat="server" Width="300" />
    <asp:FileUpload ID="file_titlepic" runat="server" />
    <asp:Button ID="Button2" runat="server" Text="上传" OnClick="Button2_Click" />
    <asp:Label ID="upload_msg" runat="server" /></td></tr>
  <tr><th>简介</th><td><asp:TextBox ID="txtTopicSummary" runat="server" TextMode="MultiLine" Rows="4" Width="400" /></td></tr>
  <tr><th>专题管理员</th><td><asp:TextBox ID="txtTopicManager" runat="server" />
    <asp:Button ID="Button4" runat="server" Text="取会员资料" OnClick="Button4_Click" /></td></tr>
  <tr><th>管理员介绍</th><td><asp:TextBox ID="txtTopicManagerIntro" runat="server" TextMode="MultiLine" Rows="3" Width="400" /></td></tr>
  <tr><th>管理员照片</th><td><asp:TextBox ID="txtTopicManagerPic" runat="server" Width="300" />
    <asp:FileUpload ID="FileUpload1" runat="server" />
    <asp:Button ID="Button3" runat="server" Text="上传" OnClick="Button3_Click" />
    <asp:Label ID="upload_msg2" runat="server" /></td></tr>
  <tr><th>创建时间</th><td><asp:TextBox ID="txt_datetime" runat="server" /></td></tr>
  <tr><th></th><td><asp:Button ID="Button1" runat="server" Text="添加专题" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
