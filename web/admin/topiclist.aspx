<%@ Page Language="C#" Inherits="admin_topiclist" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>专题管理</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3>专题管理</h3>
<p><asp:Label ID="lblMsg" runat="server" CssClass="msg" /></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataKeyNames="TopicID"
  OnPreRender="GridView1_PreRender" CssClass="list" EmptyDataText="没有专题">
  <Columns>
    <asp:TemplateField>
      <HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" /></HeaderTemplate>
      <ItemTemplate><asp:CheckBox ID="ChkSel" runat="server" /></ItemTemplate>
    </asp:TemplateField>
    <asp:HyperLinkField HeaderText="专题" DataTextField="TopicTitle" DataNavigateUrlFields="TopicID" DataNavigateUrlFormatString="topicdetail.aspx?id={0}" />
    <asp:BoundField HeaderText="管理员" DataField="TopicManager" />
    <asp:BoundField HeaderText="创建时间" DataField="CreateTime" />
    <asp:HyperLinkField Text="修改" DataNavigateUrlFields="TopicID" DataNavigateUrlFormatString="topic_add.aspx?id={0}" />
    <asp:HyperLinkField Text="查看" DataNavigateUrlFields="TopicID" DataNavigateUrlFormatString="../topicview.aspx?tid={0}" Target="_blank" />
  </Columns>
</asp:GridView>
<mdr:WebPPager ID="WebPPager1" runat="server" OnPageIndexChanged="WebPPager1_PageIndexChanged" />
<div class="buttons">
  <mdr:WebButton ID="btnDelete" runat="server" Text="删除" OnClick="btnDelete_Click" OnClientClick="return confirm('确定删除选中的专题?');" />
  <mdr:WebButton ID="WebButton1" runat="server" Text="添加专题" OnClick="WebButton1_Click" />
</div>
</form>
</body>
</html>
