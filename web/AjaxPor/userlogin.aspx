<%@ Page Language="C#" Inherits="Minedor.PortalPage.AjaxPor_userLogin" %>
