<%@ Page Language="C#" Inherits="admin_Index" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>后台管理</title>
<link href="style/admin.css" rel="stylesheet" type="text/css" />
</head>
<body class="index">
<form id="form1" runat="server">
<div class="top">
  <asp:Label ID="lblAccredit" runat="server" /><br />
  <asp:Label ID="lblUserInfo" runat="server" />
  &nbsp;<a href="../default.aspx" target="_blank">网站首页</a> | <a href="logout.aspx" target="_top">退出</a>
</div>
</form>
<div class="menu">
  <h3>会员</h3>
  <ul>
    <li><a href="userlist.aspx" target="main">会员管理</a></li>
    <li><a href="adminlist.aspx" target="main">管理员</a></li>
    <li><a href="rolelist.aspx" target="main">角色</a></li>
    <li><a href="rightlist.aspx" target="main">权限关键字</a></li>
    <li><a href="usergradelist.aspx" target="main">会员等级</a></li>
    <li><a href="userpoint.aspx" target="main">会员积分</a></li>
    <li><a href="usermsglist.aspx" target="main">短消息</a></li>
    <li><a href="userlodlist.aspx" target="main">投诉</a></li>
    <li><a href="userfavlist.aspx" target="main">收藏</a></li>
  </ul>
  <h3>问答</h3>
  <ul>
    <li><a href="iaskcontentlist.aspx" target="main">问题管理</a></li>
    <li><a href="iaskanswerlist.aspx" target="main">回答管理</a></li>
    <li><a href="apprise_mng.aspx" target="main">评论管理</a></li>
    <li><a href="TaskCatList.aspx" target="main">问答分类</a></li>
    <li><a href="iaskpoweruser.aspx" target="main">专家管理</a></li>
    <li><a href="poweruserclass.aspx" target="main">专家分类</a></li>
    <li><a href="usersharelist.aspx" target="main">知识分享</a></li>
    <li><a href="iaskcharmng.aspx" target="main">过滤字符</a></li>
    <li><a href="topiclist.aspx" target="main">专题管理</a></li>
  </ul>
  <h3>内容</h3>
  <ul>
    <li><a href="articlelist.aspx" target="main">文章管理</a></li>
    <li><a href="articlecat_mng.aspx" target="main">文章分类</a></li>
    <li><a href="adverarealist.aspx" target="main">广告位</a></li>
    <li><a href="adverlist.aspx" target="main">广告</a></li>
    <li><a href="linkslist.aspx" target="main">友情链接</a></li>
    <li><a href="sysalertlist.aspx" target="main">系统提示信息</a></li>
    <li><a href="MailTemplateList.aspx" target="main">邮件模板</a></li>
    <li><a href="templatelist.aspx" target="main">风格模板</a></li>
    <li><a href="templatefilemng.aspx" target="main">模板文件</a></li>
  </ul>
  <h3>礼品</h3>
  <ul>
    <li><a href="pgoodslist.aspx" target="main">礼品管理</a></li>
    <li><a href="ptypemng.aspx" target="main">礼品分类</a></li>
    <li><a href="psendtypelist.aspx" target="main">配送方式</a></li>
    <li><a href="porderlist.aspx" target="main">订单管理</a></li>
  </ul>
  <h3>系统</h3>
  <ul>
    <li><a href="sys_paramter.aspx" target="main">系统参数</a></li>
    <li><a href="server_params.aspx" target="main">服务器信息</a></li>
    <li><a href="loglist.aspx" target="main">系统日志</a></li>
    <li><a href="data_manage.aspx" target="main">数据库维护</a></li>
    <li><a href="datasqlexec.aspx" target="main">执行SQL</a></li>
    <li><a href="citylist.aspx" target="main">城市</a></li>
    <li><a href="dvbbsuserlist.aspx" target="main">论坛用户导入</a></li>
    <li><a href="goaskusertrans.aspx" target="main">用户导出到论坛</a></li>
  </ul>
</div>
<iframe name="main" class="main" src="about:blank"></iframe>
</body>
</html>
