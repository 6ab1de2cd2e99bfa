<%@ Page Language="C#" Inherits="admin_subtopic_detail" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>子专题</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3><asp:Label ID="lb_title" runat="server" /></h3>
<p><a href="javascript:history.back()">返回</a></p>
<table class="edit">
  <tr><th>标题</th><td><asp:TextBox ID="txt_title" runat="server" Width="400" />
    <asp:RequiredFieldValidator ID="rfdTitle" runat="server" ControlToValidate="txt_title" ErrorMessage="请填写标题" Display="Dynamic" /></td></tr>
  <tr><th>关键字</th><td><asp:TextBox ID="txtkeyword" runat="server" Width="300" /></td></tr>
  <tr><th>排序</th><td><asp:TextBox ID="txtSortID" runat="server" Width="60" /></td></tr>
  <tr><th>图片</th><td><asp:TextBox ID="txt_imgtitle" runat="server" Width="300" />
    <asp:FileUpload ID="file_titlepic" runat="server" />
    <asp:Button ID="Button2" runat="server" Text="上传" OnClick="Button2_Click" CausesValidation="False" />
    <asp:Label ID="upload_msg" runat="server" /></td></tr>
  <tr><th>简介</th><td><asp:TextBox ID="txtTopicSummary" runat="server" TextMode="MultiLine" Rows="4" Width="400" /></td></tr>
  <tr><th></th><td><asp:Button ID="Button1" runat="server" Text="添加子专题" OnClick="Button1_Click" /></td></tr>
</table>
<p><asp:Label ID="lblMsg" runat="server" CssClass="msg" /></p>
</form>
</body>
</html>
