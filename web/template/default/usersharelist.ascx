<%@ Control Language="C#" Inherits="Minedor.UICode.Usersharelist" %>
<%@ Register TagPrefix="uc" TagName="top" Src="~/template/default/inc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="bottom" Src="~/template/default/inc/bottom.ascx" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<%= head() %>
<body>
<uc:top runat="server" />
<div class="main">
  <div class="pagenav"><%= bindnav() %></div>
  <form runat="server">
  <div class="sidebox">
    <h3><%= getCatName(cid) %></h3>
    <asp:DataList ID="dlCatList" runat="server" RepeatLayout="Flow"><ItemTemplate><%# bindcat(Container.DataItem) %></ItemTemplate></asp:DataList>
  </div>
  <% if (!string.IsNullOrEmpty(icat.ShareAd)) { %><div class="sidebox" id="sharead"></div>
  <script type="text/javascript">getadver('sharead', '<%= icat.ShareAd %>', '<%= icat.IaskCatID %>');</script><% } %>
  <div class="mainbox">
    <div class="tabs"><%= bindcurent() %> <a href="membersharedetail.aspx">我要分享</a> | <a href="member_myshare.aspx">管理我的分享</a></div>
    <table class="usersharelist_ul"><tr class="usersharelist_li"><th class="usersharelist_title">标题</th><th class="usersharelist_view">浏览</th><th class="usersharelist_date">时间</th><th class="usersharelist_user">分享者</th></tr></table>
    <asp:DataList ID="dlList" runat="server" Width="100%"><ItemTemplate><%# bindlist(Container.DataItem) %></ItemTemplate></asp:DataList>
    <mdr:WebPPager ID="taskPager" runat="server" PageSize="20" OnPageIndexChanged="taskPager_PageIndexChanged" />
  </div>
  </form>
</div>
<uc:bottom runat="server" />
</body>
</html>
