<%@ Page Language="C#" Inherits="Minedor.UICode.Register" %>
<%@ Register TagPrefix="uc" TagName="top" Src="~/template/default/inc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="bottom" Src="~/template/default/inc/bottom.ascx" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title><%= config.WebSiteName %>--用户注册</title>
<link href="<%= templatePath %>/style/css.css" rel="stylesheet" type="text/css" />
<script>var askpath='<%= setuppath %>';</script>
<script src="js/rungoorequest.js"></script>
<script src="js/js.js"></script>
</head>
<body>
<uc:top runat="server" />
<div class="main regform"><%= reginput %></div>
<uc:bottom runat="server" />
</body>
</html>
