<%@ Page Language="C#" Inherits="admin_userfavlist" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>用户收藏</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3><asp:Label ID="lblInfo" runat="server" /></h3>
<p>编号 <mdr:WebTextBox ID="txtID" runat="server" Width="50" />
  用户名 <mdr:WebTextBox ID="txtUsername" runat="server" Width="90" />
  <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="ID" OnPreRender="GridView1_PreRender">
  <Columns>
    <asp:TemplateField><HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" /></HeaderTemplate><ItemTemplate><asp:CheckBox ID="ChkSel" runat="server" /></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="ID" HeaderText="编号" />
    <asp:BoundField DataField="Username" HeaderText="用户名" />
    <asp:HyperLinkField DataTextField="Title" DataNavigateUrlFields="FavURL" DataNavigateUrlFormatString="../{0}" Target="_blank" HeaderText="标题" />
    <asp:BoundField DataField="CreateTime" HeaderText="时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
  </Columns>
</asp:GridView>
<mdr:WebPPager ID="WebPPager1" runat="server" PageSize="20" OnPageIndexChanged="WebPPager1_PageIndexChanged" />
<p><mdr:WebButton ID="btnDelete" runat="server" Text="删除选中" OnClick="btnDelete_Click1" OnClientClick="return confirm('确定删除选中的收藏吗？');" />
  <asp:Label ID="lblMsg" runat="server" ForeColor="Red" /></p>
</form>
</body>
</html>
