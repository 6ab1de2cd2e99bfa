<%@ Page Language="C#" Inherits="admin_server_params" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>服务器信息</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3>服务器信息</h3>
<table>
<tr><td>服务器名称</td><td><asp:Label ID="label_Name" runat="server" /></td></tr>
<tr><td>服务器IP</td><td><asp:Label ID="label_IP" runat="server" /></td></tr>
<tr><td>域名</td><td><asp:Label ID="label_Host" runat="server" /></td></tr>
<tr><td>端口</td><td><asp:Label ID="label_Port" runat="server" /></td></tr>
<tr><td>操作系统</td><td><asp:Label ID="label_OS" runat="server" /></td></tr>
<tr><td>Web服务器</td><td><asp:Label ID="label_IIS" runat="server" /></td></tr>
<tr><td>.NET版本</td><td><asp:Label ID="label_VSVersion" runat="server" /></td></tr>
<tr><td>协议</td><td><asp:Label ID="label_Protocol" runat="server" /></td></tr>
<tr><td>CPU数量</td><td><asp:Label ID="label_CPU_Num" runat="server" /></td></tr>
<tr><td>CPU类型</td><td><asp:Label ID="label_CPU_Type" runat="server" /></td></tr>
<tr><td>系统内存</td><td><asp:Label ID="label_SystemMemory" runat="server" /></td></tr>
<tr><td>ASP.NET占用内存</td><td><asp:Label ID="label_AspNetMemory" runat="server" /></td></tr>
<tr><td>应用程序启动时间</td><td><asp:Label ID="label_AppStartTime" runat="server" /></td></tr>
<tr><td>运行时间</td><td><asp:Label ID="label_RunTime" runat="server" /></td></tr>
<tr><td>脚本超时时间</td><td><asp:Label ID="label_ScriptOutTime" runat="server" /></td></tr>
<tr><td>服务器时间</td><td><asp:Label ID="label_DateTimeArea" runat="server" /></td></tr>
</table>
</form>
</body>
</html>
