<%@ Application Language="C#" %>
<script runat="server">
    // Application["onlineuser"]: the number of live sessions, read by UIBase and AdminPage
    void Application_Start(object sender, EventArgs e)
    {
        Application["onlineuser"] = 0;
    }

    void Session_Start(object sender, EventArgs e)
    {
        Application.Lock();
        Application["onlineuser"] = (int)Application["onlineuser"] + 1;
        Application.UnLock();
    }

    void Session_End(object sender, EventArgs e)
    {
        Application.Lock();
        Application["onlineuser"] = (int)Application["onlineuser"] - 1;
        Application.UnLock();
    }
</script>
