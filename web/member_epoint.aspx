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
<asp:GridView ID="gridview_userfav" runat="server" AutoGenerateColumns="false" CssClass="mclist">
  <Columns>
    <asp:BoundField DataField="Point" HeaderText="积分" />
    <asp:BoundField DataField="Remark" HeaderText="原因" />
    <asp:BoundField DataField="CreateTime" HeaderText="时间" DataFormatString="{0:yy-MM-dd HH:mm}" />
  </Columns>
</asp:GridView>
<mdr:WebPPager ID="WebPPager1" runat="server" OnPageIndexChanged="WebPPager1_PageIndexChanged" />
</form>
</body>
</html>
