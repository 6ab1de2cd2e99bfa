<%@ Control Language="C#" Inherits="Minedor.UICode.Users" %>
<%@ Register TagPrefix="uc" TagName="top" Src="~/template/default/inc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="bottom" Src="~/template/default/inc/bottom.ascx" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<%= head() %>
<body>
<uc:top runat="server" />
<div class="main">
  <div class="pagenav"><asp:Label ID="lblNav" runat="server" /></div>
  <div class="mainbox">
    <h3><asp:Label ID="lblName" runat="server" /></h3>
    <form action="users.aspx" method="get" class="usersearch">
      用户名 <input type="text" name="username" value="<%= Server.HtmlEncode(Request.QueryString["username"]) %>" />
      签名 <input type="text" name="key" value="<%= Server.HtmlEncode(Request.QueryString["key"]) %>" />
      <input type="submit" value="查找" />
    </form>
    <form runat="server">
    <asp:GridView ID="dvList" runat="server" AutoGenerateColumns="False" Width="100%" CssClass="userrank">
      <Columns>
        <asp:BoundField DataField="rowID" HeaderText="名次" />
        <asp:TemplateField HeaderText="用户"><ItemTemplate><a href="userinfo.aspx?u=<%# Server.UrlEncode(Eval("Username").ToString()) %>"><%# Eval("Username") %></a></ItemTemplate></asp:TemplateField>
        <asp:BoundField DataField="EPoint" HeaderText="积分" />
      </Columns>
      <EmptyDataTemplate>没有找到用户</EmptyDataTemplate>
    </asp:GridView>
    <mdr:WebPPager ID="WebPPager1" runat="server" PageSize="20" OnPageIndexChanged="WebPPager1_PageIndexChanged" />
    </form>
  </div>
</div>
<uc:bottom runat="server" />
</body>
</html>
