<%@ Page Language="C#" Inherits="admin_psendtypelist" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>配送方式</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3>配送方式</h3>
<div class="bar"><a href="psendtypedetail.aspx">添加配送方式</a></div>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="psendid" OnPreRender="GridView1_PreRender" Width="100%">
  <Columns>
    <asp:TemplateField>
      <HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" /></HeaderTemplate>
      <ItemTemplate><asp:CheckBox ID="ChkSel" runat="server" /></ItemTemplate>
    </asp:TemplateField>
    <asp:BoundField DataField="psendid" HeaderText="编号" />
    <asp:HyperLinkField DataTextField="sendtype" HeaderText="配送方式" DataNavigateUrlFields="psendid" DataNavigateUrlFormatString="psendtypedetail.aspx?sendtypeid={0}" />
    <asp:BoundField DataField="psendmoney" HeaderText="费用" />
    <asp:BoundField DataField="psenddetail" HeaderText="说明" />
  </Columns>
</asp:GridView>
<mdr:WebPPager ID="WebPPager1" runat="server" OnPageIndexChanged="WebPPager1_PageIndexChanged" />
<div class="bar">
  <asp:Button ID="btnDelete" runat="server" Text="删除" OnClick="btnDelete_Click" OnClientClick="return confirm('确定删除选中的配送方式?');" />
  <asp:Label ID="lblMsg" runat="server" CssClass="msg" />
</div>
</form>
</body>
</html>
