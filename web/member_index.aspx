<%@ Page Language="C#" Inherits="Minedor.UICode.Member_index" %>
<%@ Register TagPrefix="uc" TagName="top" Src="~/template/default/inc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="bottom" Src="~/template/default/inc/bottom.ascx" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>会员中心</title>
<link href="<%= templatePath %>/style/css.css" rel="stylesheet" type="text/css" />
</head>
<body>
<uc:top runat="server" />
<div class="main mc">
  <div class="mcmenu">
    <b><%= username %></b>
    <ul>
      <li><a href="member_userindex.aspx" target="main">我的首页</a></li>
      <li><a href="member_userinfo.aspx" target="main">个人资料</a></li>
      <li><a href="member_changepwd.aspx" target="main">修改密码</a></li>
      <li><a href="member_epoint.aspx" target="main">我的积分</a></li>
    </ul>
    <ul>
      <li><a href="member_msgresived.aspx" target="main">收件箱<%= getUsesrMsgNoRead() %></a></li>
      <li><a href="Member_msgsend.aspx" target="main">发件箱</a></li>
      <li><a href="Member_sendmsg.aspx" target="main">写消息</a></li>
    </ul>
    <ul>
      <li><a href="member_myask.aspx" target="main">我的提问</a></li>
      <li><a href="member_myanswer.aspx" target="main">我的回答</a></li>
      <li><a href="member_userfav.aspx" target="main">我的收藏</a></li>
      <li><a href="member_myshare.aspx" target="main">我的分享</a></li>
      <li><a href="membersharedetail.aspx" target="main">发布分享</a></li>
    </ul>
    <ul>
      <li><a href="Member_lodresived.aspx" target="main">投诉我的</a></li>
      <li><a href="member_lodsend.aspx" target="main">我的投诉</a></li>
      <li><a href="member_apply.aspx" target="main">申请专家</a></li>
      <li><a href="AjaxPor/member_loginout.aspx">退出</a></li>
    </ul>
  </div>
  <iframe name="main" id="main" class="mcframe" src="<%= geturl() %>" frameborder="0"></iframe>
</div>
<uc:bottom runat="server" />
</body>
</html>
