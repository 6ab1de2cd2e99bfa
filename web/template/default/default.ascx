<%@ Control Language="C#" Inherits="Minedor.UICode._Default" %>
<%@ Register TagPrefix="uc" TagName="top" Src="~/template/default/inc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="bottom" Src="~/template/default/inc/bottom.ascx" %>
<%@ Register TagPrefix="uc" TagName="login" Src="inc/uc_login.ascx" %>
<%@ Register TagPrefix="uc" TagName="iasklist" Src="inc/uc_iasklist.ascx" %>
<%@ Register TagPrefix="uc" TagName="iaskcat" Src="inc/uc_iaskcat.ascx" %>
<%@ Register TagPrefix="uc" TagName="articlelist" Src="inc/uc_articlelist.ascx" %>
<%@ Register TagPrefix="uc" TagName="linklist" Src="inc/uc_linklist.ascx" %>
<%@ Register TagPrefix="uc" TagName="linkapply" Src="inc/linkapply.ascx" %>
<%@ Register TagPrefix="uc" TagName="userlist" Src="inc/uc_userlist.ascx" %>
<%@ Register TagPrefix="uc" TagName="usershare" Src="inc/uc_usershare.ascx" %>
<%@ Register TagPrefix="uc" TagName="poweruserlist" Src="inc/uc_poweruserlist.ascx" %>
<%@ Register TagPrefix="uc" TagName="commonlist" Src="inc/uc_commonlist.ascx" %>
<%= head() %>
<body>
<uc:top runat="server" />
<form id="form1" runat="server">
<div class="main">
  <div class="colleft">
    <div class="box"><h3>会员登录</h3><uc:login ID="login" runat="server" /></div>
    <div class="box"><h3>问题分类 <a href="catmap.aspx">更多</a></h3>
      <uc:iaskcat ID="iaskcat" runat="server" Catnum="20" CatisTable="true" CatRepeatColumns="1" Cat2num="6" Cat2isTable="true" Cat2RepeatColumns="3" /></div>
    <div class="box"><h3>积分排行 <a href="users.aspx">更多</a></h3>
      <uc:userlist ID="userlist" runat="server" num="10" namelength="10" orderColumn="EPoint" isDesc="true" /></div>
    <div class="box"><h3>专家 <a href="poweruserlist.aspx">更多</a></h3>
      <uc:poweruserlist ID="poweruserlist" runat="server" num="5" adminintro="true" /></div>
  </div>
  <div class="colcenter">
    <div class="box"><h3>待解决的问题 <a href="iasklist.aspx?state=1">更多</a></h3>
      <uc:iasklist ID="asklist" runat="server" num="10" titlelength="30" catname="" state="1" /></div>
    <div class="box"><h3>已解决的问题 <a href="iasklist.aspx?state=2">更多</a></h3>
      <uc:iasklist ID="solvedlist" runat="server" num="10" titlelength="30" state="2" /></div>
    <div class="box"><h3>高分悬赏 <a href="iasklist.aspx?orderby=AskIntegral">更多</a></h3>
      <uc:iasklist ID="pointlist" runat="server" num="5" titlelength="30" state="1" orderby="AskIntegral" isdesc="true" /></div>
    <div class="box"><h3>推荐问题 <a href="iasklist.aspx?istitle=true">更多</a></h3>
      <uc:iasklist ID="titlelist" runat="server" num="5" titlelength="30" istitle="true" /></div>
    <div class="box"><h3>热门问题</h3>
      <uc:commonlist ID="hotlist" runat="server" sql="select top 10 AskContentID,AskTitle,ViewCount from IAskContent where AskState in (1,2) and DelFlag=0 order by ViewCount desc" /></div>
  </div>
  <div class="colright">
    <div class="box adver"><%= GetAdver("") %></div>
    <div class="box"><uc:articlelist ID="articlelist" runat="server" pagecount="5" titlelength="18" catid="A00001" catname="" itemstyle="artitem" columnsNum="1" haspic="false" picwidth="100" picheight="100" /></div>
    <div class="box"><h3>最新分享 <a href="usersharelist.aspx">更多</a></h3>
      <uc:usershare ID="sharelist" runat="server" num="8" istitle="false" uname="" /></div>
    <div class="box"><h3>友情链接</h3>
      <uc:linklist ID="linklist" runat="server" Num="10" Cell="1" ShowType="1" /></div>
  </div>
</div>
</form>
<div class="main clear"><uc:linkapply runat="server" /></div>
<uc:bottom runat="server" />
</body>
</html>
