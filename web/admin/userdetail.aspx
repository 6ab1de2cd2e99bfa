<%@ Page Language="C#" Inherits="admin_userdetail" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>会员资料</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
<%= Minedor.BusRule.commRul.getAreaScript() %>
</head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<h3><asp:Label ID="lblInfo" runat="server" /></h3>
<table class="edit">
  <tr><th>用户名</th><td><asp:TextBox ID="txtUsername" runat="server" /></td></tr>
  <tr><th>头像</th><td><asp:Image ID="Image1" runat="server" Width="90" Height="100" /><br />
    <asp:TextBox ID="txt_titlepic" runat="server" /> <asp:FileUpload ID="file_titlepic" runat="server" />
    <asp:Button ID="Button1" runat="server" Text="上传" OnClick="Button1_Click" /> <asp:Label ID="upload_msg" runat="server" ForeColor="Red" /></td></tr>
  <tr><th>角色</th><td><asp:DropDownList ID="drpRuleID" runat="server" /></td></tr>
  <tr><th>密码</th><td><asp:TextBox ID="txtLoginPwd" runat="server" /> (不改请保留 ********；添加时留空则与用户名相同)</td></tr>
  <tr><th>邮箱</th><td><asp:TextBox ID="txtMail" runat="server" Width="200" /></td></tr>
  <tr><th>推荐人</th><td><asp:TextBox ID="txtNominater" runat="server" /></td></tr>
  <tr><th>密码问题</th><td><asp:TextBox ID="txtQuestion" runat="server" Width="200" /></td></tr>
  <tr><th>问题答案</th><td><asp:TextBox ID="txtAnswer" runat="server" /></td></tr>
  <tr><th>积分</th><td><asp:TextBox ID="txtEPoint" runat="server" Text="0" Width="80" /></td></tr>
  <tr><th>省份/城市</th><td><asp:DropDownList ID="drpprovince" runat="server" /> <asp:DropDownList ID="drpcity" runat="server" /></td></tr>
  <tr><th>主页</th><td><asp:TextBox ID="txtHomePage" runat="server" Width="200" /></td></tr>
  <tr><th>MSN</th><td><asp:TextBox ID="txtMSN" runat="server" /></td></tr>
  <tr><th>QQ</th><td><asp:TextBox ID="txtQQ" runat="server" /></td></tr>
  <tr><th>备注</th><td><asp:TextBox ID="txtRemark" runat="server" TextMode="MultiLine" Rows="4" Columns="50" /></td></tr>
  <tr><th>审核状态</th><td><asp:DropDownList ID="drpAuditState" runat="server">
    <asp:ListItem Value="0" Text="未审核" /><asp:ListItem Value="1" Text="已审核" /></asp:DropDownList></td></tr>
  <tr><th>选项</th><td><asp:CheckBox ID="chkIsKeepSecret" runat="server" Text="保密资料" />
    <asp:CheckBox ID="chkIsAdmin" runat="server" Text="管理员" />
    <asp:CheckBox ID="chkIsForbidden" runat="server" Text="禁用" />
    <asp:CheckBox ID="chkadminintro" runat="server" Text="推荐" /></td></tr>
  <tr><th>任务</th><td>报名 <asp:Label ID="lblTaskSignNum" runat="server" /> 参与 <asp:Label ID="lblTaskJoinNum" runat="server" /> 发布 <asp:Label ID="lblTaskPublishNum" runat="server" /></td></tr>
  <tr><th>注册时间</th><td><asp:Label ID="lblRegTime" runat="server" /></td></tr>
  <tr><th>最后登录</th><td><asp:Label ID="lblLoginTime" runat="server" /> 共 <asp:Label ID="lblLoginTimes" runat="server" /> 次</td></tr>
</table>
<p><asp:Button ID="btnPost" runat="server" Text="保存" OnClick="btnPost_Click" />
  <input type="button" value="返回" onclick="history.back()" />
  <asp:Label ID="lblMsg" runat="server" ForeColor="Red" /></p>
</form>
</body>
</html>
