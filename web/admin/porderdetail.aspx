<%@ Page Language="C#" Inherits="admin_porderdetail" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>订单</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3>订单 <asp:TextBox ID="txtporderid" runat="server" ReadOnly="true" /></h3>
<table class="form">
  <tr><td>用户名</td><td><asp:TextBox ID="txtusername" runat="server" /></td>
      <td>下单时间</td><td><asp:TextBox ID="txtaddtime" runat="server" /></td></tr>
  <tr><td>收货人</td><td><asp:TextBox ID="txtrealname" runat="server" /></td>
      <td>电话</td><td><asp:TextBox ID="txttel" runat="server" /></td></tr>
  <tr><td>地址</td><td><asp:TextBox ID="txtaddress" runat="server" Width="250" /></td>
      <td>邮编</td><td><asp:TextBox ID="txtpostcode" runat="server" /></td></tr>
  <tr><td>配送方式</td><td><asp:TextBox ID="txtsendtype" runat="server" /></td>
      <td>运费</td><td><asp:TextBox ID="txtsendmoney" runat="server" Width="80" /> (原运费 <asp:Label ID="lblsendmoney" runat="server" /> 元)</td></tr>
  <tr><td>礼品积分</td><td><asp:TextBox ID="txtsumpoint" runat="server" Width="80" /></td>
      <td>礼品金额</td><td><asp:TextBox ID="txtsummoney" runat="server" Width="80" /></td></tr>
  <tr><td>订单积分</td><td><asp:TextBox ID="txtpointsum" runat="server" Width="80" ReadOnly="true" /></td>
      <td>订单金额</td><td><asp:TextBox ID="txtmoneysum" runat="server" Width="80" ReadOnly="true" /> (礼品金额+运费)</td></tr>
  <tr><td>状态</td><td colspan="3"><asp:DropDownList ID="drpporderstate" runat="server" DataTextField="KeyName" DataValueField="KeyValue" /></td></tr>
  <tr><td>备注</td><td colspan="3"><asp:TextBox ID="txtcomment" runat="server" TextMode="MultiLine" Rows="4" Width="400" /></td></tr>
</table>
<h4>订单礼品</h4>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false"
  OnRowEditing="GridView1_RowEditing" OnRowCancelingEdit="GridView1_RowCancelingEdit" OnRowUpdating="GridView1_RowUpdating">
  <Columns>
    <asp:BoundField DataField="pdetailid" HeaderText="编号" ReadOnly="true" />
    <asp:BoundField DataField="pgoodsid" HeaderText="礼品" ReadOnly="true" />
    <asp:BoundField DataField="point" HeaderText="积分" />
    <asp:BoundField DataField="num" HeaderText="数量" />
    <asp:TemplateField HeaderText="状态">
      <ItemTemplate><%# Eval("pdetailstate").ToString() == "2" ? "已发货" : "已订购" %></ItemTemplate>
      <EditItemTemplate><asp:DropDownList ID="DropDownList1" runat="server" SelectedValue='<%# Eval("pdetailstate").ToString() %>'>
        <asp:ListItem Value="1" Text="已订购" />
        <asp:ListItem Value="2" Text="已发货" />
      </asp:DropDownList></EditItemTemplate>
    </asp:TemplateField>
    <asp:BoundField DataField="sumpoint" HeaderText="小计积分" ReadOnly="true" />
    <asp:BoundField DataField="sumprice" HeaderText="小计金额" ReadOnly="true" />
    <asp:CommandField ShowEditButton="true" EditText="修改" UpdateText="保存" CancelText="取消" />
  </Columns>
</asp:GridView>
<div class="bar">
  <asp:Button ID="Button1" runat="server" Text="保存订单" OnClick="Button1_Click" />
  <asp:Button ID="Button3" runat="server" Text="扣除用户积分" OnClick="Button3_Click" OnClientClick="return confirm('从用户帐户中扣除订单积分?');" />
  <asp:Button ID="Button2" runat="server" Text="现金支付" OnClick="Button2_Click" />
  <asp:Label ID="lblMsg" runat="server" CssClass="msg" />
  <a href="porderlist.aspx">返回列表</a>
</div>
</form>
</body>
</html>
