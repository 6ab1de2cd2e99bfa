<%@ Control Language="C#" Inherits="Minedor.UICode.inc.Uc_iaskcat" %>
<asp:DataList ID="dlCatList" runat="server" CssClass="catlist" Width="100%" OnItemDataBound="dlCatList_ItemDataBound">
  <ItemTemplate>
    <b><a href="iasklist.aspx?cid=<%# Eval("IaskCatID") %>"><%# ReturnTitle(Eval("IaskCatName"), 10) %></a></b>(<%# Eval("IaskNum") %>)
    <asp:DataList ID="DataList1" runat="server" CssClass="catsub" DataSource='<%# getbyPar(Eval("IaskCatID")) %>'>
      <ItemTemplate><a href="iasklist.aspx?cid=<%# Eval("IaskCatID") %>"><%# ReturnTitle(Eval("IaskCatName"), 6) %></a></ItemTemplate>
    </asp:DataList>
  </ItemTemplate>
</asp:DataList>
