<%@ Control Language="C#" Inherits="Minedor.UICode.inc.Uc_usershare" %>
<asp:DataList ID="dllist" runat="server" CssClass="blocklist" Width="100%">
  <ItemTemplate>[<%# getCatName(Eval("IaskCat").ToString()) %>] <%# getUsershareLink(Eval("Shareid").ToString(), Eval("ShareTitle").ToString(), 20) %></ItemTemplate>
</asp:DataList>
