<%@ Page Language="C#" Inherits="Minedor.UICode.Member_lodsend" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>我的投诉</title>
<link href="<%= templatePath %>/style/css.css" rel="stylesheet" type="text/css" />
</head>
<body class="mcpage">
<form id="form1" runat="server">
<h3>我的投诉 <a href="Member_lodresived.aspx">投诉我的</a></h3>
<asp:GridView ID="gridview_lodresived" runat="server" AutoGenerateColumns="false" CssClass="mclist" EmptyDataText="没有投诉">
  <Columns>
    <asp:TemplateField HeaderText="投诉"><ItemTemplate><a href="member_lodview.aspx?lodid=<%# Eval("ID") %>"><%# Server.HtmlEncode(Eval("Title").ToString()) %></a></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="UsernameLoded" HeaderText="被投诉人" />
    <asp:BoundField DataField="CreateTime" HeaderText="时间" DataFormatString="{0:yy-MM-dd HH:mm}" />
    <asp:TemplateField HeaderText="状态"><ItemTemplate><%# Minedor.BusRule.DictionaryRul.GetLodStateDictionaryByValue(Eval("AuditState").ToString()).KeyName %></ItemTemplate></asp:TemplateField>
  </Columns>
</asp:GridView>
<mdr:WebPPager ID="webPager" runat="server" OnPageIndexChanged="WebPPager1_PageIndexChanged" />
</form>
</body>
</html>
