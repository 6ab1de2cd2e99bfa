<%@ Page Language="C#" Inherits="admin_citylist" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>城市管理</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3>城市管理</h3>
<p>添加城市：<asp:DropDownList ID="drpProvince" runat="server" /> 城市名称 <asp:TextBox ID="txtCity" runat="server" />
<asp:Button ID="btnPost" runat="server" Text="添加" OnClick="btnPost_Click" /></p>
<p>按省份查看：<asp:DropDownList ID="drpProvinceList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="drpProvinceList_SelectedIndexChanged" /></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataKeyNames="City_ID,Province_ID"
  OnRowEditing="GridView1_RowEditing" OnRowUpdating="GridView1_RowUpdating" OnRowCancelingEdit="GridView1_RowCancelingEdit" OnPreRender="GridView1_PreRender">
  <Columns>
    <asp:TemplateField><HeaderTemplate><asp:CheckBox ID="chkAll" runat="server" /></HeaderTemplate><ItemTemplate><asp:CheckBox ID="ChkSel" runat="server" /></ItemTemplate></asp:TemplateField>
    <asp:BoundField DataField="City_ID" HeaderText="编号" ReadOnly="true" />
    <asp:TemplateField HeaderText="城市"><ItemTemplate><%# Eval("CityChineseName") %></ItemTemplate>
      <EditItemTemplate><asp:TextBox ID="txtCity1" runat="server" Text='<%# Eval("CityChineseName") %>' /></EditItemTemplate></asp:TemplateField>
    <asp:TemplateField HeaderText="省份"><ItemTemplate><%# ReturnProvince(Eval("Province_ID")) %></ItemTemplate>
      <EditItemTemplate><asp:DropDownList ID="drpProvince1" runat="server" /></EditItemTemplate></asp:TemplateField>
    <asp:CommandField ShowEditButton="true" EditText="编辑" UpdateText="更新" CancelText="取消" />
  </Columns>
</asp:GridView>
<mdr:WebPPager ID="WebPPager1" runat="server" PageSize="20" OnPageIndexChanged="WebPPager1_PageIndexChanged" />
<p><asp:Button ID="btnDelete" runat="server" Text="删除选中" OnClick="btnDelete_Click" OnClientClick="return confirm('确定删除选中的城市吗?');" /> <asp:Label ID="lblMsg" runat="server" /></p>
</form>
</body>
</html>
