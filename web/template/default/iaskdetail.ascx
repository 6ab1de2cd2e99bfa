<%@ Control Language="C#" Inherits="Minedor.UICode.Iaskdetail" %>
<%@ Register TagPrefix="uc" TagName="top" Src="~/template/default/inc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="bottom" Src="~/template/default/inc/bottom.ascx" %>
<%= head() %>
<base href="/<%= setuppath %>" />
<body>
<uc:top runat="server" />
<div class="main">
  <div class="nav"><%= bindnav() %></div>
  <div class="askleft">
    <%= getquestiontext() %>
    <div id="dldiv" runat="server"></div>
    <div id="answerform"><%= getanswertext() %></div>
  </div>
  <div class="askright">
    <div class="title">相关问题</div>
    <%= getlinkquestion(10, 20) %>
    <% Minedor.Entity.Iask_Cat icat = Minedor.BusFacade.Iask_CatFac.GetEntity(iask.AskClass); if (!string.IsNullOrEmpty(icat.AskAd)) { %><div id="askad"></div>
    <script type="text/javascript">getadver('askad', '<%= icat.AskAd %>', '<%= icat.IaskCatID %>');</script><% } %>
  </div>
  <div style="clear:both"></div>
</div>
<uc:bottom runat="server" />
</body>
</html>
