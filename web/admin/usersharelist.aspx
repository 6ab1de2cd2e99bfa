<%@ Page Language="C#" Inherits="admin_usersharelist" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>知识分享</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3>知识分享</h3>
<div class="search">
  标题/内容 <asp:TextBox ID="txtsearchkey" runat="server" Width="120" />
  分享人 <asp:TextBox ID="txtUsername" runat="server" Width="80" />
  分类 <asp:DropDownList ID="drpiaskcatlist" runat="server" />
  <asp:DropDownList ID="drpisaudit" runat="server">
    <asp:ListItem Value="-1">不限审核状态</asp:ListItem>
    <asp:ListItem Value="0">未审核</asp:ListItem>
    <asp:ListItem Value="1">已审核</asp:ListItem>
  </asp:DropDownList>
  <asp:CheckBox ID="CheckBox1" runat="server" Text="只看推荐" />
  <asp:Button ID="btnSel" runat="server" Text="查询" OnClick="btnSel_Click" />
  <asp:Button ID="Button1" runat="server" Text="添加分享" OnClick="Button1_Click" />
</div>
<p><asp:Label ID="lblMsg" runat="server" CssClass="msg" /></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataKeyNames="Shareid"
  OnPreRender="GridView1_PreRender" CssClass="list" EmptyDataText="没有分享">
  <Columns>
    <asp:TemplateField>
      <HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" /></HeaderTemplate>
      <ItemTemplate><asp:CheckBox ID="ChkSel" runat="server" /></ItemTemplate>
    </asp:TemplateField>
    <asp:HyperLinkField HeaderText="标题" DataTextField="ShareTitle" DataNavigateUrlFields="Shareid" DataNavigateUrlFormatString="usersharedetail.aspx?id={0}" />
    <asp:BoundField HeaderText="分享人" DataField="Username" />
    <asp:BoundField HeaderText="分类" DataField="IaskCat" />
    <asp:BoundField HeaderText="下载积分" DataField="DownLoadPoint" />
    <asp:BoundField HeaderText="分享时间" DataField="ShareTime" />
    <asp:CheckBoxField HeaderText="已审核" DataField="IsAudit" />
    <asp:CheckBoxField HeaderText="推荐" DataField="AdminIntro" />
    <asp:HyperLinkField Text="查看" DataNavigateUrlFields="Shareid" DataNavigateUrlFormatString="../usersharedetail.aspx?id={0}" Target="_blank" />
  </Columns>
</asp:GridView>
<mdr:WebPPager ID="WebPPager1" runat="server" OnPageIndexChanged="WebPPager1_PageIndexChanged" />
<div class="buttons">
  <mdr:WebButton ID="btnDelete" runat="server" Text="删除" OnClick="btnDelete_Click" OnClientClick="return confirm('确定删除选中的分享?');" />
  <mdr:WebButton ID="WebButton1" runat="server" Text="审核" OnClick="WebButton1_Click" />
  <mdr:WebButton ID="WebButton2" runat="server" Text="推荐" OnClick="WebButton2_Click" />
</div>
</form>
</body>
</html>
