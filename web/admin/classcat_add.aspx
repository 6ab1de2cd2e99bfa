<%@ Page Language="C#" Inherits="admin_classcat_add" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>分类信息</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3>分类信息</h3>
<p><a href="TaskCatList.aspx">返回分类列表</a></p>
<table class="edit">
  <tr><th>编号</th><td><asp:TextBox ID="txt_TaskCatID" runat="server" Text="系统创建" ReadOnly="True" /></td></tr>
  <tr><th>分类名称</th><td><asp:TextBox ID="txt_TaskCatName" runat="server" /></td></tr>
  <tr><th>上级分类</th><td><asp:DropDownList ID="drp_parid" runat="server" DataTextField="IaskCatName" DataValueField="IaskCatID" />
    <asp:Button ID="Button2" runat="server" Text="使用上级分类的权限" OnClick="Button2_Click" /></td></tr>
  <tr><th>排序</th><td><asp:TextBox ID="txt_Pri" runat="server" Text="0" Width="60" /></td></tr>
  <tr><th>Meta关键字</th><td><asp:TextBox ID="txt_MetaKeyword" runat="server" Width="400" /></td></tr>
  <tr><th>Meta描述</th><td><asp:TextBox ID="txt_MetaDes" runat="server" Width="400" /></td></tr>
  <tr><th>可提问的会员组</th><td><asp:ListBox ID="lstUserGroupCanAsk" runat="server" SelectionMode="Multiple" Rows="5" /> (不选为所有会员组)</td></tr>
  <tr><th>可回答的会员组</th><td><asp:ListBox ID="lstUserGroupCanAnswer" runat="server" SelectionMode="Multiple" Rows="5" /> (不选为所有会员组)</td></tr>
  <tr><th>回答限制</th><td><asp:DropDownList ID="DrponlyPoweruser" runat="server">
    <asp:ListItem Value="0">按可回答的会员组</asp:ListItem>
    <asp:ListItem Value="1">仅专家可回答</asp:ListItem>
    <asp:ListItem Value="2">仅本类专家可回答</asp:ListItem>
  </asp:DropDownList></td></tr>
  <tr><th>备注</th><td><asp:TextBox ID="txt_Remark" runat="server" TextMode="MultiLine" Rows="3" Width="400" /></td></tr>
  <tr><th></th><td><asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" /></td></tr>
</table>
<p><asp:Label ID="label_msg" runat="server" CssClass="msg" /></p>
</form>
</body>
</html>
