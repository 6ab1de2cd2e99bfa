<%@ Page Language="C#" Inherits="admin_userpoint" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>会员积分</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3>会员积分管理</h3>
<p>用户名 <asp:TextBox ID="txtusername" runat="server" Width="90" />
  <asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click" />
  <mdr:WebButton ID="WebButton1" runat="server" Text="重新计算所有会员积分" OnClick="WebButton1_Click" /></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="ID" OnPreRender="GridView1_PreRender">
  <Columns>
    <asp:TemplateField><HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" /></HeaderTemplate><ItemTemplate><asp:CheckBox ID="ChkSel" runat="server" /></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="ID" HeaderText="编号" />
    <asp:BoundField DataField="Username" HeaderText="用户名" />
    <asp:BoundField DataField="Point" HeaderText="积分" />
    <asp:BoundField DataField="Remark" HeaderText="原因" />
    <asp:TemplateField HeaderText="计入等级"><ItemTemplate><%# Eval("ChangeLeavl").ToString() == "1" ? "否" : "是" %></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="CreateTime" HeaderText="时间" DataFormatString="{0:yyyy-MM-dd HH:mm}" />
  </Columns>
</asp:GridView>
<mdr:WebPPager ID="WebPPager1" runat="server" PageSize="20" OnPageIndexChanged="WebPPager1_PageIndexChanged" />
<p><asp:Button ID="btnDelete" runat="server" Text="删除选中" OnClick="btnDelete_Click1" OnClientClick="return confirm('确定删除选中的积分记录吗？');" /></p>
<h4>奖惩积分</h4>
<p>用户名 <asp:TextBox ID="txtUserName2" runat="server" Width="90" />
  积分 <asp:TextBox ID="txtpoint" runat="server" Width="60" /> (扣分填负数)
  原因 <asp:DropDownList ID="drpresult" runat="server">
    <asp:ListItem Text="管理员奖励" /><asp:ListItem Text="管理员扣分" /><asp:ListItem Text="推荐用户" /><asp:ListItem Text="违规扣分" />
  </asp:DropDownList>
  <asp:CheckBox ID="chkchenageleval" runat="server" Text="不计入等级积分" />
  <asp:Button ID="Button2" runat="server" Text="添加" OnClick="Button2_Click" /></p>
<p><asp:Label ID="lblMsg" runat="server" ForeColor="Red" /></p>
</form>
</body>
</html>
