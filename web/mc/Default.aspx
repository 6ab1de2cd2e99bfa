<%@ Page Language="C#" Inherits="mc_Default" %>
