<%@ Page Language="C#" Inherits="admin_datasqlexec" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>执行SQL</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3>执行SQL</h3>
<p><asp:RadioButtonList ID="rad_type" runat="server" RepeatDirection="Horizontal">
  <asp:ListItem Value="0" Selected="True">查询(返回记录)</asp:ListItem><asp:ListItem Value="1">执行(不返回记录)</asp:ListItem>
</asp:RadioButtonList></p>
<p><asp:TextBox ID="txt_sql" runat="server" TextMode="MultiLine" Rows="6" Columns="80" /></p>
<p><asp:Button ID="Button1" runat="server" Text="执行" OnClick="Button1_Click" /> <asp:Label ID="label_msg" runat="server" /></p>
<asp:GridView ID="GridView2" runat="server" />
</form>
</body>
</html>
