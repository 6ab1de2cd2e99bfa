/*
 * Drives the admin's system pages through a logged-in admin browser and checks each change both on
 * the page and through its effect elsewhere. Effects include a refused registration, the public
 * header, the mail sink, the log filter and row counts read back with the Sql helper. Tests in the
 * "site" collection share one fixture and run one at a time, so every setting a test changes is
 * put back in a finally block. Database tests depend on their order of steps: a member is
 * registered after a backup so that the restore can be seen to remove him.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Minedor.Tests;

/// <summary>The admin's system pages: parameters, server info, log, database, cities, forum sync.</summary>
[Collection("site")]
public class AdminSystemTests(SiteFixture site)
{
    [Fact]
    public void Parameters_are_saved_and_in_force_registration_off_refuses_a_new_member()
    {
        // The registration box must start checked; the rest of the test assumes registration is
        // open before it closes it.
        var admin = site.Admin();
        admin.Get("admin/sys_paramter.aspx");
        Assert.Matches("id=\"chk_AllowReg\"[^>]*checked", admin.Html);
        // The finally block turns registration back on even when an assertion fails, because later
        // tests in the shared site register new members.
        try
        {
            // Posting with the registration box cleared is what turns registration off.
            admin.PostForm(F("btn_submit", "保存设置", "chk_AllowReg", null));
            Assert.Contains("更新成功", admin.Html);
            var refused = site.NewBrowser();
            string name0 = NewName("s");
            refused.Register(name0);
            Assert.True(refused.Html.Contains("本站暂时停止新用户注册"), refused.Url + refused.Html);
            // Checks the database as well as the message: a count of 0 shows the refused name was
            // never stored.
            Assert.Equal(0, Sql(admin, "select count(*) as n from User_Mst where Username='" + name0 + "'"));
        }
        finally
        {
            admin.Get("admin/sys_paramter.aspx");
            admin.PostForm(F("btn_submit", "保存设置", "chk_AllowReg", "on"));
        }
        // After the restore, a fresh registration must store exactly one row, which shows the
        // setting is back in force.
        var name = NewName("s");
        var member = site.NewBrowser();
        member.Register(name);
        member.Get("login.aspx");
        Assert.Equal(1, Sql(admin, "select count(*) as n from User_Mst where Username='" + name + "'"));
    }

    [Fact]
    public void Parameters_keep_their_values_when_saved_unchanged()
    {
        var admin = site.Admin();
        admin.Get("admin/sys_paramter.aspx");
        string before = admin.Html;
        // Only the submit button is named here, so the page is expected to carry its other fields
        // through the postback unchanged.
        admin.PostForm(F("btn_submit", "保存设置"));
        admin.Get("admin/sys_paramter.aspx");
        // Five inputs are compared as a sample: the site name, two point values, the SMTP port and
        // the HTML path.
        foreach (var id in new[] { "txt_WebSiteName", "txtPointReg", "txtPointCancelAsk", "txtEmailSmtpPort", "txtHtmlPath" })
            Assert.Equal(Input(before, id), Input(admin.Html, id));
    }

    [Fact]
    public void Header_and_footer_show_the_logo_name_and_copyright_as_saved()
    {
        var v = site.NewBrowser();
        // The logo path is read from the home page's markup, so the test checks whatever logo is
        // currently configured and only requires that it is served as a GIF.
        v.GetBytes(Regex.Match(v.Get("default.aspx"), "class=\"logo\"><img src=\"([^\"]+)\"").Groups[1].Value);
        Assert.Equal("image/gif", v.ContentType);
        var admin = site.Admin();
        admin.Get("admin/sys_paramter.aspx");
        var saved = F("btn_submit", "保存设置", "txt_WebSiteName", Input(admin.Html, "txt_WebSiteName"),
            "txt_WebSiteLogo", Input(admin.Html, "txt_WebSiteLogo"), "txt_WebSiteCopyright", Input(admin.Html, "txt_WebSiteCopyright"));
        try
        {
            admin.PostForm(F("btn_submit", "保存设置", "txt_WebSiteName", "新问吧", "txt_WebSiteLogo", "images/icn_ok.gif", "txt_WebSiteCopyright", "版权所有 新问吧"));
            v.Get("iasktitle.aspx");
            // The new values must show on a public page fetched by the anonymous browser, and the
            // logo path is written as a site-root path.
            Assert.Contains("class=\"logo\"><img src=\"/images/icn_ok.gif\" alt=\"\" />新问吧</a>", v.Html);
            Assert.Contains("<p>版权所有 新问吧</p>", v.Html);
        }
        finally
        {
            admin.Get("admin/sys_paramter.aspx");
            admin.PostForm(saved);
        }
    }

    [Fact]
    public void Test_mail_goes_to_the_sink()
    {
        var admin = site.Admin();
        admin.Get("admin/sys_paramter.aspx");
        // Counting the sink before and after, instead of expecting a fixed total, keeps the test
        // independent of mails sent by other tests.
        int before = site.Mails().Length;
        admin.PostForm(F("Button1", "发送测试邮件"));
        Assert.Contains("邮件已发送", admin.Html);
        Assert.Equal(before + 1, site.Mails().Length);
    }

    [Fact]
    public void Server_info_shows_this_machine()
    {
        var admin = site.Admin();
        admin.Get("admin/server_params.aspx");
        // The OS label is expected to contain Unix, so this test assumes the site runs on a
        // Unix-like host and is reached over loopback.
        Assert.Matches("<span id=\"label_OS\">[^<]*Unix", admin.Html);
        Assert.Matches("<span id=\"label_IP\">127\\.0\\.0\\.1", admin.Html);
    }

    [Fact]
    public void Log_lists_the_admin_login_and_filters_by_type()
    {
        var admin = site.Admin();
        admin.Get("admin/loglist.aspx");
        Assert.Contains("管理员admin登陆成功", admin.Html);
        // The second argument names the drop-down as the control that posts. Log type 7 is
        // expected to exclude the admin's login entry.
        admin.PostForm(F("drp_logTypes", "7"), "drp_logTypes");
        Assert.DoesNotContain("管理员admin登陆成功", admin.Html);
    }

    [Fact]
    public void Backup_then_restore_takes_the_database_back()
    {
        var admin = site.Admin();
        admin.Get("admin/data_manage.aspx");
        // An empty backup path must fail before a valid path is tried.
        admin.PostForm(F("txtBackupPath", "", "chk_overwrite", "on", "Button1", "备份数据库"));
        Assert.Contains("备份数据库失败", admin.Html);
        admin.PostForm(F("txtBackupPath", "~/App_Data/t_backup.db", "chk_overwrite", "on", "Button1", "备份数据库"));
        Assert.Contains("备份数据库成功", admin.Html);
        // The member is registered after the backup, so he is absent from the backup file, and a
        // successful restore must bring his count from 1 back to 0.
        var name = NewName("s");
        site.NewBrowser().Register(name);
        Assert.Equal(1, Sql(admin, "select count(*) as n from User_Mst where Username='" + name + "'"));
        admin.Get("admin/data_manage.aspx");
        admin.PostForm(F("txtRestoreDbPath", "~/App_Data/t_backup.db", "Button2", "恢复数据库"));
        Assert.Contains("恢复数据库成功", admin.Html);
        Assert.Equal(0, Sql(admin, "select count(*) as n from User_Mst where Username='" + name + "'"));
        admin.Get("admin/data_manage.aspx");
        admin.PostForm(F("Button3", "压缩数据库"));
        Assert.Contains("压缩数据库成功", admin.Html);
        // Compressing must leave the admin account in place; a count of 1 shows the database is
        // still readable.
        Assert.Equal(1, Sql(admin, "select count(*) as n from User_Mst where Username='admin'"));
    }

    [Fact]
    public void Sql_server_backup_is_listed_and_its_restore_takes_the_database_back()
    {
        var admin = site.Admin();
        admin.Get("admin/sqldbbackup.aspx");
        admin.PostForm(F("btn_backup", "备份数据库"));
        Assert.Contains("备份成功", admin.Html);
        // The backup file name is read from the restore list. The first option matching the
        // timestamped .BAK pattern is the one restored.
        string file = Regex.Match(admin.Html, "<option[^>]*value=\"(minedor_db_\\d+\\.BAK)\"").Groups[1].Value;
        var name = NewName("s");
        site.NewBrowser().Register(name);
        Assert.Equal(1, Sql(admin, "select count(*) as n from User_Mst where Username='" + name + "'"));
        admin.Get("admin/sqldbbackup.aspx");
        admin.PostForm(F("DropDownList1", file, "btnrestore", "恢复"));
        Assert.Contains("数据库恢复成功", admin.Html);
        Assert.Equal(0, Sql(admin, "select count(*) as n from User_Mst where Username='" + name + "'"));
    }

    [Fact]
    public void Sql_exec_shows_rows_and_refuses_bad_sql()
    {
        var admin = site.Admin();
        Assert.Equal(1, Sql(admin, "select count(*) as n from User_Mst where Username='admin'"));
        admin.Get("admin/datasqlexec.aspx");
        // The query is misspelt on purpose so that it does not parse and the page shows its error
        // text.
        admin.PostForm(F("rad_type", "0", "txt_sql", "selec nothing", "Button1", "执行"));
        Assert.Contains("查询语句错误,请更正后使用", admin.Html);
    }

    [Fact]
    public void City_added_under_a_province_is_listed_in_the_profile_and_an_empty_name_is_refused()
    {
        var admin = site.Admin();
        admin.Get("admin/citylist.aspx");
        // P00002 is a province id the page is expected to list. The new city then appears in that
        // province's filtered list.
        admin.PostForm(F("drpProvince", "P00002", "txtCity", "测试新城", "btnPost", "添加"));
        Assert.Contains("添加成功", admin.Html);
        admin.PostForm(F("drpProvinceList", "P00002"), "drpProvinceList");
        Assert.Contains("测试新城", admin.Html);
        // The generated city id, a C followed by digits, is taken from the row just before the
        // city's name.
        string city = System.Text.RegularExpressions.Regex.Match(admin.Html, @"<td>(C\d+)</td>\s*<td>测试新城").Groups[1].Value;
        // A new member's profile page must carry the city as an [id, name] pair in its script
        // data.
        Assert.Contains("[\"" + city + "\",\"测试新城\"]", site.NewMember(NewName("s")).Get("member_userinfo.aspx"));
        admin.PostForm(F("drpProvince", "P00002", "txtCity", "", "btnPost", "添加"));
        Assert.Contains("城市名称名称不能为空", admin.Html);
    }

    [Fact]
    public void Forum_user_is_imported_and_a_member_is_exported_to_the_forum()
    {
        var admin = site.Admin();
        admin.Get("admin/dvbbsuserlist.aspx");
        Assert.Contains("dvforum1", admin.Html);
        admin.PostForm(F(admin.RowField("dvforum1", "ChkSel"), "on", "Button1", "导入选中用户"));
        Assert.Contains("数据导入完成", admin.Html);
        Assert.Equal(1, Sql(admin, "select count(*) as n from User_Mst where Username='dvforum1'"));

        var name = NewName("s");
        site.NewMember(name);
        admin.Get("admin/goaskusertrans.aspx?pageindex=1");
        admin.PostForm(F("txtUsername", name, "btnSel", "查询"));
        admin.PostForm(F(admin.RowField(name, "ChkSel"), "on", "Button1", "导出选中用户"));
        Assert.Contains("数据导入完成,导入用户1", admin.Html);
        admin.Get("admin/dvbbsuserlist.aspx");
        admin.PostForm(F("txtUsername", name, "btnSel", "查询"));
        Assert.Contains(name, admin.Html);
    }

    /// <summary>Runs a counting query on admin/datasqlexec.aspx and reads the number from its grid.</summary>
    static int Sql(Browser admin, string sql)
    {
        // Each call reloads the page first, so it works no matter where the admin browser was
        // left.
        admin.Get("admin/datasqlexec.aspx");
        admin.PostForm(F("rad_type", "0", "txt_sql", sql, "Button1", "执行"));
        // Only the first cell holding only digits is read, so the query must put the number in the
        // grid's first numeric cell, as the count(*) queries do.
        var m = System.Text.RegularExpressions.Regex.Match(admin.Html, @"<td>(\d+)</td>");
        // The page markup is the failure message, so a query error shows up in the test output.
        Assert.True(m.Success, admin.Html);
        return int.Parse(m.Groups[1].Value);
    }
}
