<%@ Page Language="C#" Inherits="admin_iaskanswerlist" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>回答管理</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3>回答管理</h3>
<div class="search">
  问题编号 <asp:Label ID="iaskid" runat="server" />
  回答人 <asp:TextBox ID="txtUsername" runat="server" Width="80" />
  <asp:DropDownList ID="drpdel" runat="server">
    <asp:ListItem Value="-1">不限删除标记</asp:ListItem>
    <asp:ListItem Value="0" Selected="True">未删除</asp:ListItem>
    <asp:ListItem Value="1">已删除</asp:ListItem>
  </asp:DropDownList>
  <asp:CheckBox ID="chkadminintro" runat="server" Text="只看最佳答案" />
  <asp:Button ID="btnSel" runat="server" Text="查询" OnClick="btnSel_Click" />
</div>
<p><asp:Label ID="lblMsg" runat="server" CssClass="msg" /></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" DataKeyNames="AnswerID"
  OnPreRender="GridView1_PreRender" CssClass="list" EmptyDataText="没有回答">
  <Columns>
    <asp:TemplateField>
      <HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" /></HeaderTemplate>
      <ItemTemplate><asp:CheckBox ID="ChkSel" runat="server" /></ItemTemplate>
    </asp:TemplateField>
    <asp:HyperLinkField HeaderText="回答内容" DataTextField="AnswerContent" DataNavigateUrlFields="AnswerID" DataNavigateUrlFormatString="answerdetail.aspx?id={0}" />
    <asp:BoundField HeaderText="回答人" DataField="UserName" />
    <asp:BoundField HeaderText="回答时间" DataField="AnswerTime" />
    <asp:CheckBoxField HeaderText="最佳" DataField="IsBest" />
    <asp:CheckBoxField HeaderText="删除" DataField="DelFlag" />
    <asp:HyperLinkField HeaderText="问题" Text="查看" DataNavigateUrlFields="IAskContentID" DataNavigateUrlFormatString="askcontentdetail.aspx?id={0}" />
  </Columns>
</asp:GridView>
<mdr:WebPPager ID="WebPPager1" runat="server" OnPageIndexChanged="WebPPager1_PageIndexChanged" />
<div class="buttons">
  <mdr:WebButton ID="btnDelete" runat="server" Text="彻底删除" OnClick="btnDelete_Click" OnClientClick="return confirm('确定彻底删除选中的回答?');" />
  <mdr:WebButton ID="WebButton1" runat="server" Text="标记删除" OnClick="WebButton1_Click" />
</div>
</form>
</body>
</html>
