<%@ Page Language="C#" Inherits="Minedor.UICode.Membersharedetail" %>
<%@ Register TagPrefix="uc" TagName="top" Src="~/template/default/inc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="bottom" Src="~/template/default/inc/bottom.ascx" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="FreeTextBox" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>分享知识</title>
<link href="<%= templatePath %>/style/css.css" rel="stylesheet" type="text/css" />
</head>
<body>
<uc:top runat="server" />
<div class="main">
  <div class="pagenav"><a href="member_index.aspx">会员中心</a> &gt;&gt; <a href="member_myshare.aspx">我的分享</a> &gt;&gt; 分享知识</div>
  <form runat="server" enctype="multipart/form-data">
  <table class="formtable">
    <tr><td>标题</td><td><mdr:WebTextBox ID="txttitle" runat="server" Width="400" MaxLength="100" /></td></tr>
    <tr><td>分类</td><td><asp:DropDownList ID="drpIaskCatID" runat="server" /></td></tr>
    <tr><td>文件</td><td><mdr:WebUploadFile ID="upload" runat="server" ComputerUrlPath="upload/" IsShowFileInfo="true" OnUploaded="upload_Uploaded" />
      文件地址 <mdr:WebTextBox ID="txtsharefile" runat="server" Width="300" /></td></tr>
    <tr><td>下载积分</td><td><asp:DropDownList ID="downloadpoint" runat="server">
      <asp:ListItem Value="0">0</asp:ListItem><asp:ListItem Value="1">1</asp:ListItem><asp:ListItem Value="2">2</asp:ListItem>
      <asp:ListItem Value="5">5</asp:ListItem><asp:ListItem Value="10">10</asp:ListItem><asp:ListItem Value="20">20</asp:ListItem>
    </asp:DropDownList> 别人下载时支付给您的积分</td></tr>
    <tr><td>说明</td><td><FTB:FreeTextBox ID="txtcontent" runat="server" /></td></tr>
    <tr><td></td><td><asp:Button ID="Button1" runat="server" Text="提交分享" OnClick="Button1_Click" /></td></tr>
  </table>
  </form>
</div>
<uc:bottom runat="server" />
</body>
</html>
