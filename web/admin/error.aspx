<%@ Page Language="C#" Inherits="admin_Error" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>出错</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<div class="msgbox"><asp:Label ID="lblMsg" runat="server" /></div>
<p><a href="javascript:history.back()">返回</a></p>
</form>
</body>
</html>
