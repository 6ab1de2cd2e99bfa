<%@ Control Language="C#" Inherits="Minedor.UICode.Poweruserdetail" %>
<%@ Register TagPrefix="uc" TagName="top" Src="~/template/default/inc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="bottom" Src="~/template/default/inc/bottom.ascx" %>
<%= head() %>
<body>
<uc:top runat="server" />
<div class="main">
  <div class="pagenav"><%= bindnav() %></div>
  <div class="mainbox">
    <%= forminput %>
    <h3 style="clear:both;">专家回答的问题</h3>
    <table width="100%"><tr><th>问题</th><th width="50">回答数</th><th width="60">状态</th><th width="100">最佳答案</th><th width="60">时间</th></tr></table>
    <asp:DataList ID="dlList" runat="server" Width="100%"><ItemTemplate><%# bindlist(Container.DataItem) %></ItemTemplate></asp:DataList>
  </div>
</div>
<uc:bottom runat="server" />
</body>
</html>
