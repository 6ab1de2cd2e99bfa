<%@ Page Language="C#" Inherits="Minedor.UICode.Mailreg" %>
<%@ Register TagPrefix="uc" TagName="top" Src="~/template/default/inc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="bottom" Src="~/template/default/inc/bottom.ascx" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title><%= config.WebSiteName %>--邮箱验证</title>
<link href="<%= templatePath %>/style/css.css" rel="stylesheet" type="text/css" />
<script src="js/rungoorequest.js"></script>
<script src="js/js.js"></script>
</head>
<body>
<uc:top runat="server" />
<div class="main regform">
  <p class="regnote">激活帐号的邮件已经发送到您注册时填写的邮箱,请点击邮件中的链接激活您的帐号。如果没有收到邮件,请在下面填写邮箱重新发送。</p>
  <%= forminput %>
</div>
<%-- RegClientAlert 的提示脚本写在服务器表单里 --%>
<form id="form1" runat="server"></form>
<uc:bottom runat="server" />
</body>
</html>
