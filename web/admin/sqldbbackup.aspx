<%@ Page Language="C#" Inherits="admin_sqldbbackup" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>SQL Server数据库备份</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3>SQL Server数据库备份</h3>
<p><asp:Button ID="btn_backup" runat="server" Text="备份数据库" OnClick="btn_backup_Click" /></p>
<p>备份文件：<asp:DropDownList ID="DropDownList1" runat="server" /> <asp:Button ID="btnrestore" runat="server" Text="恢复" OnClick="btnrestore_Click" /></p>
<p><asp:Label ID="msg" runat="server" /></p>
</form>
</body>
</html>
