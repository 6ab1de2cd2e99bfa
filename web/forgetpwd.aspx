<%@ Page Language="C#" Inherits="Minedor.UICode.Forgetpwd" %>
<%@ Register TagPrefix="uc" TagName="top" Src="~/template/default/inc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="bottom" Src="~/template/default/inc/bottom.ascx" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title><%= config.WebSiteName %>--找回密码</title>
<link href="<%= templatePath %>/style/css.css" rel="stylesheet" type="text/css" />
</head>
<body>
<uc:top runat="server" />
<div class="main regform"><%= forminput %></div>
<uc:bottom runat="server" />
</body>
</html>
