<%@ Page Language="C#" Inherits="AjaxPor_member_loginout" %>
