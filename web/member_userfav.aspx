<%@ Page Language="C#" Inherits="Minedor.UICode.Member_userfav" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>我的收藏</title>
<link href="<%= templatePath %>/style/css.css" rel="stylesheet" type="text/css" />
</head>
<body class="mcpage">
<form id="form1" runat="server">
<h3>我的收藏</h3>
<asp:GridView ID="gridview_userfav" runat="server" AutoGenerateColumns="false" CssClass="mclist" EmptyDataText="收藏夹是空的">
  <Columns>
    <asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="chksell" runat="server" /></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="ID" HeaderText="编号" />
    <asp:TemplateField HeaderText="标题"><ItemTemplate><a href="<%# Eval("FavURL") %>" target="_blank"><%# Eval("Title") %></a></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="CreateTime" HeaderText="收藏时间" DataFormatString="{0:yy-MM-dd HH:mm}" />
  </Columns>
</asp:GridView>
<mdr:WebPPager ID="WebPPager1" runat="server" OnPageIndexChanged="WebPPager1_PageIndexChanged" />
<asp:Button ID="btn_del" runat="server" Text="删除选中" OnClick="btn_del_Click" /> <asp:Label ID="label_msg" runat="server" ForeColor="Red" />
</form>
</body>
</html>
