<%@ Control Language="C#" %>
<% Minedor.BusRule.SystemConfig config = new Minedor.BusRule.SystemConfig(); %>
<div class="top">
  <div class="main">
    <a href="default.aspx" class="logo"><img src="/<%= Application["setuppath"] %><%= config.WebSiteLogo %>" alt="" /><%= config.WebSiteName %></a>
    <a href="default.aspx">首页</a> | <a href="catmap.aspx">问题分类</a> | <a href="iasktitle.aspx">我要提问</a> |
    <a href="usersharelist.aspx">知识分享</a> | <a href="poweruserlist.aspx">专家</a> | <a href="articlelist.aspx?catid=">文章</a> |
    <a href="topiclist.aspx">专题</a> | <a href="users.aspx">积分排行</a> | <a href="presentlist.aspx">积分换礼</a> |
    <a href="member_index.aspx">会员中心</a> | <a href="login.aspx">登录</a> | <a href="register.aspx">注册</a>
    <form action="iasksearch.aspx" method="get" class="search">
      <input type="text" name="word" /> <input type="hidden" name="state" value="2" /><input type="submit" value="搜索" />
    </form>
  </div>
</div>
