<%@ Page Language="C#" Inherits="admin_subtopic_item" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>子专题条目</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3>子专题条目</h3>
<p><a href="javascript:history.back()">返回</a></p>
<p><asp:Label ID="lblMsg" runat="server" CssClass="msg" /></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataKeyNames="SubTopicItemID"
  OnPreRender="GridView1_PreRender" OnRowEditing="GridView1_RowEditing" OnRowCancelingEdit="GridView1_RowCancelingEdit"
  OnRowUpdating="GridView1_RowUpdating" CssClass="list" EmptyDataText="没有条目">
  <Columns>
    <asp:TemplateField>
      <HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" /></HeaderTemplate>
      <ItemTemplate><asp:CheckBox ID="ChkSel" runat="server" /></ItemTemplate>
    </asp:TemplateField>
    <asp:BoundField HeaderText="编号" DataField="SubTopicItemID" ReadOnly="True" />
    <asp:TemplateField HeaderText="问题标题 / 链接">
      <ItemTemplate><a href='<%# new Uri(new Uri(Request.Url, "../"), Eval("SubTopicAskLink").ToString()) %>' target="_blank"><%# Eval("SubTopicAskTitle") %></a></ItemTemplate>
      <EditItemTemplate>
        <asp:TextBox ID="txttitle" runat="server" Text='<%# Eval("SubTopicAskTitle") %>' Width="250" /><br />
        <asp:TextBox ID="txtlink" runat="server" Text='<%# Eval("SubTopicAskLink") %>' Width="250" />
      </EditItemTemplate>
    </asp:TemplateField>
    <asp:BoundField HeaderText="排序" DataField="SortID" />
    <asp:CommandField ShowEditButton="True" EditText="编辑" UpdateText="保存" CancelText="取消" />
  </Columns>
</asp:GridView>
<div class="buttons">
  <mdr:WebButton ID="btnDelete" runat="server" Text="删除" OnClick="btnDelete_Click" OnClientClick="return confirm('确定删除选中的条目?');" />
</div>
<h4>添加条目</h4>
<table class="edit">
  <tr><th>问题标题</th><td><asp:TextBox ID="txtTitle" runat="server" Width="300" /></td></tr>
  <tr><th>链接</th><td><asp:TextBox ID="txtLink" runat="server" Width="300" /></td></tr>
  <tr><th>排序</th><td><asp:TextBox ID="txtsort" runat="server" Text="0" Width="60" /></td></tr>
  <tr><th></th><td><mdr:WebButton ID="WebButton1" runat="server" Text="添加" OnClick="WebButton1_Click" /></td></tr>
</table>
</form>
</body>
</html>
