<%@ Control Language="C#" Inherits="Minedor.UICode.Usersharedetail" %>
<%@ Register TagPrefix="uc" TagName="top" Src="~/template/default/inc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="bottom" Src="~/template/default/inc/bottom.ascx" %>
<%= head() %>
<body>
<uc:top runat="server" />
<div class="main">
  <div class="pagenav"><%= bindnav() %></div>
  <div class="sidebox">
    <h3>相关问题</h3>
    <asp:DataList ID="dllistbyType" runat="server" RepeatLayout="Flow"><ItemTemplate><li><%# getAskLink(Eval("AskContentID").ToString(), Eval("AskTitle").ToString(), 20) %></li></ItemTemplate></asp:DataList>
    <% Minedor.Entity.Iask_Cat icat = Minedor.BusFacade.Iask_CatFac.GetEntity(ushare.IaskCat); if (!string.IsNullOrEmpty(icat.ShareAd)) { %><div id="sharead"></div>
    <script type="text/javascript">getadver('sharead', '<%= icat.ShareAd %>', '<%= icat.IaskCatID %>');</script><% } %>
  </div>
  <div class="mainbox">
    <h2 class="share_title"><%= ushare.ShareTitle %></h2>
    <div class="share_info">
      分享者：<a href="myshare.aspx?u=<%= Server.UrlEncode(ushare.UserName) %>"><%= ushare.UserName %></a>
      分类：<a href="usersharelist.aspx?cid=<%= ushare.IaskCat %>"><%= getCatName(ushare.IaskCat) %></a>
      时间：<%= ushare.ShareTime.ToString("yyyy-MM-dd HH:mm") %> 浏览：<%= ushare.ViewCount %>
    </div>
    <div class="share_content"><%= ushare.ShareComment %></div>
    <div class="share_down">
    <% if (CanDownload()) { %>
      <a href="/<%= setuppath %><%= ushare.ShareFile %>" class="share_file">下载文件</a>
    <% } else if (username == ushare.UserName) { %>
      <a href="membersharedetail.aspx?id=<%= ushare.ShareID %>">编辑分享</a>
    <% } else { %>
      <a href="usersharedetail.aspx?id=<%= ushare.ShareID %>&amp;act=download" onclick="return confirm('下载需要支付<%= ushare.Downloadpoint %>积分，确定吗？');">下载（需<%= ushare.Downloadpoint %>积分）</a>
    <% } %>
    </div>
    <div class="share_vote">
    <% if (CanVote()) { %>
      <a href="usersharedetail.aspx?id=<%= ushare.ShareID %>&amp;act=voteyes">有用(<%= ushare.VoteYes %>)</a>
      <a href="usersharedetail.aspx?id=<%= ushare.ShareID %>&amp;act=voteno">没用(<%= ushare.VoteNo %>)</a>
    <% } else { %>
      有用(<%= ushare.VoteYes %>) 没用(<%= ushare.VoteNo %>) 您已经评价过了
    <% } %>
    </div>
    <h3>评论</h3>
    <div id="applist" class="share_applist"></div>
    <script type="text/javascript">getapp('applist', 0, <%= ushare.ShareID %>, 10, 1);</script>
    <% if (CanApp()) { %>
    <form method="post" action="usersharedetail.aspx?id=<%= ushare.ShareID %>&amp;act=app" class="share_app">
      <textarea name="appcontent" rows="4" cols="60"></textarea><br />
      <input type="submit" value="发表评论" />
    </form>
    <% } %>
  </div>
</div>
<uc:bottom runat="server" />
</body>
</html>
