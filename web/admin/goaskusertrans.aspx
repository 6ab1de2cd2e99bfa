<%@ Page Language="C#" Inherits="admin_goaskusertrans" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>会员导出到论坛</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3>会员导出到论坛</h3>
<p>用户名 <asp:TextBox ID="txtUsername" runat="server" /> <asp:Button ID="btnSel" runat="server" Text="查询" OnClick="btnSel_Click" /></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="Username" OnPreRender="GridView1_PreRender">
  <Columns>
    <asp:TemplateField><HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" /></HeaderTemplate><ItemTemplate><asp:CheckBox ID="ChkSel" runat="server" /></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="Username" HeaderText="用户名" />
    <asp:BoundField DataField="Mail" HeaderText="邮箱" />
    <asp:BoundField DataField="RegTime" HeaderText="注册时间" />
  </Columns>
</asp:GridView>
<mdr:WebPPager ID="WebPPager1" runat="server" PageSize="20" OnPageIndexChanged="WebPPager1_PageIndexChanged" />
<p><asp:Button ID="Button1" runat="server" Text="导出选中用户" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="导出全部用户" OnClick="Button2_Click" />
<asp:Button ID="btnDelete" runat="server" Text="删除选中的会员" OnClick="btnDelete_Click1" OnClientClick="return confirm('确定删除这些会员吗?');" /></p>
<p><asp:Label ID="lblMsg" runat="server" /></p>
</form>
</body>
</html>
