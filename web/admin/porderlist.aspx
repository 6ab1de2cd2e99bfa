<%@ Page Language="C#" Inherits="admin_porderlist" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>订单管理</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3>订单管理</h3>
<div class="bar">
  订单号 <asp:TextBox ID="txt_porderid" runat="server" Width="120" />
  用户名 <asp:TextBox ID="txt_title" runat="server" Width="80" />
  状态 <asp:DropDownList ID="drp_state" runat="server" DataTextField="KeyName" DataValueField="KeyValue" />
  下单时间 <asp:TextBox ID="txt_btime" runat="server" Width="80" /> 至 <asp:TextBox ID="txt_etime" runat="server" Width="80" /> (yyyy-mm-dd)
  <asp:DropDownList ID="drp_delitem" runat="server">
    <asp:ListItem Value="0" Text="正常" />
    <asp:ListItem Value="1" Text="回收站" />
    <asp:ListItem Value="" Text="全部" />
  </asp:DropDownList>
  <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" />
</div>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="porderid" OnPreRender="GridView1_PreRender" Width="100%">
  <Columns>
    <asp:TemplateField>
      <HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" /></HeaderTemplate>
      <ItemTemplate><asp:CheckBox ID="ChkSel" runat="server" /></ItemTemplate>
    </asp:TemplateField>
    <asp:HyperLinkField DataTextField="porderid" HeaderText="订单号" DataNavigateUrlFields="porderid" DataNavigateUrlFormatString="porderdetail.aspx?aid={0}" />
    <asp:BoundField DataField="username" HeaderText="用户名" />
    <asp:BoundField DataField="realname" HeaderText="收货人" />
    <asp:BoundField DataField="pointsum" HeaderText="积分" />
    <asp:BoundField DataField="moneysum" HeaderText="金额" />
    <asp:TemplateField HeaderText="状态"><ItemTemplate><%# Minedor.BusRule.DictionaryRul.GetOrderStateDictionaryByValue(Eval("orderstate").ToString()).KeyName %></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="addtime" HeaderText="下单时间" />
  </Columns>
</asp:GridView>
<mdr:WebPPager ID="WebPPager1" runat="server" OnPageIndexChanged="WebPPager1_PageIndexChanged" />
<div class="bar">
  <asp:Button ID="btnDeleteTmp" runat="server" Text="删除到回收站" OnClick="btnDeleteTmp_Click" OnClientClick="return confirm('确定删除选中的订单?');" />
  <asp:Button ID="btnDelete" runat="server" Text="彻底删除" OnClick="btnDelete_Click" OnClientClick="return confirm('彻底删除后不能恢复,确定?');" />
  <asp:Label ID="lblMsg" runat="server" CssClass="msg" />
</div>
</form>
</body>
</html>
