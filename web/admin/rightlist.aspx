<%@ Page Language="C#" Inherits="admin_rightlist" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>权限关键字</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3><asp:Label ID="lblInfo" runat="server" /></h3>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="Right" OnPreRender="GridView1_PreRender">
  <Columns>
    <asp:TemplateField><HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" /></HeaderTemplate><ItemTemplate><asp:CheckBox ID="ChkSel" runat="server" /></ItemTemplate></asp:TemplateField>
    <asp:TemplateField HeaderText="关键字"><ItemTemplate><a href="rightdetail.aspx?right=<%# Server.UrlEncode(Eval("Right").ToString()) %>"><%# Eval("Right") %></a></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="Name" HeaderText="名称" />
  </Columns>
</asp:GridView>
<mdr:WebPPager ID="WebPPager1" runat="server" PageSize="20" OnPageIndexChanged="WebPPager1_PageIndexChanged" />
<p><asp:Button ID="btnAdd" runat="server" Text="新增关键字" OnClick="btnAdd_Click" />
  <asp:Button ID="btnDelete" runat="server" Text="删除选中" OnClick="btnDelete_Click1" OnClientClick="return confirm('确定删除选中的权限关键字吗？');" />
  <asp:Label ID="lblMsg" runat="server" ForeColor="Red" /></p>
</form>
</body>
</html>
