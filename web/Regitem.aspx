<%@ Page Language="C#" Inherits="Minedor.UICode.Regitem" %>
<%@ Register TagPrefix="uc" TagName="top" Src="~/template/default/inc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="bottom" Src="~/template/default/inc/bottom.ascx" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title><%= config.WebSiteName %>--服务条款</title>
<link href="<%= templatePath %>/style/css.css" rel="stylesheet" type="text/css" />
</head>
<body>
<uc:top runat="server" />
<div class="main">
  <fieldset><legend>服务条款</legend><div class="regitem"><%= config.RegText %></div></fieldset>
</div>
<uc:bottom runat="server" />
</body>
</html>
