<%@ Page Language="C#" Inherits="admin_usersharedetail" %>
<%@ Register TagPrefix="FCKeditorV2" Namespace="FredCK.FCKeditorV2" Assembly="FredCK.FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>分享信息</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3><asp:Label ID="lb_title" runat="server" /></h3>
<p><a href="usersharelist.aspx">返回分享列表</a></p>
<table class="edit">
  <tr><th>标题</th><td><asp:TextBox ID="txtShareTitle" runat="server" Width="400" /></td></tr>
  <tr><th>分类</th><td><asp:DropDownList ID="drpiaskcatlist" runat="server" /></td></tr>
  <tr><th>内容</th><td><FCKeditorV2:FCKeditor ID="txtShareComment" runat="server" /></td></tr>
  <tr><th>文件</th><td><asp:TextBox ID="txtShareFile" runat="server" Width="300" />
    <asp:FileUpload ID="fileupload" runat="server" />
    <asp:Button ID="Button2" runat="server" Text="上传" OnClick="Button2_Click" />
    <asp:Label ID="upload_msg" runat="server" /></td></tr>
  <tr><th>分享人</th><td><asp:TextBox ID="txtUserName" runat="server" /></td></tr>
  <tr><th>分享时间</th><td><asp:TextBox ID="txtShareTime" runat="server" /></td></tr>
  <tr><th>下载积分</th><td><asp:TextBox ID="txtDownLoadPoint" runat="server" Text="0" Width="60" /></td></tr>
  <tr><th>下载次数</th><td><asp:TextBox ID="txtDownloadcount" runat="server" Text="0" Width="60" /></td></tr>
  <tr><th>浏览次数</th><td><asp:TextBox ID="txtViewCount" runat="server" Text="0" Width="60" /></td></tr>
  <tr><th>投票</th><td>支持 <asp:TextBox ID="txtVoteYes" runat="server" Text="0" Width="60" /> 反对 <asp:TextBox ID="txtVoteNo" runat="server" Text="0" Width="60" /></td></tr>
  <tr><th>选项</th><td><asp:CheckBox ID="chkIsAudit" runat="server" Text="已审核" />
    <asp:CheckBox ID="chkAdminIntro" runat="server" Text="推荐" /></td></tr>
  <tr><th></th><td><asp:Button ID="Button1" runat="server" Text="添加分享" OnClick="Button1_Click" /></td></tr>
</table>
<p><asp:Label ID="lblMsg" runat="server" CssClass="msg" /></p>
</form>
</body>
</html>
