<%@ Page Language="C#" Inherits="Minedor.UICode.Member_apply" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>申请专家</title>
<link href="<%= templatePath %>/style/css.css" rel="stylesheet" type="text/css" />
</head>
<body class="mcpage">
<form id="form1" runat="server">
<h3>申请成为专家</h3>
<p>请详细描述您的专长，管理员审核通过后您将出现在专家列表中。</p>
<asp:TextBox ID="txt_content" runat="server" TextMode="MultiLine" Rows="8" Columns="60" /><br />
<asp:Button ID="btn_post" runat="server" Text="提交申请" OnClick="btn_post_Click" /> <asp:Label ID="errmsg" runat="server" ForeColor="Red" />
</form>
</body>
</html>
