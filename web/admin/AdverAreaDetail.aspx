<%@ Page Language="C#" Inherits="admin_adverareadetail" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>广告位</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<asp:ScriptManager ID="ScriptManager1" runat="server" />
<h3><asp:Label ID="lblInfo" runat="server" /></h3>
<table class="form">
  <tr><td>编号</td><td><mdr:WebTextBox ID="txtAdverID" runat="server" Enabled="false" /></td></tr>
  <tr><td>广告位名称</td><td><mdr:WebTextBox ID="txtAdverText" runat="server" Width="300" /></td></tr>
  <tr><td>默认内容</td><td><mdr:WebTextBox ID="txtRemark" runat="server" TextMode="MultiLine" Rows="6" Width="400" /><br />
    <asp:FileUpload ID="upload" runat="server" /> <asp:Button ID="Button1" runat="server" Text="上传到内容" OnClick="Button1_Click" /></td></tr>
  <tr><td></td><td><mdr:WebButton ID="btnPost" runat="server" Text="添加" OnClick="btnPost_Click" />
    <asp:Label ID="lblMsg" runat="server" CssClass="msg" />
    <a href="adverarealist.aspx">返回列表</a></td></tr>
</table>
</form>
</body>
</html>
