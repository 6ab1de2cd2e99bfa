<%@ Control Language="C#" Inherits="Minedor.UICode.Presentcat" %>
<%@ Register TagPrefix="uc" TagName="top" Src="~/template/default/inc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="bottom" Src="~/template/default/inc/bottom.ascx" %>
<%= head() %>
<body>
<uc:top runat="server" />
<div class="main">
  <div class="pagenav"><%= bindnav() %>&nbsp;&gt;&gt;&nbsp;我的购物车 | <a href="presentlist.aspx">继续挑选礼品</a></div>
  <form runat="server">
  <div class="mainbox">
    <asp:GridView ID="goodslist" runat="server" AutoGenerateColumns="False" DataKeyNames="pdetailid,point" Width="100%"
      OnRowCommand="goodslist_RowCommand" OnPreRender="goodslist_PreRender">
      <Columns>
        <asp:TemplateField HeaderText="礼品"><ItemTemplate><a href="presentdetail.aspx?goodsid=<%# Eval("pgoodsid") %>"><%# Minedor.BusFacade.Shop_pgoodsFac.GetEntity(Eval("pgoodsid").ToString()).GoodsName %></a></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="价格">
          <ItemTemplate><asp:DropDownList ID="drpprice" runat="server" DataTextField="point" DataTextFormatString="{0}积分" DataValueField="ppriceid"
            DataSource='<%# Minedor.BusFacade.Shop_ppriceFac.GetListByGoods(Eval("pgoodsid").ToString(), "") %>' /></ItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="money" HeaderText="金额" />
        <asp:TemplateField HeaderText="数量">
          <ItemTemplate><asp:TextBox ID="txtNum" runat="server" Text='<%# Eval("num") %>' Width="40" />
            <asp:Button ID="btnModify" runat="server" Text="修改" CommandName="modifynum" CommandArgument='<%# Eval("pdetailid") %>' />
            <asp:Button ID="btnDel" runat="server" Text="删除" CommandName="delgoods" CommandArgument='<%# Eval("pdetailid") %>' /></ItemTemplate>
        </asp:TemplateField>
        <asp:BoundField DataField="sumpoint" HeaderText="积分小计" />
        <asp:BoundField DataField="sumprice" HeaderText="金额小计" />
      </Columns>
      <EmptyDataTemplate>您的购物车是空的</EmptyDataTemplate>
    </asp:GridView>
    <div class="cat_sum">合计：<span class="allpoint"><%= allpoint %></span>积分，<span class="allprice"><%= allprice %></span>元
      <a href="presentorder.aspx">去结算</a></div>
  </div>
  </form>
</div>
<uc:bottom runat="server" />
</body>
</html>
