<%@ Control Language="C#" Inherits="Minedor.UICode.UIBase" %>
<%@ Register TagPrefix="uc" TagName="top" Src="~/template/default/inc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="bottom" Src="~/template/default/inc/bottom.ascx" %>
<%= head("帮助", "", "", "") %>
<body>
<uc:top runat="server" />
<div class="main">
  <div class="nav"><%= bindnav("帮助") %></div>
  <div class="box"><h3><a name="point"></a>积分规则</h3>
    <ul>
      <li>注册赠送积分: <%= config.PointReg %></li>
      <li>每天登录赠送积分: <%= config.PointLogin %></li>
      <li>回答问题得积分: <%= config.PointAddAnswer %></li>
      <li>回答被采纳: 获得悬赏分以及奖励积分 <%= config.PointPrase %></li>
      <li>匿名提问另付积分: <%= config.Pointanonymous %></li>
      <li>没有满意答案结束问题: <%= config.PointCancelAsk %></li>
    </ul>
  </div>
</div>
<uc:bottom runat="server" />
</body>
</html>
