<%@ Page Language="C#" Inherits="Minedor.UICode.Member_myshare" %>
<%@ Register TagPrefix="uc" TagName="top" Src="~/template/default/inc/top.ascx" %>
<%@ Register TagPrefix="uc" TagName="bottom" Src="~/template/default/inc/bottom.ascx" %>
<%@ Register TagPrefix="mdr" Namespace="Minedor.WebCtrlLib" Assembly="Minedor" %>
<!DOCTYPE html>
<html>
<head>
<meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
<title>我的分享</title>
<link href="<%= templatePath %>/style/css.css" rel="stylesheet" type="text/css" />
</head>
<body>
<uc:top runat="server" />
<div class="main">
  <div class="pagenav"><a href="member_index.aspx">会员中心</a> &gt;&gt; 我的分享 | <a href="membersharedetail.aspx">新增分享</a> | <a href="usersharelist.aspx">浏览分享</a></div>
  <form runat="server">
    <asp:GridView ID="gridview_myshare" runat="server" AutoGenerateColumns="False" DataKeyNames="ShareID" Width="100%">
      <Columns>
        <asp:BoundField DataField="ShareID" HeaderText="编号" />
        <asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="chksell" runat="server" /></ItemTemplate></asp:TemplateField>
        <asp:TemplateField HeaderText="标题"><ItemTemplate><a href="usersharedetail.aspx?id=<%# Eval("ShareID") %>"><%# Eval("ShareTitle") %></a></ItemTemplate></asp:TemplateField>
        <asp:BoundField DataField="DownLoadPoint" HeaderText="下载积分" />
        <asp:BoundField DataField="ViewCount" HeaderText="浏览" />
        <asp:TemplateField HeaderText="审核"><ItemTemplate><%# (bool)Eval("IsAudit") ? "已审核" : "待审核" %></ItemTemplate></asp:TemplateField>
        <asp:BoundField DataField="ShareTime" HeaderText="时间" DataFormatString="{0:yyyy-MM-dd}" />
        <asp:TemplateField HeaderText="编辑"><ItemTemplate><a href="membersharedetail.aspx?id=<%# Eval("ShareID") %>">编辑</a></ItemTemplate></asp:TemplateField>
      </Columns>
      <EmptyDataTemplate>您还没有分享</EmptyDataTemplate>
    </asp:GridView>
    <mdr:WebPPager ID="WebPPager1" runat="server" PageSize="20" OnPageIndexChanged="WebPPager1_PageIndexChanged" />
    <asp:Button ID="btn_del" runat="server" Text="删除选中" OnClick="btn_del_Click" OnClientClick="return confirm('确定删除选中的分享吗？');" />
    <asp:Label ID="label_msg" runat="server" />
  </form>
</div>
<uc:bottom runat="server" />
</body>
</html>
