<%@ Page Language="C#" Inherits="Minedor.UICode.Member_epoint" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>我的积分</title>
<link href="<%= templatePath %>/style/css.css" rel="stylesheet" type="text/css" />
</head>
<body class="mcpage">
<form id="form1" runat="server">
<h3>我的积分</h3>
<p>当前积分：<b><%= user.EPoint %></b>　会员级别：<%= Minedor.BusFacade.User_GradeFac.GetUserGrade(user.EPoint) %></p>
<asp:Label ID="label_msg" runat="server" />
<asp:GridView ID="gridview_userfav" runat="server" CssClass="mclist" />
<mdr:WebPPager ID="WebPPager1" runat="server" />
</form>
</body>
</html>
