<%@ Control Language="C#" Inherits="Minedor.UICode.UserLod" %>
<%@ Register TagPrefix="uc" TagName="top" Src="~/template/default/inc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="bottom" Src="~/template/default/inc/bottom.ascx" %>
<%= head() %>
<body>
<uc:top runat="server" />
<div class="main">
  <div class="nav"><%= bindnav() %></div>
  <div class="lodform"><%= forminput %></div>
  <form id="form1" runat="server"></form>
</div>
<uc:bottom runat="server" />
</body>
