<%@ Control Language="C#" Inherits="Minedor.UICode.Presentlist" %>
<%@ Register TagPrefix="uc" TagName="top" Src="~/template/default/inc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="bottom" Src="~/template/default/inc/bottom.ascx" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<%= head() %>
<body>
<uc:top runat="server" />
<div class="main">
  <div class="pagenav"><%= bindnav() %> | <a href="Presentcat.aspx">我的购物车</a></div>
  <form runat="server">
  <div class="mainbox">
    <asp:DataList ID="list" runat="server" RepeatColumns="3" Width="100%" CssClass="presentlist">
      <ItemTemplate>
        <div class="present">
          <a href="presentdetail.aspx?goodsid=<%# Eval("pid") %>"><%# Eval("pic").ToString() != "" ? "<img src=\"/" + setuppath + Eval("pic") + "\" alt=\"\" width=\"120\" height=\"120\" />" : "" %><br /><%# Eval("goodsName") %></a>
          <ul>
          <asp:Repeater runat="server" DataSource='<%# getPriceList(Eval("pid").ToString()) %>'>
            <ItemTemplate><li><%# Eval("RoleName") %>：<%# Eval("point") %>积分<%# Convert.ToDouble(Eval("price")) > 0 ? " + " + Eval("price") + "元" : "" %></li></ItemTemplate>
          </asp:Repeater>
          </ul>
          <a href="Presentcat.aspx?goodsid=<%# Eval("pid") %>">放入购物车</a>
        </div>
      </ItemTemplate>
    </asp:DataList>
    <mdr:WebPPager ID="WebPPager1" runat="server" PageSize="12" OnPageIndexChanged="WebPPager1_PageIndexChanged" />
  </div>
  </form>
</div>
<uc:bottom runat="server" />
</body>
</html>
