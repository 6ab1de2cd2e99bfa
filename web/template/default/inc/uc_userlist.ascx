<%@ Control Language="C#" Inherits="Minedor.UICode.inc.Uc_userlist" %>
<asp:DataList ID="dllist" runat="server" CssClass="blocklist" Width="100%">
  <ItemTemplate><%# getUserLink(Eval("Username").ToString(), namelength) %> <span class="point"><%# Eval(orderColumn) %></span></ItemTemplate>
</asp:DataList>
