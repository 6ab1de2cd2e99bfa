<%@ Control Language="C#" Inherits="Minedor.UICode.Presentorder" %>
<%@ Register TagPrefix="uc" TagName="top" Src="~/template/default/inc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="bottom" Src="~/template/default/inc/bottom.ascx" %>
<%= head() %>
<body>
<uc:top runat="server" />
<div class="main">
  <div class="pagenav"><%= bindnav() %> | <a href="Presentcat.aspx">修改购物车</a></div>
  <form runat="server">
  <div class="mainbox">
    <asp:GridView ID="goodslist" runat="server" AutoGenerateColumns="False" Width="100%">
      <Columns>
        <asp:TemplateField HeaderText="礼品"><ItemTemplate><%# Minedor.BusFacade.Shop_pgoodsFac.GetEntity(Eval("pgoodsid").ToString()).GoodsName %></ItemTemplate></asp:TemplateField>
        <asp:BoundField DataField="point" HeaderText="积分" />
        <asp:BoundField DataField="money" HeaderText="金额" />
        <asp:BoundField DataField="num" HeaderText="数量" />
        <asp:BoundField DataField="sumpoint" HeaderText="积分小计" />
        <asp:BoundField DataField="sumprice" HeaderText="金额小计" />
      </Columns>
      <EmptyDataTemplate>您的购物车是空的</EmptyDataTemplate>
    </asp:GridView>
    <div class="cat_sum">共需 <span class="allpoint"><%= allpoint %></span> 积分，<span class="allprice"><%= allprice %></span> 元（含运费 <%= sendmoney %> 元）</div>
    <table class="formtable">
      <tr><td>送货方式</td><td><asp:RadioButtonList ID="radsendtype" runat="server" DataTextField="sendtype" DataValueField="psendid" SelectedIndex="0"
        RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="radsendtype_SelectedIndexChanged" />
        <asp:Label ID="lblsendinfo" runat="server" /></td></tr>
      <tr><td>收货人</td><td><asp:TextBox ID="txtrealname" runat="server" /></td></tr>
      <tr><td>电话</td><td><asp:TextBox ID="txttel" runat="server" /></td></tr>
      <tr><td>地址</td><td><asp:TextBox ID="txtaddress" runat="server" Width="300" /></td></tr>
      <tr><td>邮编</td><td><asp:TextBox ID="txtpostcode" runat="server" /></td></tr>
      <tr><td></td><td><asp:ImageButton ID="ImageButton1" runat="server" ImageUrl="~/images/btn_present_order.gif" AlternateText="提交兑换" CssClass="btn_order" OnClick="ImageButton1_Click" /></td></tr>
    </table>
  </div>
  </form>
</div>
<uc:bottom runat="server" />
</body>
</html>
