<%@ Page Language="C#" Inherits="Minedor.UICode.Member_userinfo" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>个人资料</title>
<link href="<%= templatePath %>/style/css.css" rel="stylesheet" type="text/css" />
<script src="js/js.js"></script>
<%= Minedor.BusRule.commRul.getAreaScript() %>
</head>
<body class="mcpage">
<form id="form1" runat="server" enctype="multipart/form-data">
<h3>个人资料</h3>
<table class="mcform">
  <tr><td>用户名</td><td><%= user.Username %>（登录 <%= usertimes %> 次）</td></tr>
  <tr><td>性别</td><td><asp:RadioButtonList ID="Rad_sex" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
    <asp:ListItem Value="1">男</asp:ListItem><asp:ListItem Value="2">女</asp:ListItem></asp:RadioButtonList></td></tr>
  <tr><td>所在地</td><td><asp:DropDownList ID="drpprovince" runat="server" /> <asp:DropDownList ID="drpcity" runat="server" /></td></tr>
  <tr><td>联系电话</td><td><asp:TextBox ID="txtMobel" runat="server" MaxLength="50" /></td></tr>
  <tr><td>个人主页</td><td><asp:TextBox ID="txt_homepage" runat="server" MaxLength="200" /></td></tr>
  <tr><td>MSN</td><td><asp:TextBox ID="txt_msn" runat="server" MaxLength="100" /></td></tr>
  <tr><td>QQ</td><td><asp:TextBox ID="txt_qq" runat="server" MaxLength="20" /></td></tr>
  <tr><td>个性签名</td><td><asp:TextBox ID="txt_sign" runat="server" TextMode="MultiLine" Rows="4" Columns="40" /></td></tr>
  <tr><td></td><td><asp:CheckBox ID="chk_hiddeninfo" runat="server" Text="不公开我的联系方式" /></td></tr>
  <tr><td></td><td><asp:Button ID="btn_submitinfo" runat="server" Text="保存资料" OnClick="btn_submitinfo_Click" /></td></tr>
</table>
<h3>个人头像</h3>
<table class="mcform">
  <tr><td>当前头像</td><td><img id="headpic" src="headpic/<%= user.Head == null || user.Head == "" ? "~no_photo.jpg" : user.Head %>" width="90" height="100" class="headpic" alt="头像" /></td></tr>
  <tr><td>上传头像</td><td><asp:FileUpload ID="file_head" runat="server" /> <asp:Button ID="Button1" runat="server" Text="上传" OnClick="Button1_Click" />
    <br />jpg、gif、png 图片，最大200k <asp:Label ID="errmsg" runat="server" ForeColor="Red" /></td></tr>
</table>
</form>
</body>
</html>
