<%@ Control Language="C#" Inherits="Minedor.UICode.Iasklist" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<%@ Register TagPrefix="uc" TagName="top" Src="~/template/default/inc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="bottom" Src="~/template/default/inc/bottom.ascx" %>
<%= head() %>
<body>
<uc:top runat="server" />
<form id="form1" runat="server">
<div class="main">
  <div class="nav"><%= bindnav() %></div>
  <div class="colleft">
    <div class="box"><h3><%= getCatName(cid) %></h3>
      <ul><asp:DataList ID="dlCatList" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal">
        <ItemTemplate><%# bindcat(Container.DataItem) %></ItemTemplate>
      </asp:DataList></ul>
      <a href="catmap.aspx">所有分类</a></div>
    <div class="box"><h3>最新提问</h3>
      <asp:DataList ID="dllistbyTime" runat="server" CssClass="blocklist" Width="100%">
        <ItemTemplate><a href="iaskdetail.aspx?id=<%# Eval("AskContentID") %>" target="_blank"><%# Minedor.BusRule.commRul.subtitle(Eval("AskTitle"), 14) %></a></ItemTemplate>
      </asp:DataList></div>
    <div class="box"><h3>本类专家</h3>
      <asp:DataList ID="dlpoweruser" runat="server" CssClass="blocklist" Width="100%">
        <ItemTemplate><%# getpowerUserLink(Eval("PowerUserName").ToString(), 10) %></ItemTemplate>
      </asp:DataList></div>
    <% if (!string.IsNullOrEmpty(icat.CartAd)) { %><div class="box" id="cartad"></div>
    <script type="text/javascript">getadver('cartad', '<%= icat.CartAd %>', '<%= icat.IaskCatID %>');</script><% } %>
  </div>
  <div class="colwide">
    <div class="box"><h3><%= icat.IaskCatName %> <a href="rss20.aspx?cid=<%= icat.IaskCatID %>">RSS</a></h3>
      <%= bindcurent() %>
      <table class="iasklist_ul"><tr class="iasklist_li"><th class="iasklist_title">标题</th><th class="iasklist_point">悬赏</th><th class="iasklist_answernum">回答</th><th class="iasklist_statu">状态</th><th class="iasklist_date">时间</th><th class="iasklist_user">提问者</th></tr></table>
      <asp:DataList ID="dlList" runat="server" Width="100%">
        <ItemTemplate><%# bindlist(Container.DataItem) %></ItemTemplate>
      </asp:DataList>
      <mdr:WebPPager ID="taskPager" runat="server" PageSize="20" OnPageIndexChanged="taskPager_PageIndexChanged" />
    </div>
  </div>
  <div class="clear"></div>
</div>
</form>
<uc:bottom runat="server" />
</body>
</html>
