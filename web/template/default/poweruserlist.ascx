<%@ Control Language="C#" Inherits="Minedor.UICode.Poweruserlist" %>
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
  <div class="mainbox">
    <div class="catnav"><%= BindCatNav() %> <a href="member_apply.aspx">申请成为专家</a></div>
    <asp:DataList ID="dlList" runat="server" Width="100%"><ItemTemplate><%# binddata(Container.DataItem) %></ItemTemplate></asp:DataList>
    <mdr:WebPPager ID="taskPager" runat="server" PageSize="10" OnPageIndexChanged="taskPager_PageIndexChanged" />
  </div>
  </form>
</div>
<uc:bottom runat="server" />
</body>
</html>
