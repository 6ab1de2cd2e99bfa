<%@ Page Language="C#" Inherits="admin_loglist" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>系统日志</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3>系统日志</h3>
<p>日志类型：<asp:DropDownList ID="drp_logTypes" runat="server" DataTextField="KeyName" DataValueField="KeyValue" AutoPostBack="true" OnSelectedIndexChanged="drp_logTypes_SelectedIndexChanged" /></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="ID" OnPreRender="GridView1_PreRender">
  <Columns>
    <asp:TemplateField><HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" /></HeaderTemplate><ItemTemplate><asp:CheckBox ID="ChkSel" runat="server" /></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="ID" HeaderText="编号" />
    <asp:TemplateField HeaderText="类型"><ItemTemplate><%# GetLogType(Eval("Type")) %></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="Content" HeaderText="内容" />
    <asp:BoundField DataField="CreateTime" HeaderText="时间" />
  </Columns>
</asp:GridView>
<mdr:WebPPager ID="WebPPager1" runat="server" PageSize="20" OnPageIndexChanged="WebPPager1_PageIndexChanged" />
<p><mdr:WebButton ID="btnDelete" runat="server" Text="删除选中" OnClick="btnDelete_Click" /> <asp:Label ID="lblMsg" runat="server" /></p>
</form>
</body>
</html>
