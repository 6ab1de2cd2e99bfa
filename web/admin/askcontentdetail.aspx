<%@ Page Language="C#" Inherits="admin_askcontentdetail" %>
<%@ Register TagPrefix="FCKeditorV2" Namespace="FredCK.FCKeditorV2" Assembly="FredCK.FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>提问信息</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3><asp:Label ID="lb_title" runat="server" /></h3>
<p><a href="iaskcontentlist.aspx">返回问题列表</a></p>
<table class="edit">
  <tr><th>标题</th><td><asp:TextBox ID="txtAskTitle" runat="server" Width="400" /></td></tr>
  <tr><th>分类</th><td><asp:DropDownList ID="drpAskCat" runat="server" /></td></tr>
  <tr><th>状态</th><td><asp:DropDownList ID="drpAskState" runat="server" /></td></tr>
  <tr><th>内容</th><td><FCKeditorV2:FCKeditor ID="txtAskContent" runat="server" /></td></tr>
  <tr><th>提问人</th><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
  <tr><th>提问时间</th><td><asp:TextBox ID="txtAskTime" runat="server" /></td></tr>
  <tr><th>最后更新</th><td><asp:TextBox ID="txtLastUpdate" runat="server" /></td></tr>
  <tr><th>悬赏分</th><td><asp:TextBox ID="txtAskIntegral" runat="server" Width="60" /></td></tr>
  <tr><th>浏览次数</th><td><asp:TextBox ID="txtViewCount" runat="server" Width="60" /></td></tr>
  <tr><th>投票</th><td>支持 <asp:TextBox ID="txtVoteYes" runat="server" Width="60" /> 反对 <asp:TextBox ID="txtVoteNo" runat="server" Width="60" /></td></tr>
  <tr><th>最佳答案</th><td><FCKeditorV2:FCKeditor ID="txtBestAnswer" runat="server" /></td></tr>
  <tr><th>最佳答案回答人</th><td><asp:TextBox ID="txtAnswerUserName" runat="server" /></td></tr>
  <tr><th>提问总结</th><td><FCKeditorV2:FCKeditor ID="txtComment" runat="server" /></td></tr>
  <tr><th>邀请专家</th><td><asp:TextBox ID="txtPowerUserName" runat="server" />
    <asp:Button ID="Button2" runat="server" Text="发邮件邀请专家回答" OnClick="Button2_Click" /></td></tr>
  <tr><th>选项</th><td><asp:CheckBox ID="chkAdminIntro" runat="server" Text="推荐" />
    <asp:CheckBox ID="chkIsOverHidden" runat="server" Text="匿名" />
    <asp:CheckBox ID="chkIsDel" runat="server" Text="已删除" /></td></tr>
  <tr><th></th><td><asp:Button ID="Button1" runat="server" Text="添加提问" OnClick="Button1_Click" /></td></tr>
</table>
<p><asp:Label ID="lblMsg" runat="server" CssClass="msg" /></p>
</form>
</body>
</html>
