<%@ Page Language="C#" Inherits="admin_usermsglist" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>短消息</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3><asp:Label ID="lblInfo" runat="server" /></h3>
<p>编号 <asp:TextBox ID="txtID" runat="server" Width="50" />
  收件人 <asp:TextBox ID="txtUsername" runat="server" Width="90" />
  发件人 <asp:TextBox ID="txtUsernameFrom" runat="server" Width="90" />
  礼品编号 <asp:TextBox ID="txtGoodsID" runat="server" Width="50" />
  <asp:DropDownList ID="drpIsBrowsered" runat="server" />
  <asp:Button ID="btnSearch" runat="server" Text="查询" OnClick="btnSearch_Click" /></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="ID" OnPreRender="GridView1_PreRender">
  <Columns>
    <asp:TemplateField><HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" /></HeaderTemplate><ItemTemplate><asp:CheckBox ID="ChkSel" runat="server" /></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="ID" HeaderText="编号" />
    <asp:BoundField DataField="UsernameFrom" HeaderText="发件人" />
    <asp:BoundField DataField="Username" HeaderText="收件人" />
    <asp:BoundField DataField="Title" HeaderText="标题" HtmlEncode="false" />
    <asp:BoundField DataField="Content" HeaderText="内容" HtmlEncode="false" />
    <asp:TemplateField HeaderText="已读"><ItemTemplate><%# (bool)Eval("IsBrowsered") ? "是" : "否" %></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="CreateTime" HeaderText="时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
  </Columns>
</asp:GridView>
<mdr:WebPPager ID="WebPPager1" runat="server" PageSize="20" OnPageIndexChanged="WebPPager1_PageIndexChanged" />
<p><asp:Button ID="btnDelete" runat="server" Text="删除选中" OnClick="btnDelete_Click1" OnClientClick="return confirm('确定删除选中的消息吗？');" />
  <asp:Label ID="lblMsg" runat="server" ForeColor="Red" /></p>
</form>
</body>
</html>
