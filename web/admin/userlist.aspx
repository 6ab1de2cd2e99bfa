<%@ Page Language="C#" Inherits="admin_userlist" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>用户管理</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3><asp:Label ID="lblInfo" runat="server" /></h3>
<p>用户名 <asp:TextBox ID="txtUsername" runat="server" Width="90" />
  角色 <asp:DropDownList ID="drpRoleID" runat="server" />
  审核 <asp:DropDownList ID="drpAuditState" runat="server" />
  性别 <asp:DropDownList ID="drpSex" runat="server">
    <asp:ListItem Value="-10" Text="不限" /><asp:ListItem Value="1" Text="男" /><asp:ListItem Value="2" Text="女" /><asp:ListItem Value="0" Text="未设定" />
  </asp:DropDownList>
  禁用 <asp:DropDownList ID="drpIsForbidden" runat="server">
    <asp:ListItem Value="-10" Text="不限" /><asp:ListItem Value="False" Text="正常" /><asp:ListItem Value="True" Text="已禁用" />
  </asp:DropDownList><br />
  注册时间 <asp:TextBox ID="txtRegTimeMin" runat="server" Width="80" /> 至 <asp:TextBox ID="txtRegTimeMax" runat="server" Width="80" /> (yyyy-MM-dd)
  <asp:Button ID="btnSel" runat="server" Text="查询" OnClick="btnSel_Click" />
  <asp:Button ID="btnAdd" runat="server" Text="添加会员" OnClick="btnAdd_Click" /></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="Username" OnPreRender="GridView1_PreRender">
  <Columns>
    <asp:TemplateField><HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" /></HeaderTemplate><ItemTemplate><asp:CheckBox ID="ChkSel" runat="server" /></ItemTemplate></asp:TemplateField>
    <asp:TemplateField HeaderText="用户名"><ItemTemplate><a href="userdetail.aspx?username=<%# Server.UrlEncode(Eval("Username").ToString()) %>"><%# Eval("Username") %></a></ItemTemplate></asp:TemplateField>
    <asp:TemplateField HeaderText="角色"><ItemTemplate><%# ReturnRole(Eval("RoleID")) %></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="Mail" HeaderText="邮箱" />
    <asp:BoundField DataField="EPoint" HeaderText="积分" />
    <asp:TemplateField HeaderText="审核"><ItemTemplate><%# ReturnAuditState(Eval("AuditState")) %></ItemTemplate></asp:TemplateField>
    <asp:TemplateField HeaderText="禁用"><ItemTemplate><%# (bool)Eval("IsForbidden") ? "是" : "" %></ItemTemplate></asp:TemplateField>
    <asp:TemplateField HeaderText="推荐"><ItemTemplate><%# (bool)Eval("AdminIntro") ? "是" : "" %></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="RegTime" HeaderText="注册时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
    <asp:TemplateField HeaderText="相关"><ItemTemplate><a href="userpoint.aspx?username=<%# Server.UrlEncode(Eval("Username").ToString()) %>">积分</a>
      <a href="usermsglist.aspx?uid=<%# Server.UrlEncode(Eval("Username").ToString()) %>">短信</a>
      <a href="userlodlist.aspx?uid=<%# Server.UrlEncode(Eval("Username").ToString()) %>">投诉</a>
      <a href="userfavlist.aspx?uid=<%# Server.UrlEncode(Eval("Username").ToString()) %>">收藏</a></ItemTemplate></asp:TemplateField>
  </Columns>
</asp:GridView>
<mdr:WebPPager ID="WebPPager1" runat="server" PageSize="20" OnPageIndexChanged="WebPPager1_PageIndexChanged" />
<p><asp:Button ID="btnDelete" runat="server" Text="删除选中" OnClick="btnDelete_Click1" OnClientClick="return confirm('确定删除选中的会员吗？');" />
  <asp:Button ID="Button1" runat="server" Text="推荐选中" OnClick="Button1_Click" />
  <asp:Label ID="lblMsg" runat="server" ForeColor="Red" /></p>
</form>
</body>
</html>
