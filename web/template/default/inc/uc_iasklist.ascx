<%@ Control Language="C#" Inherits="Minedor.UICode.inc.Uc_iasklist" %>
<asp:DataList ID="dllist" runat="server" CssClass="blocklist" Width="100%">
  <ItemTemplate><a href="iaskdetail.aspx?id=<%# Eval("AskContentID") %>" title="<%# Eval("AskTitle") %>" target="_blank"><%# subtitle(Eval("AskTitle")) %></a></ItemTemplate>
</asp:DataList>
