<%@ Page Language="C#" Inherits="admin_articlelist" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>文章管理</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3>文章管理</h3>
<div class="bar">
  分类 <asp:DropDownList ID="drp_catlist" runat="server" DataTextField="ArtCatName" DataValueField="ArtCatID" />
  状态 <asp:DropDownList ID="drp_delitem" runat="server">
    <asp:ListItem Value="0" Text="正常" />
    <asp:ListItem Value="1" Text="回收站" />
    <asp:ListItem Value="-1" Text="全部" />
  </asp:DropDownList>
  标题 <asp:TextBox ID="txt_title" runat="server" />
  <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
  <a href="articledetail.aspx?cid=<%= Server.UrlEncode(drp_catlist.SelectedValue) %>">添加文章</a>
</div>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="ArtID" OnPreRender="GridView1_PreRender" Width="100%">
  <Columns>
    <asp:TemplateField>
      <HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" /></HeaderTemplate>
      <ItemTemplate><asp:CheckBox ID="ChkSel" runat="server" /></ItemTemplate>
    </asp:TemplateField>
    <asp:BoundField DataField="ArtID" HeaderText="编号" />
    <asp:HyperLinkField DataTextField="Title" HeaderText="标题" DataNavigateUrlFields="ArtID,ArtCatID" DataNavigateUrlFormatString="articledetail.aspx?aid={0}&amp;cid={1}" />
    <asp:TemplateField HeaderText="分类"><ItemTemplate><%# ReturnCatName(Eval("ArtCatID")) %></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="Username" HeaderText="作者" />
    <asp:BoundField DataField="CreateTime" HeaderText="时间" />
    <asp:BoundField DataField="IsDelete" HeaderText="已删除" />
  </Columns>
</asp:GridView>
<mdr:WebPPager ID="WebPPager1" runat="server" OnPageIndexChanged="WebPPager1_PageIndexChanged" />
<div class="bar">
  <asp:Button ID="btnDeleteTmp" runat="server" Text="删除到回收站" OnClick="btnDeleteTmp_Click" OnClientClick="return confirm('确定删除选中的文章?');" />
  <asp:Button ID="btnDelete" runat="server" Text="彻底删除" OnClick="btnDelete_Click" OnClientClick="return confirm('彻底删除后不能恢复,确定?');" />
  <asp:Label ID="lblMsg" runat="server" CssClass="msg" />
</div>
</form>
</body>
</html>
