<%@ Page Language="C#" Inherits="admin_adverlist" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>广告管理</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3><asp:Label ID="lblInfo" runat="server" /></h3>
<div class="bar">
  广告位 <asp:DropDownList ID="drpadverarea" runat="server" />
  类型 <asp:DropDownList ID="DropDownList1" runat="server">
    <asp:ListItem Value="-1" Text="全部" />
    <asp:ListItem Value="0" Text="关键字广告" />
    <asp:ListItem Value="1" Text="广告位广告" />
  </asp:DropDownList>
  广告名称 <asp:TextBox ID="txtAdverText" runat="server" />
  <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
  <asp:Button ID="btnAdd" runat="server" Text="新增广告" OnClick="btnAdd_Click" />
</div>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="AdverID" OnPreRender="GridView1_PreRender" Width="100%">
  <Columns>
    <asp:TemplateField>
      <HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" /></HeaderTemplate>
      <ItemTemplate><asp:CheckBox ID="ChkSel" runat="server" /></ItemTemplate>
    </asp:TemplateField>
    <asp:BoundField DataField="AdverID" HeaderText="编号" />
    <asp:HyperLinkField DataTextField="AdverText" HeaderText="广告名称" DataNavigateUrlFields="AdverID" DataNavigateUrlFormatString="AdverDetail.aspx?id={0}" />
    <asp:BoundField DataField="AdverAreaID" HeaderText="广告位" />
    <asp:BoundField DataField="AdverType" HeaderText="类型" />
    <asp:BoundField DataField="OrderId" HeaderText="排序" />
    <asp:BoundField DataField="AddTime" HeaderText="添加时间" />
  </Columns>
</asp:GridView>
<mdr:WebPPager ID="WebPPager1" runat="server" OnPageIndexChanged="WebPPager1_PageIndexChanged" />
<div class="bar">
  <asp:Button ID="btnDelete" runat="server" Text="删除" OnClick="btnDelete_Click1" OnClientClick="return confirm('确定删除选中的广告?');" />
  <asp:Label ID="lblMsg" runat="server" CssClass="msg" />
</div>
</form>
</body>
</html>
