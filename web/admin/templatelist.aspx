<%@ Page Language="C#" Inherits="admin_templatelist" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>风格模板</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3>风格模板</h3>
<div class="bar">
  类型 <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged">
    <asp:ListItem Value="0" Text="风格目录" />
    <asp:ListItem Value="1" Text="类别列表模板" />
  </asp:DropDownList>
  风格目录是 template/ 下的文件夹,默认的一个即网站所用的风格。
</div>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" Width="100%"
  OnRowEditing="GridView1_RowEditing" OnRowCancelingEdit="GridView1_RowCancelingEdit"
  OnRowUpdating="GridView1_RowUpdating" OnRowDeleting="GridView1_RowDeleting">
  <Columns>
    <asp:BoundField DataField="TepID" HeaderText="编号" ReadOnly="true" />
    <asp:BoundField DataField="TepName" HeaderText="名称" />
    <asp:TemplateField HeaderText="目录/地址">
      <ItemTemplate><%# Eval("TepUrl") %></ItemTemplate>
      <EditItemTemplate><asp:TextBox ID="txtTepUrl" runat="server" Text='<%# Eval("TepUrl") %>' /></EditItemTemplate>
    </asp:TemplateField>
    <asp:TemplateField HeaderText="类型"><ItemTemplate><%# GetTempType(Eval("Type")) %></ItemTemplate></asp:TemplateField>
    <asp:TemplateField HeaderText="默认">
      <ItemTemplate><%# Convert.ToBoolean(Eval("IsDefault")) ? "是" : "" %></ItemTemplate>
      <EditItemTemplate><asp:CheckBox ID="chkIsDefault" runat="server" Checked='<%# Convert.ToBoolean(Eval("IsDefault")) %>' /></EditItemTemplate>
    </asp:TemplateField>
    <asp:CommandField ShowEditButton="true" EditText="修改" UpdateText="保存" CancelText="取消" />
    <asp:CommandField ShowDeleteButton="true" DeleteText="删除" />
  </Columns>
</asp:GridView>
<div class="bar">
  名称 <asp:TextBox ID="txt_tempname" runat="server" />
  目录/地址 <asp:TextBox ID="txt_url" runat="server" />
  类型 <asp:DropDownList ID="drp_type" runat="server">
    <asp:ListItem Value="0" Text="风格目录" />
    <asp:ListItem Value="1" Text="类别列表模板" />
  </asp:DropDownList>
  <asp:Button ID="btnPost" runat="server" Text="添加" OnClick="btnPost_Click" />
  <asp:Label ID="lblMsg" runat="server" CssClass="msg" />
</div>
</form>
</body>
</html>
