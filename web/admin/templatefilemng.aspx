<%@ Page Language="C#" Inherits="admin_templatefilemng" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>模板文件</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<h3>模板文件</h3>
<div class="bar">当前目录: <asp:Label ID="curpath" runat="server" />
  <asp:LinkButton ID="LinkButton2" runat="server" Text="上传文件" OnClick="LinkButton2_Click" />
  <asp:LinkButton ID="LinkButton3" runat="server" Text="新建目录/文件" OnClick="LinkButton3_Click" />
</div>
<asp:Panel ID="panel_upload" runat="server" Visible="false" CssClass="bar">
  <asp:FileUpload ID="fileupload" runat="server" /> <asp:Button ID="Button5" runat="server" Text="上传" OnClick="Button5_Click" />
</asp:Panel>
<asp:Panel ID="panel_create" runat="server" Visible="false" CssClass="bar">
  目录名 <asp:TextBox ID="txt_dictionaryname" runat="server" /> <asp:Button ID="Button2" runat="server" Text="新建目录" OnClick="Button2_Click" />
  <asp:Label ID="label_msg_dic" runat="server" CssClass="msg" /><br />
  文件名 <asp:TextBox ID="txt_filename" runat="server" /> <asp:Button ID="Button4" runat="server" Text="新建文件" OnClick="Button4_Click" />
</asp:Panel>
<asp:HiddenField ID="hid_isdoc" runat="server" />
<asp:HiddenField ID="hid_filename" runat="server" />
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" Width="100%"
  OnRowCommand="GridView1_RowCommand" OnRowEditing="GridView1_RowEditing"
  OnRowCancelingEdit="GridView1_RowCancelingEdit" OnRowUpdating="GridView1_RowUpdating">
  <Columns>
    <asp:TemplateField><ItemTemplate><%# dicPic(Eval("ifdic")) %></ItemTemplate></asp:TemplateField>
    <asp:TemplateField>
      <HeaderTemplate><asp:LinkButton ID="lbtnUp" runat="server" CommandName="upview" Text="上一级目录" /></HeaderTemplate>
      <ItemTemplate><asp:LinkButton ID="LinkButton1" runat="server" CommandName="view" CommandArgument='<%# Eval("ifdic") %>' Text='<%# Eval("filename") %>' /></ItemTemplate>
      <EditItemTemplate><asp:TextBox ID="TextBox1" runat="server" Text='<%# Eval("filename") %>' /></EditItemTemplate>
    </asp:TemplateField>
    <asp:BoundField DataField="filesize" HeaderText="大小" ReadOnly="true" />
    <asp:BoundField DataField="Update" HeaderText="创建时间" ReadOnly="true" />
    <asp:BoundField DataField="LastView" HeaderText="访问时间" ReadOnly="true" />
    <%-- Mono's GridView takes a non-empty CommandArgument of Edit/Update/Cancel as the row index: these pass none --%>
    <asp:TemplateField>
      <ItemTemplate>
        <asp:LinkButton ID="lbtnEdit" runat="server" CommandName="Edit" Text="重命名" />
        <asp:LinkButton ID="lbtnDel" runat="server" CommandName="del" CommandArgument='<%# Eval("ifdic") %>' Text="删除" OnClientClick="return confirm('确定删除?');" />
      </ItemTemplate>
      <EditItemTemplate>
        <asp:LinkButton ID="lbtnUpdate" runat="server" CommandName="Update" Text="保存" />
        <asp:LinkButton ID="lbtnCancel" runat="server" CommandName="Cancel" Text="取消" />
      </EditItemTemplate>
    </asp:TemplateField>
  </Columns>
</asp:GridView>
<asp:Label ID="lblMsg" runat="server" CssClass="msg" />
</form>
</body>
</html>
