<%@ Page Language="C#" Inherits="admin_articledetail" %>
<%@ Register TagPrefix="FCKeditorV2" Namespace="FredCK.FCKeditorV2" Assembly="FredCK.FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>文章</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<h3><asp:Label ID="lb_title" runat="server" /></h3>
<table class="form">
  <tr><td>标题</td><td><asp:TextBox ID="txt_title" runat="server" Width="400" /></td></tr>
  <tr><td>分类</td><td><asp:DropDownList ID="drp_artcatList" runat="server" DataTextField="ArtCatName" DataValueField="ArtCatID" /></td></tr>
  <tr><td>作者</td><td><asp:TextBox ID="txtauthor" runat="server" /></td></tr>
  <tr><td>时间</td><td><asp:TextBox ID="txt_datetime" runat="server" /></td></tr>
  <tr><td>外部链接</td><td><asp:TextBox ID="txt_url" runat="server" Width="400" /> (填写后文章转向此地址)</td></tr>
  <tr><td>标题图片</td><td><asp:TextBox ID="txt_imgtitle" runat="server" Width="300" />
    <asp:FileUpload ID="file_titlepic" runat="server" />
    <asp:Button ID="Button2" runat="server" Text="上传" OnClick="Button2_Click" />
    <asp:Label ID="upload_msg" runat="server" /></td></tr>
  <tr><td>摘要</td><td><asp:TextBox ID="txt_ArtSummery" runat="server" TextMode="MultiLine" Rows="3" Width="400" /></td></tr>
  <tr><td>内容</td><td><FCKeditorV2:FCKeditor ID="txt_content" runat="server" /></td></tr>
  <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="添加内容" OnClick="Button1_Click" />
    <asp:Label ID="lblMsg" runat="server" CssClass="msg" />
    <a href="articlelist.aspx">返回列表</a></td></tr>
</table>
</form>
</body>
</html>
