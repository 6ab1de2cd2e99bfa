<%@ Page Language="C#" Inherits="admin_iaskpoweruser" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>专家管理</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3>专家管理</h3>
<div class="search">
  用户名 <asp:TextBox ID="txtUsername" runat="server" Width="80" />
  擅长分类 <asp:DropDownList ID="drpAskCat" runat="server" />
  <asp:DropDownList ID="drpisaudit" runat="server">
    <asp:ListItem Value="-1">不限审核状态</asp:ListItem>
    <asp:ListItem Value="0">未审核</asp:ListItem>
    <asp:ListItem Value="1">已审核</asp:ListItem>
  </asp:DropDownList>
  <asp:Button ID="btnSel" runat="server" Text="查询" OnClick="btnSel_Click" />
  <asp:Button ID="Button1" runat="server" Text="添加专家" OnClick="Button1_Click" />
  <asp:Button ID="Button2" runat="server" Text="专家分类" OnClick="Button2_Click" />
</div>
<p><asp:Label ID="lblMsg" runat="server" CssClass="msg" /></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataKeyNames="PowerUserName"
  OnPreRender="GridView1_PreRender" CssClass="list" EmptyDataText="没有专家">
  <Columns>
    <asp:TemplateField>
      <HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" /></HeaderTemplate>
      <ItemTemplate><asp:CheckBox ID="ChkSel" runat="server" /></ItemTemplate>
    </asp:TemplateField>
    <asp:HyperLinkField HeaderText="专家" DataTextField="PowerUserName" DataNavigateUrlFields="PowerUserName" DataNavigateUrlFormatString="iaskpoweruserdetail.aspx?id={0}" />
    <asp:BoundField HeaderText="专家分类" DataField="PowerUserClass" />
    <asp:BoundField HeaderText="擅长分类" DataField="BestClass" />
    <asp:CheckBoxField HeaderText="已审核" DataField="IsAudit" />
    <asp:CheckBoxField HeaderText="推荐" DataField="AdminIntro" />
    <asp:BoundField HeaderText="审核时间" DataField="AuditTime" />
  </Columns>
</asp:GridView>
<mdr:WebPPager ID="WebPPager1" runat="server" OnPageIndexChanged="WebPPager1_PageIndexChanged" />
<div class="buttons">
  <mdr:WebButton ID="btnDelete" runat="server" Text="删除" OnClick="btnDelete_Click" OnClientClick="return confirm('确定删除选中的专家?');" />
  <mdr:WebButton ID="WebButton1" runat="server" Text="审核" OnClick="WebButton1_Click" />
  <mdr:WebButton ID="WebButton2" runat="server" Text="推荐" OnClick="WebButton2_Click" />
</div>
</form>
</body>
</html>
