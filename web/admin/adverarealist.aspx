<%@ Page Language="C#" Inherits="admin_adverarealist" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>广告位管理</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3><asp:Label ID="lblInfo" runat="server" /></h3>
<div class="bar">
  广告位名称 <asp:TextBox ID="txtAdverText" runat="server" />
  <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
  <asp:Button ID="btnAdd" runat="server" Text="新增广告位" OnClick="btnAdd_Click" />
</div>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="AdverAreaID" OnPreRender="GridView1_PreRender" Width="100%">
  <Columns>
    <asp:TemplateField>
      <HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" /></HeaderTemplate>
      <ItemTemplate><asp:CheckBox ID="ChkSel" runat="server" /></ItemTemplate>
    </asp:TemplateField>
    <asp:BoundField DataField="AdverAreaID" HeaderText="编号" />
    <asp:HyperLinkField DataTextField="AdverAreaTitle" HeaderText="广告位名称" DataNavigateUrlFields="AdverAreaID" DataNavigateUrlFormatString="AdverAreaDetail.aspx?id={0}" />
    <asp:BoundField DataField="AdverDefaultText" HeaderText="默认内容" HtmlEncode="true" />
  </Columns>
</asp:GridView>
<mdr:WebPPager ID="WebPPager1" runat="server" OnPageIndexChanged="WebPPager1_PageIndexChanged" />
<div class="bar">
  <asp:Button ID="btnDelete" runat="server" Text="删除" OnClick="btnDelete_Click1" OnClientClick="return confirm('确定删除选中的广告位?');" />
  <asp:Label ID="lblMsg" runat="server" CssClass="msg" />
</div>
</form>
</body>
</html>
