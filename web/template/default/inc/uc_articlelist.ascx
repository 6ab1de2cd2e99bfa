<%@ Control Language="C#" Inherits="Minedor.UICode.inc.Uc_articlelist" %>
<h3><asp:Label ID="label_catname" runat="server" /></h3>
<asp:DataList ID="dl_artlist" runat="server" CssClass="blocklist" Width="100%">
  <ItemTemplate><%# haspic ? "<a href='articleview.aspx?artid=" + Eval("ArtID") + "' target='_blank'><img src='" + Eval("ArtTitleImg") + "' width='" + picwidth + "' height='" + picheight + "' alt='' /></a><br />" : "" %><a href="articleview.aspx?artid=<%# Eval("ArtID") %>" target="_blank"><%# subtitle(Eval("Title")) %></a></ItemTemplate>
</asp:DataList>
