<%@ Page Language="C#" Inherits="admin_answerdetail" %>
<%@ Register TagPrefix="FCKeditorV2" Namespace="FredCK.FCKeditorV2" Assembly="FredCK.FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>答案信息</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3><asp:Label ID="lb_title" runat="server" /></h3>
<p><a href="iaskanswerlist.aspx">返回回答列表</a></p>
<table class="edit">
  <tr><th>问题编号</th><td><asp:TextBox ID="txtAskid" runat="server" /></td></tr>
  <tr><th>回答内容</th><td><FCKeditorV2:FCKeditor ID="txtAnswerContent" runat="server" /></td></tr>
  <tr><th>参考资料</th><td><asp:TextBox ID="txtRefURL" runat="server" Width="400" /></td></tr>
  <tr><th>回答人</th><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
  <tr><th>回答时间</th><td><asp:TextBox ID="txtAnswerTime" runat="server" /></td></tr>
  <tr><th>选项</th><td><asp:CheckBox ID="chkIsBest" runat="server" Text="最佳答案" />
    <asp:CheckBox ID="chkDelFlag" runat="server" Text="已删除" /></td></tr>
  <tr><th></th><td><asp:Button ID="Button1" runat="server" Text="添加答案" OnClick="Button1_Click" />
    <asp:Button ID="Button2" runat="server" Text="设为最佳答案" OnClick="Button2_Click" /></td></tr>
</table>
<p><asp:Label ID="lblMsg" runat="server" CssClass="msg" /></p>
</form>
</body>
</html>
