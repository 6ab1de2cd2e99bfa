<%@ Control Language="C#" Inherits="Minedor.UICode.Myshare" %>
<%@ Register TagPrefix="uc" TagName="top" Src="~/template/default/inc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="bottom" Src="~/template/default/inc/bottom.ascx" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<%= head() %>
<body>
<uc:top runat="server" />
<div class="main">
  <div class="pagenav"><%= bindnav() %></div>
  <form runat="server">
  <div class="mainbox">
    <table width="100%"><tr><th>标题</th><th width="50">浏览</th><th width="60">有用/没用</th><th width="60">时间</th></tr></table>
    <asp:DataList ID="dlList" runat="server" Width="100%"><ItemTemplate><%# bindlist(Container.DataItem) %></ItemTemplate></asp:DataList>
    <mdr:WebPPager ID="taskPager" runat="server" PageSize="20" OnPageIndexChanged="taskPager_PageIndexChanged" />
  </div>
  </form>
</div>
<uc:bottom runat="server" />
</body>
</html>
