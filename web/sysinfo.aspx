<%@ Page Language="C#" Inherits="Minedor.UICode.Sysinfo" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>系统信息</title>
<link href="<%= templatePath %>/style/css.css" rel="stylesheet" type="text/css" />
</head>
<body>
<div class="main"><%= forminput %></div>
</body>
</html>
