<%@ Page Language="C#" Inherits="admin_sysalertlist" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>系统提示信息</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3>系统提示信息</h3>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" Width="100%">
  <Columns>
    <asp:BoundField DataField="InfoID" HeaderText="编号" />
    <asp:HyperLinkField DataTextField="InfoTitle" HeaderText="标题" DataNavigateUrlFields="InfoID" DataNavigateUrlFormatString="sysalertdetail.aspx?id={0}" />
    <asp:BoundField DataField="InfoContent" HeaderText="内容" HtmlEncode="true" />
    <asp:BoundField DataField="Redirect" HeaderText="转向" />
  </Columns>
</asp:GridView>
<mdr:WebPPager ID="WebPPager1" runat="server" OnPageIndexChanged="WebPPager1_PageIndexChanged" />
<div class="bar"><asp:Button ID="btnAdd" runat="server" Text="添加提示信息" OnClick="btnAdd_Click" /></div>
</form>
</body>
</html>
