<%@ Control Language="C#" Inherits="Minedor.UICode.UIBase" %>
<%@ Register TagPrefix="uc" TagName="top" Src="~/template/default/inc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="bottom" Src="~/template/default/inc/bottom.ascx" %>
<%= head("我要提问", "", "", "") %>
<body>
<uc:top runat="server" />
<div class="main">
  <form action="iaskpost.aspx" method="get" class="askbox" onsubmit="if(Trim(this.word.value)==''){alert('请填写问题标题');this.word.focus();return false;}">
    <div class="title">我要提问</div>
    <p>请用一句话写出您的问题(100字以内):</p>
    <input type="text" name="word" size="70" maxlength="100" />
    <input type="submit" class="bns" value="下一步" />
  </form>
</div>
<uc:bottom runat="server" />
</body>
</html>
