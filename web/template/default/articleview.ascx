<%@ Control Language="C#" Inherits="Minedor.UICode.Articleview" %>
<%@ Register TagPrefix="uc" TagName="top" Src="~/template/default/inc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="bottom" Src="~/template/default/inc/bottom.ascx" %>
<%= head() %>
<body>
<uc:top runat="server" />
<div class="main">
  <div class="pagenav"><asp:Label ID="lblCatNav" runat="server" /></div>
  <div class="mainbox article">
    <h2><asp:Label ID="label_title" runat="server" /></h2>
    <div class="article_info">分类：<a href="articlelist.aspx?catid=<%= amst.ArtCatID %>"><asp:Label ID="label_catname" runat="server" /></a>
      作者：<asp:Label ID="label_auther" runat="server" /> 时间：<asp:Label ID="label_createtime" runat="server" /></div>
    <div class="article_content"><asp:Label ID="label_content" runat="server" /></div>
  </div>
</div>
<uc:bottom runat="server" />
</body>
</html>
