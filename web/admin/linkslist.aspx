<%@ Page Language="C#" Inherits="admin_linkslist" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>友情链接管理</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3><asp:Label ID="lblInfo" runat="server" /></h3>
<div class="bar">
  编号 <asp:TextBox ID="txtLinkID" runat="server" Width="60" />
  文字 <asp:TextBox ID="txtLinkText" runat="server" />
  审核 <asp:DropDownList ID="drpIsAudit" runat="server" />
  <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
  <asp:Button ID="btnAdd" runat="server" Text="新增链接" OnClick="btnAdd_Click" />
</div>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="LinkID" OnPreRender="GridView1_PreRender" Width="100%">
  <Columns>
    <asp:TemplateField>
      <HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" /></HeaderTemplate>
      <ItemTemplate><asp:CheckBox ID="ChkSel" runat="server" /></ItemTemplate>
    </asp:TemplateField>
    <asp:BoundField DataField="LinkID" HeaderText="编号" />
    <asp:HyperLinkField DataTextField="LinkText" HeaderText="文字" DataNavigateUrlFields="LinkID" DataNavigateUrlFormatString="LinksDetail.aspx?id={0}" />
    <asp:BoundField DataField="LinkURL" HeaderText="地址" />
    <asp:BoundField DataField="Logo" HeaderText="Logo" />
    <asp:TemplateField HeaderText="审核"><ItemTemplate><%# Convert.ToBoolean(Eval("IsAudit")) ? "已审核" : "未审核" %></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="AddTime" HeaderText="添加时间" />
  </Columns>
</asp:GridView>
<mdr:WebPPager ID="WebPPager1" runat="server" OnPageIndexChanged="WebPPager1_PageIndexChanged" />
<div class="bar">
  <asp:Button ID="btnDelete" runat="server" Text="删除" OnClick="btnDelete_Click1" OnClientClick="return confirm('确定删除选中的链接?');" />
  <asp:Label ID="lblMsg" runat="server" CssClass="msg" />
</div>
</form>
</body>
</html>
