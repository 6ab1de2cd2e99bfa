<%@ Page Language="C#" Inherits="admin_Login" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>管理员登录</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<div class="loginbox">
  <h2>管理员登录</h2>
  <p><asp:Label ID="lblMsg" runat="server" /></p>
  <asp:MultiView ID="mvLogin" runat="server" ActiveViewIndex="0">
    <asp:View ID="viewLogin" runat="server">
      <table>
        <tr><td>用户名</td><td><asp:TextBox ID="txtUsername" runat="server" /></td></tr>
        <tr><td>密码</td><td><asp:TextBox ID="txtPassword" runat="server" TextMode="Password" /></td></tr>
        <tr><td>验证码</td><td><asp:TextBox ID="txtValidNum" runat="server" Width="60" /> <asp:Image ID="imgValidNum" runat="server" AlternateText="验证码" /></td></tr>
        <tr><td></td><td>
          <asp:ImageButton ID="ibtnLogin" runat="server" ImageUrl="images/login.gif" AlternateText="登录" OnClick="ibtnLogin_Click" />
          <asp:ImageButton ID="ibtnReset" runat="server" ImageUrl="images/reset.gif" AlternateText="重填" OnClick="ibtnReset_Click" CausesValidation="false" />
        </td></tr>
      </table>
    </asp:View>
    <asp:View ID="viewWelcome" runat="server">
      <p><a href="index.aspx">进入管理首页</a></p>
    </asp:View>
  </asp:MultiView>
  <p class="version"><asp:Label ID="Label1" runat="server" /></p>
</div>
</form>
</body>
</html>
