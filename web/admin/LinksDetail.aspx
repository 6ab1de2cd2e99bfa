<%@ Page Language="C#" Inherits="admin_linksdetail" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>友情链接</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<h3><asp:Label ID="lblInfo" runat="server" /></h3>
<table class="form">
  <tr><td>编号</td><td><asp:TextBox ID="txtLinkID" runat="server" /></td></tr>
  <tr><td>链接文字</td><td><asp:TextBox ID="txtLinkText" runat="server" Width="300" /></td></tr>
  <tr><td>链接地址</td><td><asp:TextBox ID="txtLinkURL" runat="server" Width="300" /></td></tr>
  <tr><td>Logo</td><td><asp:TextBox ID="txtlogourl" runat="server" Width="300" />
    <mdr:WebUploadImg ID="imgUpload" runat="server" ComputerUrlPath="upload/links/" OnUploaded="imgUpload_Uploaded" /></td></tr>
  <tr><td>审核</td><td><asp:DropDownList ID="drpIsAudit" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="btnPost" runat="server" Text="添加" OnClick="btnPost_Click" />
    <asp:Label ID="lblMsg" runat="server" CssClass="msg" />
    <a href="linkslist.aspx">返回列表</a></td></tr>
</table>
</form>
</body>
</html>
