<%@ Control Language="C#" Inherits="Minedor.UICode.inc.Uc_commonlist" %>
<asp:DataList ID="dlist" runat="server" CssClass="blocklist" Width="100%" ShowFooter="false">
  <ItemTemplate><%# Eval("RowID") %>. <a href="iaskdetail.aspx?id=<%# Eval("AskContentID") %>" target="_blank"><%# subtitle(Eval("AskTitle"), 25) %></a></ItemTemplate>
  <FooterTemplate>暂无数据</FooterTemplate>
</asp:DataList>
