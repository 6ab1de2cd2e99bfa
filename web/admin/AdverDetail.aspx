<%@ Page Language="C#" Inherits="admin_adverdetail" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>广告</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<h3><asp:Label ID="lblInfo" runat="server" /></h3>
<table class="form">
  <tr><td>编号</td><td><asp:TextBox ID="txtAdverID" runat="server" /></td></tr>
  <tr><td>广告名称</td><td><asp:TextBox ID="txtAdverText" runat="server" Width="300" /></td></tr>
  <tr><td>类型</td><td><asp:DropDownList ID="drpadvertype" runat="server">
    <asp:ListItem Value="1" Text="广告位广告" />
    <asp:ListItem Value="0" Text="关键字广告" />
  </asp:DropDownList></td></tr>
  <tr><td>广告位</td><td><asp:DropDownList ID="drpadverareaid" runat="server" /></td></tr>
  <tr><td>问答分类</td><td><asp:ListBox ID="listCatList" runat="server" SelectionMode="Multiple" Rows="6" DataTextField="IaskCatName" DataValueField="IaskCatID" /></td></tr>
  <tr><td>链接标题</td><td><asp:TextBox ID="txtUrl" runat="server" Width="300" /></td></tr>
  <tr><td>广告内容</td><td><asp:TextBox ID="txtRemark" runat="server" TextMode="MultiLine" Rows="6" Width="400" /><br />
    <asp:FileUpload ID="upload" runat="server" /> <asp:Button ID="Button1" runat="server" Text="上传到内容" OnClick="Button1_Click" /></td></tr>
  <tr><td>排序</td><td><asp:TextBox ID="txtOrderID" runat="server" Width="60" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnPost" runat="server" Text="添加" OnClick="btnPost_Click" />
    <asp:Label ID="lblMsg" runat="server" CssClass="msg" />
    <a href="adverlist.aspx">返回列表</a></td></tr>
</table>
</form>
</body>
</html>
