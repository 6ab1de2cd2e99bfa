<%@ Page Language="C#" Inherits="admin_MailTemplateList" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>邮件模板</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3>邮件模板</h3>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" Width="100%">
  <Columns>
    <asp:BoundField DataField="MailID" HeaderText="编号" />
    <asp:HyperLinkField DataTextField="MailTitle" HeaderText="标题" DataNavigateUrlFields="MailID" DataNavigateUrlFormatString="mailtemplatedetail.aspx?id={0}" />
  </Columns>
</asp:GridView>
<mdr:WebPPager ID="WebPPager1" runat="server" OnPageIndexChanged="WebPPager1_PageIndexChanged" />
<div class="bar">
  <asp:Button ID="btnAdd" runat="server" Text="添加模板" OnClick="btnAdd_Click" />
  <asp:Label ID="lblMsg" runat="server" CssClass="msg" />
  模板中 {username} {password} {url} 在发信时替换为用户名、密码和链接地址。
</div>
</form>
</body>
</html>
