<%@ Page Language="C#" Inherits="RandomImg" EnableViewState="false" %>
