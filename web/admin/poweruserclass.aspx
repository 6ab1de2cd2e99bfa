<%@ Page Language="C#" Inherits="admin_poweruserclass" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>专家分类</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3>专家分类</h3>
<p><a href="iaskpoweruser.aspx">专家管理</a></p>
<p><asp:Label ID="lblMsg" runat="server" CssClass="msg" /></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataKeyNames="PID"
  OnPreRender="GridView1_PreRender" CssClass="list" EmptyDataText="没有专家分类">
  <Columns>
    <asp:TemplateField>
      <HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" /></HeaderTemplate>
      <ItemTemplate><asp:CheckBox ID="ChkSel" runat="server" /></ItemTemplate>
    </asp:TemplateField>
    <asp:HyperLinkField HeaderText="分类名称" DataTextField="PowerClassName" DataNavigateUrlFields="PID" DataNavigateUrlFormatString="poweruserclass_detail.aspx?id={0}" />
    <asp:BoundField HeaderText="图片" DataField="PowerClassPic" />
    <asp:BoundField HeaderText="说明" DataField="PowerClassSummary" />
  </Columns>
</asp:GridView>
<div class="buttons">
  <asp:Button ID="btnDelete" runat="server" Text="删除" OnClick="btnDelete_Click" OnClientClick="return confirm('确定删除选中的分类?');" />
  <asp:Button ID="Button1" runat="server" Text="添加分类" OnClick="Button1_Click" />
</div>
</form>
</body>
</html>
