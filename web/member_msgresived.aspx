<%@ Page Language="C#" Inherits="Minedor.UICode.Member_msgresived" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>收件箱</title>
<link href="<%= templatePath %>/style/css.css" rel="stylesheet" type="text/css" />
</head>
<body class="mcpage">
<form id="form1" runat="server">
<h3>收件箱 <a href="Member_msgsend.aspx">发件箱</a> <a href="Member_sendmsg.aspx">写消息</a></h3>
<asp:GridView ID="gridview_msgsend" runat="server" AutoGenerateColumns="false" CssClass="mclist" EmptyDataText="没有消息">
  <Columns>
    <asp:BoundField DataField="ID" HeaderText="编号" />
    <asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="chksell" runat="server" /></ItemTemplate></asp:TemplateField>
    <asp:TemplateField HeaderText="标题"><ItemTemplate><a href="member_msgview.aspx?msgid=<%# Eval("ID") %>" target="_blank"><%# Eval("Title") %></a></ItemTemplate></asp:TemplateField>
    <asp:TemplateField HeaderText="发信人"><ItemTemplate><a href="Member_sendmsg.aspx?name=<%# Eval("UsernameFrom") %>"><%# Eval("UsernameFrom") %></a></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="CreateTime" HeaderText="时间" />
    <asp:TemplateField HeaderText="状态"><ItemTemplate><%# Convert.ToBoolean(Eval("IsBrowsered")) ? "已读" : "<b>未读</b>" %></ItemTemplate></asp:TemplateField>
  </Columns>
</asp:GridView>
<mdr:WebPPager ID="WebPPager1" runat="server" OnPageIndexChanged="WebPPager1_PageIndexChanged" />
<asp:Button ID="btn_del" runat="server" Text="删除选中" OnClick="btn_del_Click" /> <asp:Label ID="label_msg" runat="server" ForeColor="Red" />
</form>
</body>
</html>
