<%@ Page Language="C#" Inherits="Minedor.UICode.Member_msgsend" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>发件箱</title>
<link href="<%= templatePath %>/style/css.css" rel="stylesheet" type="text/css" />
</head>
<body class="mcpage">
<form id="form1" runat="server">
<h3>发件箱 <a href="member_msgresived.aspx">收件箱</a> <a href="Member_sendmsg.aspx">写消息</a></h3>
<asp:GridView ID="gridview_msgsend" runat="server" AutoGenerateColumns="false" CssClass="mclist" EmptyDataText="没有消息">
  <Columns>
    <asp:TemplateField HeaderText="标题"><ItemTemplate><a href="member_msgview.aspx?msgid=<%# Eval("ID") %>" target="_blank"><%# Eval("Title") %></a></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="Username" HeaderText="收信人" />
    <asp:BoundField DataField="CreateTime" HeaderText="时间" />
    <asp:TemplateField HeaderText="状态"><ItemTemplate><%# Convert.ToBoolean(Eval("IsBrowsered")) ? "已读" : "未读" %></ItemTemplate></asp:TemplateField>
  </Columns>
</asp:GridView>
<mdr:WebPPager ID="WebPPager1" runat="server" OnPageIndexChanged="WebPPager1_PageIndexChanged" />
</form>
</body>
</html>
