<%@ Control Language="C#" Inherits="Minedor.UICode.Useranswer" %>
<%@ Register TagPrefix="uc" TagName="top" Src="~/template/default/inc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="bottom" Src="~/template/default/inc/bottom.ascx" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<%= head() %>
<body>
<uc:top runat="server" />
<div class="main">
  <div class="nav"><%= bindnav() %> <a href="userinfo.aspx?u=<%= Server.UrlEncode(uname) %>">个人资料</a></div>
  <form id="form1" runat="server">
  <asp:DataList ID="dlList" runat="server" Width="100%">
    <ItemTemplate><%# bindlist(Container.DataItem) %></ItemTemplate>
  </asp:DataList>
  <mdr:WebPPager ID="taskPager" runat="server" OnPageIndexChanged="taskPager_PageIndexChanged" />
  </form>
</div>
<uc:bottom runat="server" />
</body>
