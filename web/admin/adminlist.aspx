<%@ Page Language="C#" Inherits="admin_adminlist" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>管理员管理</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3><asp:Label ID="lblInfo" runat="server" /></h3>
<p>用户名 <asp:TextBox ID="txtUsername" runat="server" Width="90" />
  真实姓名 <asp:TextBox ID="txtRealname" runat="server" Width="90" />
  角色 <asp:DropDownList ID="drpRoleID" runat="server" />
  禁用 <asp:DropDownList ID="drpIsForbidden" runat="server">
    <asp:ListItem Value="-10" Text="不限" /><asp:ListItem Value="False" Text="正常" /><asp:ListItem Value="True" Text="已禁用" />
  </asp:DropDownList>
  <asp:Button ID="btnSel" runat="server" Text="查询" OnClick="btnSel_Click" />
  <asp:Button ID="btnAdd" runat="server" Text="添加管理员" OnClick="btnAdd_Click" /></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="Username" OnPreRender="GridView1_PreRender">
  <Columns>
    <asp:TemplateField><HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" /></HeaderTemplate><ItemTemplate><asp:CheckBox ID="ChkSel" runat="server" /></ItemTemplate></asp:TemplateField>
    <asp:TemplateField HeaderText="用户名"><ItemTemplate><a href="userdetail.aspx?username=<%# Server.UrlEncode(Eval("Username").ToString()) %>"><%# Eval("Username") %></a></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="Realname" HeaderText="真实姓名" />
    <asp:TemplateField HeaderText="角色"><ItemTemplate><%# ReturnRole(Eval("RoleID")) %></ItemTemplate></asp:TemplateField>
    <asp:TemplateField HeaderText="审核"><ItemTemplate><%# ReturnAuditState(Eval("AuditState")) %></ItemTemplate></asp:TemplateField>
    <asp:TemplateField HeaderText="禁用"><ItemTemplate><%# (bool)Eval("IsForbidden") ? "是" : "" %></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="LoginTimes" HeaderText="登录次数" />
    <asp:BoundField DataField="LoginTime" HeaderText="最后登录" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
  </Columns>
</asp:GridView>
<mdr:WebPPager ID="WebPPager1" runat="server" PageSize="20" OnPageIndexChanged="WebPPager1_PageIndexChanged" />
<p><asp:Button ID="btnDelete" runat="server" Text="删除选中" OnClick="btnDelete_Click1" OnClientClick="return confirm('确定删除选中的管理员吗？');" />
  <asp:Label ID="lblMsg" runat="server" ForeColor="Red" /></p>
</form>
</body>
</html>
