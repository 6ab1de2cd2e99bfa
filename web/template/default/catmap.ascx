<%@ Control Language="C#" Inherits="Minedor.UICode.Catmap" %>
<%@ Register TagPrefix="uc" TagName="top" Src="~/template/default/inc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="bottom" Src="~/template/default/inc/bottom.ascx" %>
<%= head() %>
<body>
<uc:top runat="server" />
<div class="main">
  <div class="nav"><%= bindnav() %></div>
  <div class="box"><h3><asp:Label ID="lblCatName" runat="server" /></h3>
    <asp:DataList ID="dlCatList" runat="server" DataKeyField="IaskCatID" Width="100%" OnItemDataBound="dlCatList_ItemDataBound">
      <ItemTemplate>
        <b><a href="iasklist.aspx?cid=<%# Eval("IaskCatID") %>"><%# Eval("IaskCatName") %></a></b>
        <asp:DataList ID="dlCatListNode" runat="server" RepeatColumns="6" RepeatDirection="Horizontal" CssClass="catsub">
          <ItemTemplate><a href="iasklist.aspx?cid=<%# Eval("IaskCatID") %>"><%# Eval("IaskCatName") %></a></ItemTemplate>
        </asp:DataList>
      </ItemTemplate>
    </asp:DataList>
  </div>
</div>
<uc:bottom runat="server" />
</body>
</html>
