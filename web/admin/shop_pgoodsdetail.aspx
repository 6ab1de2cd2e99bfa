<%@ Page Language="C#" Inherits="admin_pgoodsdetail" %>
<%@ Register TagPrefix="FCKeditorV2" Namespace="FredCK.FCKeditorV2" Assembly="FredCK.FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>礼品</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<h3><asp:Label ID="lb_title" runat="server" /></h3>
<% if (Request["aid"] != null) { %>
<div class="bar"><a href="shop_pgoodsdetail.aspx?aid=<%= Server.UrlEncode(Request["aid"]) %>">礼品资料</a> |
  <a href="shop_pgoodsdetail.aspx?aid=<%= Server.UrlEncode(Request["aid"]) %>&amp;act=price">兑换价格</a> |
  <a href="pgoodslist.aspx">返回列表</a></div>
<% } %>
<asp:Panel ID="editpanl" runat="server">
<table class="form">
  <tr><td>名称</td><td><asp:TextBox ID="txt_title" runat="server" Width="300" /></td></tr>
  <tr><td>分类</td><td><asp:DropDownList ID="drp_ptype" runat="server" DataTextField="ptypename" DataValueField="ptypeid" /></td></tr>
  <tr><td>状态</td><td><asp:DropDownList ID="drpgoodsstate" runat="server" DataTextField="KeyName" DataValueField="KeyValue" /></td></tr>
  <tr><td>市场价</td><td><asp:TextBox ID="txt_price" runat="server" Width="80" /> 元</td></tr>
  <tr><td>数量</td><td><asp:TextBox ID="txt_num" runat="server" Width="80" /></td></tr>
  <tr><td>厂家</td><td><asp:TextBox ID="txtproducer" runat="server" Width="300" /></td></tr>
  <tr><td>电话</td><td><asp:TextBox ID="txt_tel" runat="server" /></td></tr>
  <tr><td>图片</td><td><asp:TextBox ID="txt_imgtitle" runat="server" Width="300" />
    <asp:FileUpload ID="file_titlepic" runat="server" />
    <asp:Button ID="Button2" runat="server" Text="上传" OnClick="Button2_Click" />
    <asp:Label ID="upload_msg" runat="server" /></td></tr>
  <tr><td>简介</td><td><asp:TextBox ID="txt_comment" runat="server" TextMode="MultiLine" Rows="3" Width="400" /></td></tr>
  <tr><td>添加时间</td><td><asp:TextBox ID="txt_datetime" runat="server" /></td></tr>
  <tr><td>浏览次数</td><td><asp:TextBox ID="txt_viewCount" runat="server" Width="80" /></td></tr>
  <tr><td>详细介绍</td><td><FCKeditorV2:FCKeditor ID="txt_content" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="添加内容" OnClick="Button1_Click" /></td></tr>
</table>
</asp:Panel>
<asp:Panel ID="pricepanel" runat="server">
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="ppriceid"
  OnRowEditing="GridView1_RowEditing" OnRowCancelingEdit="GridView1_RowCancelingEdit" OnRowUpdating="GridView1_RowUpdating">
  <Columns>
    <asp:BoundField DataField="ppriceid" HeaderText="编号" ReadOnly="true" />
    <asp:TemplateField HeaderText="会员组">
      <ItemTemplate><%# Eval("RoleName") %></ItemTemplate>
      <EditItemTemplate><asp:DropDownList ID="drpuserrolelist" runat="server" DataSource='<%# Minedor.BusFacade.User_RoleFac.GetList() %>'
        DataTextField="Name" DataValueField="RoleID" SelectedValue='<%# Eval("userroleid").ToString() %>' /></EditItemTemplate>
    </asp:TemplateField>
    <asp:BoundField DataField="point" HeaderText="积分" />
    <asp:BoundField DataField="price" HeaderText="现金" ReadOnly="true" />
    <asp:CommandField ShowEditButton="true" EditText="修改" UpdateText="保存" CancelText="取消" />
  </Columns>
</asp:GridView>
<div class="bar">
  会员组 <asp:DropDownList ID="drpuserrolelist" runat="server" DataTextField="Name" DataValueField="RoleID" />
  积分 <asp:TextBox ID="txtpoint" runat="server" Width="60" />
  现金 <asp:TextBox ID="txt_money" runat="server" Width="60" /> 元
  <asp:Button ID="Button3" runat="server" Text="添加价格" OnClick="Button3_Click" />
</div>
</asp:Panel>
<asp:Label ID="lblMsg" runat="server" CssClass="msg" />
</form>
</body>
</html>
