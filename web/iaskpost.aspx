<%@ Page Language="C#" Inherits="Minedor.UICode.IaskPost" %>
<%@ Register TagPrefix="FTB" Namespace="FreeTextBoxControls" Assembly="FreeTextBox" %>
<%@ Register TagPrefix="uc" TagName="top" Src="~/template/default/inc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="bottom" Src="~/template/default/inc/bottom.ascx" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>我要提问</title>
<link href="<%= templatePath %>/style/css.css" rel="stylesheet" type="text/css" />
<script type="text/javascript">var askpath='<%= setuppath %>';</script>
<script type="text/javascript" src="/<%= setuppath %>js/rungoorequest.js"></script>
<script type="text/javascript" src="/<%= setuppath %>js/js.js"></script>
<script type="text/javascript" src="/<%= setuppath %>scriptpre.aspx"></script>
</head>
<body onload="getCidValue('', 0);">
<uc:top runat="server" />
<div class="main">
<form id="form1" runat="server" enctype="multipart/form-data" class="askbox">
  <div class="title">我要提问</div>
  <ul>
    <li class="r_left">问题标题:</li>
    <li class="r_right"><input type="text" name="AskTitle" size="70" maxlength="100" value="<%= Server.HtmlEncode(Request["word"]) %>" /></li>
  </ul>
  <ul>
    <li class="r_left">问题说明:</li>
    <li class="r_right"><FTB:FreeTextBox ID="txtContent" runat="server" /></li>
  </ul>
  <% if (config.OpenUploadFile) { %>
  <ul>
    <li class="r_left">附件:</li>
    <li class="r_right"><asp:FileUpload ID="upload" runat="server" /> <span id="errMsg"></span> 允许的类型: <%= config.UploadType %>,最大 <%= config.UploadSize %>k</li>
  </ul>
  <% } %>
  <ul>
    <li class="r_left">问题分类:</li>
    <li class="r_right"><input type="hidden" name="AskClass" id="AskClass" value="" />
      <span id="class0"></span><span id="class1"></span><span id="class2"></span><span id="class3"></span>
      <br />或直接选择: <select id="quickclass" onchange="if(this.value!=''){$id('AskClass').value=this.value;}"><option value="">--请选择分类--</option><script type="text/javascript">document.write(thems_select);</script></select></li>
  </ul>
  <ul>
    <li class="r_left">悬赏分:</li>
    <li class="r_right"><select name="AskIntegral">
      <option value="0">0</option><option value="5">5</option><option value="10">10</option><option value="20">20</option>
      <option value="30">30</option><option value="50">50</option><option value="80">80</option><option value="100">100</option>
    </select> 您目前的积分: <%= user.EPoint %></li>
  </ul>
  <ul>
    <li class="r_left">匿名:</li>
    <li class="r_right"><input type="checkbox" name="IsOverClose" id="IsOverClose" value="1" /><label for="IsOverClose">匿名提问(需要另付 <%= config.Pointanonymous %> 分)</label></li>
  </ul>
  <ul>
    <li class="r_left">向专家提问:</li>
    <li class="r_right"><input type="text" name="PowerUserName" size="20" /> 填写专家的用户名,专家将收到邮件通知</li>
  </ul>
  <div class="submit"><asp:Button ID="Button1" runat="server" CssClass="bns" Text="提交问题" OnClick="Button1_Click" /></div>
</form>
</div>
<uc:bottom runat="server" />
</body>
</html>
