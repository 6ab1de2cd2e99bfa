<%@ Control Language="C#" Inherits="Minedor.UICode.TopicView" %>
<%@ Register TagPrefix="uc" TagName="top" Src="~/template/default/inc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="bottom" Src="~/template/default/inc/bottom.ascx" %>
<%= head() %>
<body>
<uc:top runat="server" />
<div class="main topicview" style="background-color:<%= color %>;">
  <div class="pagenav"><%= bindnav() %></div>
  <div class="topic_banner"><%= getTopic() %></div>
  <div class="sidebox"><h3>专题主持人</h3><%= getmanager() %></div>
  <div class="mainbox"><%= bindsublist() %></div>
</div>
<uc:bottom runat="server" />
</body>
</html>
