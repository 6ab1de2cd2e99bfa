<%@ Page Language="C#" Inherits="admin_apprise_mng" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>评论管理</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3>评论管理</h3>
<div class="search">
  问题/分享编号 <asp:TextBox ID="txtIAskContentID" runat="server" Width="120" />
  评论人 <asp:TextBox ID="txtusername" runat="server" Width="80" />
  <asp:DropDownList ID="drpAppType" runat="server">
    <asp:ListItem Value="-1">所有评论</asp:ListItem>
    <asp:ListItem Value="1">问题评论</asp:ListItem>
    <asp:ListItem Value="0">分享评论</asp:ListItem>
  </asp:DropDownList>
  <asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" />
</div>
<p><asp:Label ID="label_msg" runat="server" CssClass="msg" /></p>
<asp:DataList ID="DataList1" runat="server" CssClass="list" Width="100%">
  <ItemTemplate>
    <div class="app">
      <asp:CheckBox ID="chksell" runat="server" />
      <asp:Label ID="Label1" runat="server" Text='<%# Eval("AppID") %>' />
      <%# Eval("UserName") %> <%# Eval("AppTime") %>
      (<%# Eval("AppType").ToString() == "1" ? "问题" : "分享" %> <%# Eval("IAskContentID") %>)
      <div><%# Eval("AppContent") %></div>
    </div>
  </ItemTemplate>
</asp:DataList>
<mdr:WebPPager ID="WebPPager1" runat="server" OnPageIndexChanged="WebPPager1_PageIndexChanged" />
<div class="buttons">
  <asp:Button ID="Button3" runat="server" Text="删除选中的评论" OnClick="Button3_Click" OnClientClick="return confirm('确定删除选中的评论?');" />
</div>
</form>
</body>
</html>
