<%@ Page Language="C#" Inherits="Minedor.UICode.Member_myanswer" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>我的回答</title>
<link href="<%= templatePath %>/style/css.css" rel="stylesheet" type="text/css" />
</head>
<body class="mcpage">
<form id="form1" runat="server">
<h3>我的回答</h3>
<asp:GridView ID="gridview_myanswer" runat="server" AutoGenerateColumns="false" CssClass="mclist" EmptyDataText="您还没有回答过问题">
  <Columns>
    <asp:TemplateField HeaderText="问题"><ItemTemplate><a href="iaskdetail.aspx?id=<%# Eval("AskContentID") %>" target="_blank"><%# Eval("AskTitle") %></a></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="UserName" HeaderText="提问人" />
    <asp:TemplateField HeaderText="状态"><ItemTemplate><%# getAskStatePic(Convert.ToInt32(Eval("AskState"))) %></ItemTemplate></asp:TemplateField>
    <asp:TemplateField HeaderText="最佳答案"><ItemTemplate><%# Eval("AnswerUserName").ToString() == username ? "是" : "--" %></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="AskTime" HeaderText="提问时间" DataFormatString="{0:yy-MM-dd HH:mm}" />
  </Columns>
</asp:GridView>
<mdr:WebPPager ID="WebPPager1" runat="server" OnPageIndexChanged="WebPPager1_PageIndexChanged" />
</form>
</body>
</html>
