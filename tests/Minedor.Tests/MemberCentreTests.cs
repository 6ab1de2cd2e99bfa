/*
 * Checks the member centre on the running site: profile editing and its public view, avatar
 * upload, password change, the points page, the expert application, and the login redirect for
 * guests. Each test registers a fresh member through the shared site fixture, acts through the
 * member pages and asserts on the resulting HTML or URL. A second member is used where the public
 * profile must be seen by someone else. Logins after a password change use new browser sessions,
 * so the outcome depends only on the credentials and not on an existing session.
 */
using Xunit;

namespace Minedor.Tests;

/// <summary>The member centre: profile and avatar, password, points, expert application.</summary>
[Collection("site")]
public class MemberCentreTests(SiteFixture site)
{
    /// <summary>A 200x150 PNG.</summary>
    static readonly byte[] Png = Convert.FromBase64String(
        "iVBORw0KGgoAAAANSUhEUgAAAMgAAACWCAIAAAAUvlBOAAABIUlEQVR42u3SMQ0AAAgEsZeDHGQjCwOMjE2q4HKZLngXCTAWxsJYYCyMhbHAWBgLY4GxMBbGAmNhLIwFxsJYGAuMhbEwFhgLY2EsMBbGwlhgLIyFscBYGAtjgbEwFsYCY2EsjAXGwlgYC4yFsTAWGAtjYSwwFsbCWGAsjIWxwFgYC2OBsTAWxgJjYSyMBcbCWBgLjIWxMBYYC2NhLDAWxsJYYCyMhbHAWBgLY4GxMBbGAmNhLIyFsVTAWBgLY4GxMBbGAmNhLIwFxsJYGAuMhbEwFhgLY2EsMBbGwlhgLIyFscBYGAtjgbEwFsYCY2EsjAXGwlgYC4yFsTAWGAtjYSwwFsbCWGAsjIWxwFgYC2OBsTAWxgJjYSyMBcbCWBgLbgtw5YSPWtbVkAAAAABJRU5ErkJggg==");

    /// <summary>
    /// The profile is edited through the form on member_userinfo.aspx and then read back both by
    /// the member and, on the public profile, by another member.
    /// </summary>
    [Fact]
    public void Profile_edit_shows_on_the_public_profile()
    {
        string name = NewName("m");
        var b = site.NewMember(name);
        b.Get("member_index.aspx");
        // Without a u value the member index frames the member home; u=userinfo switches the frame
        // to the profile form.
        Assert.Contains("src=\"member_userindex.aspx\"", b.Html);
        b.Get("member_index.aspx?u=userinfo");
        Assert.Contains("src=\"member_userinfo.aspx\"", b.Html);
        b.Get("member_userinfo.aspx");
        // The page carries the city lists per province in script, keyed by province codes such as
        // P00001.
        Assert.Contains("citys[\"P00001\"]", b.Html);
        b.PostForm(new Dictionary<string, string>
        {
            ["txt_qq"] = "80012345", ["txt_homepage"] = "http://example.com/" + name, ["txt_msn"] = name + "@msn.com",
            ["txtMobel"] = "13900001111", ["txt_sign"] = "<b>签名</b>", ["drpprovince"] = "P00001", ["drpcity"] = "C00001",
            ["btn_submitinfo"] = "保存资料",
        });
        Assert.Contains("个人信息已修改", b.Html);
        b.Get("member_userinfo.aspx");
        Assert.Contains("<option selected=\"selected\" value=\"C00001\">", b.Html);
        Assert.Contains("value=\"80012345\"", b.Html);

        var other = site.NewMember(NewName("m"));
        other.Get("userinfo.aspx?u=" + name);
        Assert.Contains("北京市&nbsp;东城区", other.Html);
        // The signature's tags come back escaped on the public profile, not rendered as HTML.
        Assert.Contains("&lt;b&gt;签名&lt;/b&gt;", other.Html);
        // registration keeps the contact secret; unticking the box shows it
        Assert.DoesNotContain("80012345", other.Html);
        b.PostBack("member_userinfo.aspx", new Dictionary<string, string> { ["chk_hiddeninfo"] = null, ["btn_submitinfo"] = "保存资料" });
        other.Get("userinfo.aspx?u=" + name);
        Assert.Contains("80012345", other.Html);
    }

    [Fact]
    public void Public_profile_needs_a_login_and_an_existing_user()
    {
        var guest = site.NewBrowser();
        guest.Get("userinfo.aspx?u=admin");
        // A guest asking for a profile is redirected to the system message page with id 2, the
        // same page the member pages use for guests.
        Assert.Contains("sysinfo.aspx?id=2", guest.Url.ToString());
        var b = site.NewMember(NewName("m"));
        b.Get("userinfo.aspx?u=nobody" + NewName("m"));
        Assert.Contains("该用户不存在", b.Html);
    }

    [Fact]
    public void Avatar_is_resized_into_headpic_and_shows()
    {
        string name = NewName("m");
        var b = site.NewMember(name);
        b.Get("member_userinfo.aspx");
        // The file goes with the Button1 upload button of the profile form, under the file_head
        // field.
        b.PostFile(new Dictionary<string, string> { ["Button1"] = "上传" }, "file_head", "me.png", Png);
        Assert.Contains("个人头像已修改", b.Html);

        var other = site.NewMember(NewName("m"));
        other.Get("userinfo.aspx?u=" + name);
        Assert.Contains($"src=\"headpic/{name}.png\"", other.Html);
        var png = other.GetBytes($"headpic/{name}.png");
        // By the PNG standard, bytes 16 to 23 hold the image header's width and height as
        // big-endian 32-bit integers. The expected 110 by 82 is the 200 by 150 source shrunk in
        // the same proportion, since 110 × 150 / 200 = 82.5.
        Assert.Equal(110, png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19]);
        Assert.Equal(82, png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23]);
        b.Get("member_userindex.aspx");
        Assert.Contains($"src=\"headpic/{name}.png\"", b.Html);
    }

    [Fact]
    public void Avatar_upload_refuses_no_file_other_types_and_big_files()
    {
        var b = site.NewMember(NewName("m"));
        // Posting the upload button without any file gets the please-choose-a-picture message.
        b.PostBack("member_userinfo.aspx", new Dictionary<string, string> { ["Button1"] = "上传" });
        Assert.Contains("请选择要上传的头像图片", b.Html);
        b.Get("member_userinfo.aspx");
        // The bytes are a PNG, but the .bmp name alone is refused.
        b.PostFile(new Dictionary<string, string> { ["Button1"] = "上传" }, "file_head", "me.bmp", Png);
        Assert.Contains("仅支持jpg,gif,png类型的图片", b.Html);
        b.Get("member_userinfo.aspx");
        // 210 × 1024 = 215040 zero bytes, more than the 200 KB the message names.
        b.PostFile(new Dictionary<string, string> { ["Button1"] = "上传" }, "file_head", "big.png", new byte[210 * 1024]);
        Assert.Contains("上传文件最大为200k", b.Html);
    }

    [Fact]
    public void Password_change_lets_the_member_log_in_with_the_new_one_only()
    {
        string name = NewName("m");
        var b = site.NewMember(name);
        b.PostBack("member_changepwd.aspx", new Dictionary<string, string>
        {
            ["txt_oldpwd"] = Accounts.Password, ["txt_password"] = "newpass1", ["txt_repassword"] = "newpass1", ["btn_submitinfo"] = "修改密码",
        });
        Assert.Contains("新密码已启用", b.Html);

        var old = site.NewBrowser();
        // Logging in with no password given uses the registration password, which after the change
        // no longer works; the member pages then redirect to the login message.
        old.Login(name);
        old.Get("member_index.aspx");
        Assert.Contains("sysinfo.aspx?id=2", old.Url.ToString());
        var fresh = site.NewBrowser();
        fresh.Login(name, "newpass1");
        fresh.Get("member_index.aspx");
        Assert.Contains("member_userindex.aspx", fresh.Html);
    }

    [Theory]
    [InlineData("wrongpw", "newpass1", "newpass1", "您输入的原密码不正确")]
    [InlineData(Accounts.Password, "abc", "abc", "密码最小6个字符")]
    [InlineData(Accounts.Password, "", "", "密码最小6个字符")]
    [InlineData(Accounts.Password, "newpass1", "newpass2", "两次输入密码不同")]
    public void Password_change_refuses_and_keeps_the_old_password(string old, string pwd, string repwd, string message)
    {
        string name = NewName("m");
        var b = site.NewMember(name);
        b.PostBack("member_changepwd.aspx", new Dictionary<string, string>
        {
            ["txt_oldpwd"] = old, ["txt_password"] = pwd, ["txt_repassword"] = repwd, ["btn_submitinfo"] = "修改密码",
        });
        Assert.Contains(message, b.Html);
        // A fresh session logging in with the original password still reaches the member home,
        // which proves the refused change left the password alone.
        var again = site.NewBrowser();
        again.Login(name);
        again.Get("member_index.aspx");
        Assert.Contains("member_userindex.aspx", again.Html);
    }

    [Fact]
    public void Member_pages_send_a_guest_to_the_login_message()
    {
        var guest = site.NewBrowser();
        foreach (var page in new[] { "member_index.aspx", "member_userinfo.aspx", "member_changepwd.aspx", "member_epoint.aspx", "member_apply.aspx" })
        {
            guest.Get(page);
            Assert.Contains("sysinfo.aspx?id=2", guest.Url.ToString());
        }
    }

    [Fact]
    public void Member_home_leaves_out_the_real_name_check_while_it_is_switched_off()
    {
        var b = site.NewMember(NewName("m"));
        b.Get("member_userindex.aspx");
        Assert.Contains("积分：", b.Html);
        Assert.DoesNotContain("实名认证", b.Html);
    }

    [Fact]
    public void Points_page_shows_the_registration_points()
    {
        var b = site.NewMember(NewName("m"));
        b.Get("member_epoint.aspx");
        Assert.Matches(@"当前积分：<b>\d+</b>", b.Html);
        Assert.Contains("<td>20</td><td>注册送分</td>", b.Html);
    }

    [Fact]
    public void Expert_application_needs_a_description_and_is_taken_once()
    {
        var b = site.NewMember(NewName("m"));
        b.PostBack("member_apply.aspx", new Dictionary<string, string> { ["txt_content"] = "", ["btn_post"] = "提交申请" });
        Assert.Contains("您必须详细的描述您的专长才可以申请成功", b.Html);
        b.PostBack("member_apply.aspx", new Dictionary<string, string> { ["txt_content"] = "擅长数据库与网络", ["btn_post"] = "提交申请" });
        Assert.Contains("您的申请已发出.请等待管理员审核", b.Html);
        b.Get("member_apply.aspx");
        // Once an application is pending, the apply page redirects to the system message with id
        // 51 instead of showing the form again.
        Assert.Contains("sysinfo.aspx?id=51", b.Url.ToString());
    }
}
