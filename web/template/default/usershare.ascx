<%@ Control Language="C#" Inherits="Minedor.UICode.Usershare" %>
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
      <div id="sub"><a href="<%= BindLink(2) %>">已解决的问题</a> <a href="<%= BindLink(1) %>">待解决的问题</a> <span>知识分享</span></div>
      <asp:DataList ID="dvList" runat="server" Width="100%">
        <ItemTemplate><%# bindlist(Container.DataItem) %></ItemTemplate>
      </asp:DataList>
      <mdr:WebPPager ID="taskPager" runat="server" PageSize="10" OnPageIndexChanged="taskPager_PageIndexChanged" />
    </div>
  </div>
  <div class="colright">
    <div class="box adver" id="adwords"></div>
    <div class="box"><h3>相关问题</h3><div id="asklist"></div></div>
    <script type="text/javascript">
      getadwords('adwords', '<%= HttpUtility.JavaScriptStringEncode(word) %>', 5);
      getask('asklist', '<%= HttpUtility.JavaScriptStringEncode(word) %>', 5, 1);
    </script>
  </div>
  <div class="clear"></div>
</div>
</form>
<uc:bottom runat="server" />
</body>
</html>
