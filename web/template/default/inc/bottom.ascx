<%@ Control Language="C#" %>
<div class="bottom main">
  <a href="Regitem.aspx">服务条款</a> | <a href="rss20.aspx">RSS</a> | <a href="catmap.aspx">网站地图</a>
  <p><%= new Minedor.BusRule.SystemConfig().WebSiteCopyright %></p>
</div>
