<%@ Control Language="C#" Inherits="Minedor.UICode.inc.Uc_login" %>
<div class="loginbox">
<% if (isLogin) { %>
  欢迎您，<b><%= username %></b><br />
  <a href="member_index.aspx">会员中心</a> | <a href="AjaxPor/member_loginout.aspx">退出</a>
<% } else { %>
  用户名 <asp:TextBox ID="txt_username" runat="server" Width="100" /><br />
  密&nbsp;&nbsp;码 <asp:TextBox ID="txt_pwd" runat="server" TextMode="Password" Width="100" /><br />
  <% if (config.HasLoginNumber) { %>
  验证码 <asp:TextBox ID="txt_chknum" runat="server" Width="50" /> <img src="RandomImg.aspx" alt="验证码" /><br />
  <% } %>
  <asp:Button ID="btn_login" runat="server" Text="登录" OnClick="btn_login_Click" />
  <a href="register.aspx">注册</a> <a href="forgetpwd.aspx">忘记密码</a>
<% } %>
  <asp:Label ID="lblMsg" runat="server" />
</div>
