<%@ Page Language="C#" Inherits="admin_iaskcontentlist" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>问题管理</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3>问题管理</h3>
<div class="search">
  标题/内容 <asp:TextBox ID="txttitle" runat="server" Width="120" />
  提问人 <asp:TextBox ID="txtUsername" runat="server" Width="80" />
  分类 <asp:DropDownList ID="drpAskCat" runat="server" />
  状态 <asp:DropDownList ID="drpAskState" runat="server" />
  <asp:DropDownList ID="drpdel" runat="server">
    <asp:ListItem Value="-1">不限删除标记</asp:ListItem>
    <asp:ListItem Value="0" Selected="True">未删除</asp:ListItem>
    <asp:ListItem Value="1">已删除</asp:ListItem>
  </asp:DropDownList>
  <asp:CheckBox ID="chkisoverhidden" runat="server" Text="匿名" />
  <asp:CheckBox ID="chkoverdue" runat="server" Text="已过期" />
  <asp:CheckBox ID="chkadminintro" runat="server" Text="推荐" />
  <asp:Button ID="btnSel" runat="server" Text="查询" OnClick="btnSel_Click" />
</div>
<p><asp:Label ID="lblMsg" runat="server" CssClass="msg" /></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataKeyNames="AskContentID,AskState"
  OnPreRender="GridView1_PreRender" CssClass="list" EmptyDataText="没有问题">
  <Columns>
    <asp:TemplateField>
      <HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" /></HeaderTemplate>
      <ItemTemplate><asp:CheckBox ID="ChkSel" runat="server" /></ItemTemplate>
    </asp:TemplateField>
    <asp:HyperLinkField HeaderText="标题" DataTextField="AskTitle" DataNavigateUrlFields="AskContentID" DataNavigateUrlFormatString="askcontentdetail.aspx?id={0}" />
    <asp:BoundField HeaderText="提问人" DataField="UserName" />
    <asp:BoundField HeaderText="分类" DataField="AskClass" />
    <asp:BoundField HeaderText="状态" DataField="AskState" />
    <asp:BoundField HeaderText="悬赏" DataField="AskIntegral" />
    <asp:BoundField HeaderText="提问时间" DataField="AskTime" />
    <asp:HyperLinkField Text="回答" DataNavigateUrlFields="AskContentID" DataNavigateUrlFormatString="iaskanswerlist.aspx?id={0}" />
    <asp:HyperLinkField Text="评论" DataNavigateUrlFields="AskContentID" DataNavigateUrlFormatString="apprise_mng.aspx?id={0}" />
    <asp:HyperLinkField Text="查看" DataNavigateUrlFields="AskContentID" DataNavigateUrlFormatString="../iaskdetail.aspx?id={0}" Target="_blank" />
  </Columns>
</asp:GridView>
<mdr:WebPPager ID="WebPPager1" runat="server" OnPageIndexChanged="WebPPager1_PageIndexChanged" />
<div class="buttons">
  <mdr:WebButton ID="btnDelete" runat="server" Text="彻底删除" OnClick="btnDelete_Click" OnClientClick="return confirm('确定彻底删除选中的问题?');" />
  <mdr:WebButton ID="WebButton1" runat="server" Text="标记删除" OnClick="WebButton1_Click" />
  <mdr:WebButton ID="WebButton2" runat="server" Text="推荐" OnClick="WebButton2_Click" />
  <mdr:WebButton ID="WebButton3" runat="server" Text="删除静态页" OnClick="WebButton3_Click" />
  <mdr:WebButton ID="WebButton4" runat="server" Text="刷新选中的静态页" OnClick="WebButton4_Click" />
  <mdr:WebButton ID="WebButton5" runat="server" Text="刷新查询结果的静态页" OnClick="WebButton5_Click" />
</div>
</form>
</body>
</html>
