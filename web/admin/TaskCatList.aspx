<%@ Page Language="C#" Inherits="admin_TaskCatList" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>问答分类</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3><asp:Label ID="lblInfo" runat="server" /></h3>
<p><a href="TaskCatDetail.aspx">添加分类</a> | <a href="classcat_add.aspx">添加分类(同时设置提问、回答会员组)</a></p>
<p><asp:Label ID="lblMsg" runat="server" CssClass="msg" /></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" OnRowCommand="GridView1_RowCommand"
  CssClass="list" EmptyDataText="没有分类">
  <Columns>
    <asp:BoundField HeaderText="分类名称" DataField="IaskCatName" HtmlEncode="False" />
    <asp:BoundField HeaderText="编号" DataField="IaskCatID" />
    <asp:BoundField HeaderText="排序" DataField="Pri" />
    <asp:BoundField HeaderText="问题数" DataField="IaskNum" />
    <asp:TemplateField HeaderText="模板"><ItemTemplate><%# Tempname(Eval("TepID")) %></ItemTemplate></asp:TemplateField>
    <asp:HyperLinkField Text="编辑" DataNavigateUrlFields="IaskCatID" DataNavigateUrlFormatString="TaskCatDetail.aspx?id={0}" />
    <asp:TemplateField>
      <ItemTemplate><asp:LinkButton ID="lbtnDel" runat="server" Text="删除" CommandName="del" CommandArgument='<%# Eval("IaskCatID") %>'
        OnClientClick="return confirm('确定删除该分类?');" /></ItemTemplate>
    </asp:TemplateField>
  </Columns>
</asp:GridView>
<div class="buttons"><asp:Button ID="Button1" runat="server" Text="重新计算各分类问题数" OnClick="Button1_Click" /></div>
</form>
</body>
</html>
