<%@ Page Language="C#" Inherits="admin_iaskcharmng" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>过滤字符</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3>过滤字符</h3>
<div class="search">
  添加 <asp:TextBox ID="txtAddchar" runat="server" Width="120" />
  <asp:Button ID="btnPost" runat="server" Text="添加" OnClick="btnPost_Click" />
  &nbsp; 查找 <asp:TextBox ID="txtkeyword" runat="server" Width="120" />
  <asp:Button ID="Button2" runat="server" Text="查询" OnClick="Button2_Click" />
</div>
<p><asp:Label ID="lblMsg" runat="server" CssClass="msg" /></p>
<asp:CheckBoxList ID="chklstChar" runat="server" DataTextField="IaskCharText" DataValueField="IaskCharText"
  RepeatColumns="6" RepeatDirection="Horizontal" CssClass="list" />
<mdr:WebPPager ID="WebPPager1" runat="server" OnPageIndexChanged="WebPPager1_PageIndexChanged" />
<div class="buttons">
  <asp:Button ID="Button1" runat="server" Text="删除选中的字符" OnClick="Button1_Click" OnClientClick="return confirm('确定删除选中的字符?');" />
</div>
</form>
</body>
</html>
