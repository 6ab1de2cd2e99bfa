<%@ Control Language="C#" Inherits="Minedor.UICode.Login" %>
<%@ Register TagPrefix="uc" TagName="top" Src="~/template/default/inc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="bottom" Src="~/template/default/inc/bottom.ascx" %>
<%= head() %>
<body>
<uc:top runat="server" />
<div class="main">
  <div class="nav"><%= bindnav() %></div>
  <fieldset class="loginform"><legend><asp:Label ID="lblMsg" runat="server" /></legend>
  <%= forminput %>
  </fieldset>
</div>
<uc:bottom runat="server" />
</body>
</html>
