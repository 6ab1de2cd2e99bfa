<%@ Control Language="C#" Inherits="Minedor.UICode.Iasksearch" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<%@ Register TagPrefix="uc" TagName="top" Src="~/template/default/inc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="bottom" Src="~/template/default/inc/bottom.ascx" %>
<%= head() %>
<body>
<uc:top runat="server" />
<form id="form1" runat="server">
<div class="main">
  <div class="nav"><%= BindNav() %></div>
  <div class="colwide">
    <div class="box"><h3><%= bindnav() %></h3>
      <div id="sub"><%= state == 2 ? "<span>已解决的问题</span>" : "<a href=\"" + BindLink(2) + "\">已解决的问题</a>" %>
        <%= state == 1 ? "<span>待解决的问题</span>" : "<a href=\"" + BindLink(1) + "\">待解决的问题</a>" %>
        <a href="usershare.aspx?word=<%= Server.UrlEncode(word) %>">知识分享</a></div>
      <asp:DataList ID="dvList" runat="server" Width="100%">
        <ItemTemplate><%# bindlist(Container.DataItem) %></ItemTemplate>
      </asp:DataList>
      <mdr:WebPPager ID="taskPager" runat="server" PageSize="10" OnPageIndexChanged="taskPager_PageIndexChanged" />
    </div>
  </div>
  <div class="colright">
    <div class="box adver"><%= GetAdver(word) %></div>
  </div>
  <div class="clear"></div>
</div>
</form>
<uc:bottom runat="server" />
</body>
</html>
