<%@ Page Language="C#" Inherits="mc_Default" %>
<%-- act=setnewpwd 的提示(Page.RegisterClientScriptBlock)只在服务器表单里输出;其余的 act 只重定向或直接输出 --%>
<% if (Request["act"] == "setnewpwd") { %><form id="form1" runat="server"></form><% } %>
