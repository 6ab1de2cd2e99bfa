<%@ Control Language="C#" Inherits="Minedor.UICode.inc.Uc_Linklist" %>
<asp:DataList ID="dlLinks" runat="server" CssClass="blocklist" Width="100%">
  <ItemTemplate><a href="<%# Eval("LinkURL") %>" target="_blank" title="<%# Eval("LinkText") %>"><%# ShowType == 2 ? "<img src='" + Eval("Logo") + "' alt='' />" : Eval("LinkText") %></a></ItemTemplate>
</asp:DataList>
