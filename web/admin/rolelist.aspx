<%@ Page Language="C#" Inherits="admin_rolelist" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>会员组管理</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3><asp:Label ID="lblInfo" runat="server" /></h3>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="RoleID" OnPreRender="GridView1_PreRender">
  <Columns>
    <asp:TemplateField><HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" /></HeaderTemplate><ItemTemplate><asp:CheckBox ID="ChkSel" runat="server" /></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="RoleID" HeaderText="编号" />
    <asp:HyperLinkField DataTextField="Name" DataNavigateUrlFields="RoleID" DataNavigateUrlFormatString="roledetail.aspx?roleid={0}" HeaderText="名称" />
    <asp:BoundField DataField="Model" HeaderText="权限" />
  </Columns>
</asp:GridView>
<mdr:WebPPager ID="WebPPager1" runat="server" PageSize="20" OnPageIndexChanged="WebPPager1_PageIndexChanged" />
<p><asp:Button ID="btnAdd" runat="server" Text="新增角色" OnClick="btnAdd_Click" />
  <asp:Button ID="btnDelete" runat="server" Text="删除选中" OnClick="btnDelete_Click1" OnClientClick="return confirm('确定删除选中的角色吗？');" />
  <asp:Label ID="lblMsg" runat="server" ForeColor="Red" /></p>
</form>
</body>
</html>
