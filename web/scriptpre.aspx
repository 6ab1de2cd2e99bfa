<%@ Page Language="C#" Inherits="Minedor.UICode.Scriptpre" ContentType="text/javascript" %>
var thems_select='<%= getThemsSelect().Replace("\\", "\\\\").Replace("'", "\\'") %>';
var bigthems_select='<%= getBigThemsSelect().Replace("\\", "\\\\").Replace("'", "\\'") %>';
