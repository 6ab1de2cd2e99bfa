/*
 * Each test opens a fresh browser on the shared site fixture, requests a page by query string and
 * checks the returned HTML. The last test logs in before it requests the admin index, using the
 * same browser.
 */
using Xunit;

namespace Minedor.Tests;

/// <summary>The system message page and the admin error page, which every refusal of the site ends on.</summary>
[Collection("site")]
public class SystemMessageTests(SiteFixture site)
{
    [Fact]
    public void Sysinfo_shows_the_message_row_and_sends_the_browser_on()
    {
        var b = site.NewBrowser();
        b.Get("sysinfo.aspx?id=2");
        Assert.Contains("请先登录", b.Html);
        Assert.Contains("window.location.replace('login.aspx')", b.Html);
    }

    [Fact]
    public void Sysinfo_puts_the_aid_into_the_redirect_of_its_row()
    {
        var b = site.NewBrowser();
        b.Get("sysinfo.aspx?id=39&aid=12345");
        // The pattern only needs 12345 somewhere inside the quoted replace target, so the test
        // passes whatever path row 39 redirects to.
        Assert.Matches(@"window\.location\.replace\('[^']*12345[^']*'\)", b.Html);
    }

    [Fact]
    public void Admin_error_page_shows_the_message_it_is_given()
    {
        var b = site.NewBrowser();
        // The message is percent-encoded for the query string, and the page must echo it back
        // decoded inside lblMsg.
        b.Get("admin/error.aspx?msg=" + Uri.EscapeDataString("您没有权限访问该页面"));
        Assert.Contains("<span id=\"lblMsg\">您没有权限访问该页面</span>", b.Html);
    }

    [Fact]
    public void Administrator_logs_in_with_the_captcha_and_reaches_the_index()
    {
        var b = site.NewBrowser();
        b.AdminLogin();
        Assert.Contains("欢迎登陆系统", b.Html);
        // The index is requested on the browser that just logged in.
        b.Get("admin/index.aspx");
        Assert.Contains("admin</b></font>&nbsp;&nbsp;欢迎登陆", b.Html);
    }
}
