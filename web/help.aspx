<%@ Page Language="C#" Inherits="TransUI" %>
