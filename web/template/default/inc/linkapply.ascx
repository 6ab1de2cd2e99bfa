<%@ Control Language="C#" %>
<form action="mc/Default.aspx?act=addlink" method="post" class="linkapply">
  <b>申请友情链接</b><br />
  网站名称 <input type="text" name="link" size="16" /><br />
  网站地址 <input type="text" name="linkurl" size="16" value="http://" /><br />
  Logo地址 <input type="text" name="logo" size="16" /><br />
  <input type="submit" value="提交申请" />
</form>
