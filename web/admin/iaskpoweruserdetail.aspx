<%@ Page Language="C#" Inherits="admin_iaskpoweruserdetail" %>
<%@ Register TagPrefix="FCKeditorV2" Namespace="FredCK.FCKeditorV2" Assembly="FredCK.FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>专家信息</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3><asp:Label ID="lb_title" runat="server" /></h3>
<p><a href="iaskpoweruser.aspx">返回专家列表</a></p>
<table class="edit">
  <tr><th>用户名</th><td><asp:TextBox ID="txtPowerUserName" runat="server" /></td></tr>
  <tr><th>专家分类</th><td><asp:DropDownList ID="drptype" runat="server" /></td></tr>
  <tr><th>擅长的问题分类</th><td><asp:ListBox ID="drpiaskcatlist" runat="server" SelectionMode="Multiple" Rows="6" /></td></tr>
  <tr><th>照片</th><td><asp:TextBox ID="txtPowerUserPic" runat="server" Width="300" />
    <asp:FileUpload ID="fileupload" runat="server" />
    <asp:Button ID="Button2" runat="server" Text="上传" OnClick="Button2_Click" />
    <asp:Label ID="upload_msg" runat="server" /></td></tr>
  <tr><th>专家介绍</th><td><FCKeditorV2:FCKeditor ID="txtPowerUserIntro" runat="server" /></td></tr>
  <tr><th>备注</th><td><asp:TextBox ID="txtComment" runat="server" Width="400" /></td></tr>
  <tr><th>选项</th><td><asp:CheckBox ID="chkIsAudit" runat="server" Text="已审核" />
    <asp:CheckBox ID="chkAdminIntro" runat="server" Text="推荐" /></td></tr>
  <tr><th></th><td><asp:Button ID="Button1" runat="server" Text="添加专家" OnClick="Button1_Click" /></td></tr>
</table>
<p><asp:Label ID="lblMsg" runat="server" CssClass="msg" /></p>
</form>
</body>
</html>
