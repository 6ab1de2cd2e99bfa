<%@ Page Language="C#" Inherits="admin_poweruserclass_detail" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>专家分类</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3><asp:Label ID="lb_title" runat="server" /></h3>
<p><a href="poweruserclass.aspx">返回专家分类</a></p>
<table class="edit">
  <tr><th>分类名称</th><td><asp:TextBox ID="txtPowerClassName" runat="server" /></td></tr>
  <tr><th>图片</th><td><asp:TextBox ID="txtPowerUserPic" runat="server" Width="300" />
    <asp:FileUpload ID="fileupload" runat="server" />
    <asp:Button ID="Button2" runat="server" Text="上传" OnClick="Button2_Click" />
    <asp:Label ID="upload_msg" runat="server" /></td></tr>
  <tr><th>说明</th><td><asp:TextBox ID="txtComment" runat="server" TextMode="MultiLine" Rows="3" Width="400" /></td></tr>
  <tr><th></th><td><asp:Button ID="Button1" runat="server" Text="添加分类" OnClick="Button1_Click" /></td></tr>
</table>
</form>
</body>
</html>
