<%@ Page Language="C#" Inherits="admin_data_manage" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>数据库维护</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3>数据库维护</h3>
<table>
<tr><td>数据库文件</td><td><asp:Label ID="label_dburl" runat="server" /> (<asp:Label ID="label_size" runat="server" />)</td></tr>
<tr><td>备份到</td><td><asp:TextBox ID="txtBackupPath" runat="server" Width="300" Text="~/App_Data/minedor_backup.db" />
  <asp:CheckBox ID="chk_overwrite" runat="server" Text="覆盖已有文件" />
  <asp:Button ID="Button1" runat="server" Text="备份数据库" OnClick="Button1_Click" /></td></tr>
<tr><td>从备份恢复</td><td><asp:TextBox ID="txtRestoreDbPath" runat="server" Width="300" Text="~/App_Data/minedor_backup.db" />
  <asp:Button ID="Button2" runat="server" Text="恢复数据库" OnClick="Button2_Click" OnClientClick="return confirm('恢复将覆盖当前数据库,确定吗?');" /></td></tr>
<tr><td>压缩</td><td><asp:Button ID="Button3" runat="server" Text="压缩数据库" OnClick="Button3_Click" /></td></tr>
</table>
<p><asp:Label ID="lb_msg" runat="server" /></p>
</form>
</body>
</html>
