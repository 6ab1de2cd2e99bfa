<%@ Page Language="C#" Inherits="admin_articlecat_mng" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>文章分类</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3>文章分类</h3>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" OnPreRender="GridView1_PreRender"
  OnRowEditing="GridView1_RowEditing" OnRowCancelingEdit="GridView1_RowCancelingEdit"
  OnRowUpdating="GridView1_RowUpdating" OnRowDeleting="GridView1_RowDeleting">
  <Columns>
    <asp:BoundField DataField="ArtCatID" HeaderText="编号" ReadOnly="true" />
    <asp:BoundField DataField="ArtCatName" HeaderText="名称" />
    <asp:TemplateField HeaderText="锁定"><ItemTemplate><%# Convert.ToBoolean(Eval("IsLock")) ? "是" : "否" %></ItemTemplate></asp:TemplateField>
    <asp:CommandField ShowEditButton="true" EditText="修改" UpdateText="保存" CancelText="取消" />
    <asp:CommandField ShowDeleteButton="true" DeleteText="删除" />
  </Columns>
</asp:GridView>
<div class="bar">
  分类名称 <asp:TextBox ID="txt_ArtCatName" runat="server" />
  <asp:Button ID="Button1" runat="server" Text="添加分类" OnClick="Button1_Click" />
  <asp:Label ID="label_msg" runat="server" CssClass="msg" />
</div>
</form>
</body>
</html>
