<%@ Control Language="C#" Inherits="Minedor.UICode.inc.Uc_poweruserlist" %>
<asp:DataList ID="dllist" runat="server" CssClass="blocklist" Width="100%">
  <ItemTemplate><%# getpowerUserLink(Eval("PowerUserName").ToString(), 10) %></ItemTemplate>
</asp:DataList>
