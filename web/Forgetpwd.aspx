<%@ Page Language="C#" ClassName="Forgetpwd_redirect" %>
<%-- 代码里有的地方链接 Forgetpwd.aspx(大写),文件系统区分大小写:转到 forgetpwd.aspx --%>
<% Response.Redirect("forgetpwd.aspx", false); %>
