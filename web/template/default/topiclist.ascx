<%@ Control Language="C#" Inherits="Minedor.UICode.Topiclist" %>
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
    <asp:DataList ID="dllist" runat="server" Width="100%" CssClass="topiclist"><ItemTemplate><%# bindrow(Container.DataItem) %></ItemTemplate></asp:DataList>
    <mdr:WebPPager ID="WebPPager1" runat="server" PageSize="20" OnPageIndexChanged="WebPPager1_PageIndexChanged" />
  </div>
  </form>
</div>
<uc:bottom runat="server" />
</body>
</html>
