<%@ Control Language="C#" Inherits="Minedor.UICode.Presentdetail" %>
<%@ Register TagPrefix="uc" TagName="top" Src="~/template/default/inc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="bottom" Src="~/template/default/inc/bottom.ascx" %>
<%= head() %>
<body>
<uc:top runat="server" />
<div class="main">
  <div class="pagenav"><%= bindnav() %> | <a href="presentlist.aspx">全部礼品</a> | <a href="Presentcat.aspx">我的购物车</a></div>
  <% if (goods != null && !goods.IsEmpty) { %>
  <div class="mainbox present_detail">
    <h2><%= goods.GoodsName %></h2>
    <% if (goods.Pic != "") { %><img src="/<%= setuppath %><%= goods.Pic %>" alt="" width="200" /><% } %>
    <div>库存：<%= goods.Num %> 浏览：<%= goods.ViewCount %> 提供者：<%= goods.Producer %></div>
    <div class="present_comment"><%= goods.Comment %></div>
    <h3>兑换价格</h3>
    <asp:DataList ID="pricelist" runat="server" RepeatLayout="Flow">
      <ItemTemplate><li><%# Eval("RoleName") %>：<%# Eval("point") %>积分<%# Convert.ToDouble(Eval("price")) > 0 ? " + " + Eval("price") + "元" : "" %></li></ItemTemplate>
    </asp:DataList>
    <p><a href="Presentcat.aspx?goodsid=<%= goods.Pid %>">放入购物车</a></p>
    <div class="present_detail_text"><%= goods.Detail %></div>
  </div>
  <% } %>
</div>
<uc:bottom runat="server" />
</body>
</html>
