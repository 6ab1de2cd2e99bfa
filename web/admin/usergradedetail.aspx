<%@ Page Language="C#" Inherits="admin_usergradedetail" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>会员等级</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<h3><asp:Label ID="lblInfo" runat="server" /></h3>
<table class="edit">
  <tr><th>等级名称</th><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
  <tr><th>所需积分</th><td><asp:TextBox ID="txtPoint" runat="server" Width="80" /></td></tr>
  <tr><th>等级图片</th><td><asp:TextBox ID="txt_gradepic" runat="server" Width="240" /> <asp:FileUpload ID="file_titlepic" runat="server" />
    <asp:Button ID="Button1" runat="server" Text="上传" OnClick="Button1_Click" /> <asp:Label ID="upload_msg" runat="server" ForeColor="Red" /></td></tr>
</table>
<p><asp:Button ID="btnPost" runat="server" Text="保存" OnClick="btnPost_Click" />
  <input type="button" value="返回" onclick="window.location='usergradelist.aspx'" />
  <asp:Label ID="lblMsg" runat="server" ForeColor="Red" /></p>
</form>
</body>
</html>
