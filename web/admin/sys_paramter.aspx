<%@ Page Language="C#" Inherits="admin_sys_paramter" %>
<%@ Register TagPrefix="FCKeditorV2" Namespace="FredCK.FCKeditorV2" Assembly="FredCK.FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>系统参数</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body>
<form id="form1" runat="server">
<h3>系统参数设置</h3>
<table>
<tr><th colspan="2">网站信息</th></tr>
<tr><td>网站名称</td><td><asp:TextBox ID="txt_WebSiteName" runat="server" Width="300" /></td></tr>
<tr><td>网站地址</td><td><asp:TextBox ID="txt_WebSiteURL" runat="server" Width="300" /></td></tr>
<tr><td>网站Logo</td><td><asp:TextBox ID="txt_WebSiteLogo" runat="server" Width="300" /></td></tr>
<tr><td>Meta关键字</td><td><asp:TextBox ID="txt_WebSiteMeta" runat="server" Width="300" /></td></tr>
<tr><td>网站描述</td><td><asp:TextBox ID="txt_WebSiteDescription" runat="server" Width="300" /></td></tr>
<tr><td>版权信息</td><td><asp:TextBox ID="txt_WebSiteCopyright" runat="server" Width="300" /></td></tr>
<tr><td>静态页面目录</td><td><asp:TextBox ID="txtHtmlPath" runat="server" /></td></tr>
<tr><td>首页刷新时间(分钟,0为不生成静态首页)</td><td><asp:TextBox ID="txtRefrushDefaultTime" runat="server" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator12" runat="server" ControlToValidate="txtRefrushDefaultTime" ErrorMessage="必填" />
  <asp:RangeValidator ID="RangeValidator12" runat="server" ControlToValidate="txtRefrushDefaultTime" Type="Integer" MinimumValue="0" MaximumValue="100000" ErrorMessage="请输入整数" /></td></tr>
<tr><td>开放积分换礼品</td><td><asp:CheckBox ID="chkOpenPresent" runat="server" /></td></tr>
<tr><td>显示用户IP</td><td><asp:CheckBox ID="chkViewUserIP" runat="server" /></td></tr>
<tr><th colspan="2">注册</th></tr>
<tr><td>允许注册</td><td><asp:CheckBox ID="chk_AllowReg" runat="server" /></td></tr>
<tr><td>注册后自动审核</td><td><asp:CheckBox ID="chk_AutoRegFinish" runat="server" /></td></tr>
<tr><td>注册需邮件激活</td><td><asp:CheckBox ID="chkEmailReg" runat="server" /></td></tr>
<tr><td>登录需验证码</td><td><asp:CheckBox ID="chk_HasLoginNumber" runat="server" /></td></tr>
<tr><td>邮件找回密码</td><td><asp:CheckBox ID="chkEmailgetPwd" runat="server" /></td></tr>
<tr><td>默认会员组</td><td><asp:DropDownList ID="drp_DefaultUserRole" runat="server" /></td></tr>
<tr><td>暂停注册时转到的页面</td><td><asp:TextBox ID="txt_PauseRegPage" runat="server" Width="300" /></td></tr>
<tr><td>注册条款</td><td><FCKeditorV2:FCKeditor ID="txt_RegText" runat="server" /></td></tr>
<tr><td>禁用的用户名</td><td><asp:TextBox ID="txt_UserNameShift" runat="server" Width="300" /></td></tr>
<tr><td>过滤的文字</td><td><asp:TextBox ID="txt_UserTextShift" runat="server" Width="300" /></td></tr>
<tr><th colspan="2">问答</th></tr>
<tr><td>上传文件大小(KB)</td><td><asp:TextBox ID="txt_UploadSize" runat="server" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txt_UploadSize" ErrorMessage="必填" />
  <asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="txt_UploadSize" Type="Integer" MinimumValue="0" MaximumValue="1000000" ErrorMessage="请输入整数" /></td></tr>
<tr><td>上传文件类型</td><td><asp:TextBox ID="txt_UploadType" runat="server" Width="300" /></td></tr>
<tr><td>允许上传附件</td><td><asp:CheckBox ID="chkOpenUploadFile" runat="server" /></td></tr>
<tr><td>问题自动通过审核</td><td><asp:CheckBox ID="chkIAskAutoPost" runat="server" /></td></tr>
<tr><td>回答自动通过审核</td><td><asp:CheckBox ID="chkIAskAnswerAutoPost" runat="server" /></td></tr>
<tr><td>问题有效天数</td><td><asp:TextBox ID="txtIaskMaxDay" runat="server" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtIaskMaxDay" ErrorMessage="必填" />
  <asp:RangeValidator ID="RangeValidator2" runat="server" ControlToValidate="txtIaskMaxDay" Type="Integer" MinimumValue="1" MaximumValue="10000" ErrorMessage="请输入整数" /></td></tr>
<tr><td>向专家发送邮件</td><td><asp:DropDownList ID="drpEmailSendPowerUser" runat="server">
  <asp:ListItem Value="0">不发送</asp:ListItem><asp:ListItem Value="1">发送给指定的专家</asp:ListItem><asp:ListItem Value="2">发送给该分类的专家</asp:ListItem>
  </asp:DropDownList></td></tr>
<tr><td>有新回答时邮件通知</td><td><asp:CheckBox ID="chkMailSendAnswer" runat="server" /></td></tr>
<tr><td>问题到期前邮件通知</td><td><asp:CheckBox ID="chkMailSendTimeOut" runat="server" /></td></tr>
<tr><td>搜索时分词</td><td><asp:CheckBox ID="chkusecharsplit" runat="server" /></td></tr>
<tr><th colspan="2">积分</th></tr>
<tr><td>注册送积分</td><td><asp:TextBox ID="txtPointReg" runat="server" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator9" runat="server" ControlToValidate="txtPointReg" ErrorMessage="必填" />
  <asp:RangeValidator ID="RangeValidator9" runat="server" ControlToValidate="txtPointReg" Type="Integer" MinimumValue="-100000" MaximumValue="100000" ErrorMessage="请输入整数" /></td></tr>
<tr><td>登录送积分</td><td><asp:TextBox ID="txtPointLogin" runat="server" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator10" runat="server" ControlToValidate="txtPointLogin" ErrorMessage="必填" />
  <asp:RangeValidator ID="RangeValidator10" runat="server" ControlToValidate="txtPointLogin" Type="Integer" MinimumValue="-100000" MaximumValue="100000" ErrorMessage="请输入整数" /></td></tr>
<tr><td>回答送积分</td><td><asp:TextBox ID="txtPointAddAnswer" runat="server" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="txtPointAddAnswer" ErrorMessage="必填" />
  <asp:RangeValidator ID="RangeValidator4" runat="server" ControlToValidate="txtPointAddAnswer" Type="Integer" MinimumValue="-100000" MaximumValue="100000" ErrorMessage="请输入整数" /></td></tr>
<tr><td>取消问题扣积分</td><td><asp:TextBox ID="txtPointCancelAsk" runat="server" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="txtPointCancelAsk" ErrorMessage="必填" />
  <asp:RangeValidator ID="RangeValidator5" runat="server" ControlToValidate="txtPointCancelAsk" Type="Integer" MinimumValue="-100000" MaximumValue="100000" ErrorMessage="请输入整数" /></td></tr>
<tr><td>最佳答案送积分</td><td><asp:TextBox ID="txtPointPrase" runat="server" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtPointPrase" ErrorMessage="必填" />
  <asp:RangeValidator ID="RangeValidator6" runat="server" ControlToValidate="txtPointPrase" Type="Integer" MinimumValue="-100000" MaximumValue="100000" ErrorMessage="请输入整数" /></td></tr>
<tr><td>分享送积分</td><td><asp:TextBox ID="txtPointShare" runat="server" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator7" runat="server" ControlToValidate="txtPointShare" ErrorMessage="必填" />
  <asp:RangeValidator ID="RangeValidator7" runat="server" ControlToValidate="txtPointShare" Type="Integer" MinimumValue="-100000" MaximumValue="100000" ErrorMessage="请输入整数" /></td></tr>
<tr><td>推荐注册送积分</td><td><asp:TextBox ID="txtPointIntro" runat="server" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="txtPointIntro" ErrorMessage="必填" />
  <asp:RangeValidator ID="RangeValidator3" runat="server" ControlToValidate="txtPointIntro" Type="Integer" MinimumValue="-100000" MaximumValue="100000" ErrorMessage="请输入整数" /></td></tr>
<tr><td>提问最低悬赏</td><td><asp:TextBox ID="txtPointAskMin" runat="server" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator11" runat="server" ControlToValidate="txtPointAskMin" ErrorMessage="必填" />
  <asp:RangeValidator ID="RangeValidator11" runat="server" ControlToValidate="txtPointAskMin" Type="Integer" MinimumValue="-100000" MaximumValue="100000" ErrorMessage="请输入整数" /></td></tr>
<tr><td>匿名提问扣积分</td><td><asp:TextBox ID="txtPointanonymous" runat="server" />
  <asp:RequiredFieldValidator ID="RequiredFieldValidator8" runat="server" ControlToValidate="txtPointanonymous" ErrorMessage="必填" />
  <asp:RangeValidator ID="RangeValidator8" runat="server" ControlToValidate="txtPointanonymous" Type="Integer" MinimumValue="-100000" MaximumValue="100000" ErrorMessage="请输入整数" /></td></tr>
<tr><th colspan="2">邮件</th></tr>
<tr><td>发件邮箱</td><td><asp:TextBox ID="txtEmailFrom" runat="server" Width="300" /></td></tr>
<tr><td>SMTP服务器</td><td><asp:TextBox ID="txtEmailSmtp" runat="server" Width="300" /></td></tr>
<tr><td>SMTP端口</td><td><asp:TextBox ID="txtEmailSmtpPort" runat="server" />
  <asp:RangeValidator ID="RangeValidator18" runat="server" ControlToValidate="txtEmailSmtpPort" Type="Integer" MinimumValue="1" MaximumValue="65535" ErrorMessage="请输入端口号" /></td></tr>
<tr><td>SMTP用户名</td><td><asp:TextBox ID="txtEmailUserName" runat="server" /></td></tr>
<tr><td>SMTP密码</td><td><asp:TextBox ID="txtEmailPassword" runat="server" /></td></tr>
<tr><td></td><td><asp:Button ID="Button1" runat="server" Text="发送测试邮件" OnClick="Button1_Click" CausesValidation="false" /> <asp:Label ID="lbmailstate" runat="server" /></td></tr>
</table>
<p><asp:Button ID="btn_submit" runat="server" Text="保存设置" OnClick="btn_submit_Click" /> <asp:Label ID="label_msg" runat="server" /></p>
</form>
</body>
</html>
