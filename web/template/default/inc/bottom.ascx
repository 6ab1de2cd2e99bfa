<%@ Control Language="C#" %>
<div class="bottom main">
  <a href="Regitem.aspx">服务条款</a> | <a href="rss20.aspx">RSS</a> | <a href="catmap.aspx">网站地图</a>
  <p>Copyright &copy; Minedor问吧</p>
</div>
