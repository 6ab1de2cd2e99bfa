/*
 * Drives the site's account flows over HTTP with scripted browsers: registering and its refusals,
 * the live name and mail checks, logging in from the login page and from the home page's login
 * block, logging out, recovering a password by security question or by a mailed code, and
 * activating an account by mail. Each test makes fresh names and browsers from the shared fixture,
 * so no test depends on another's users. The admin settings switches change the whole site, so
 * every test that flips one restores it in a finally block. The "site" collection keeps these
 * tests from running in parallel with each other. Results are read from the system message page's
 * row id and text, from the landing URL, and from the XML replies of AjaxPor/userlogin.aspx.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Minedor.Tests;

/// <summary>Accounts: register (and activate by mail), log in and out, recover a forgotten password.</summary>
[Collection("site")]
public class AccountTests(SiteFixture site)
{
    /// <summary>The browser ended on the system message page showing row id.</summary>
    static void AssertMessage(Browser b, int id, string text)
    {
        // The message page is chosen by its query id, so the URL check pins the row and the text
        // check pins that row's content.
        Assert.EndsWith("sysinfo.aspx?id=" + id, b.Url.ToString());
        Assert.Contains(text, b.Html);
    }

    /// <summary>Opens page, checks that it shows a form posting to action, and posts the fields there.</summary>
    static string Submit(Browser b, string page, string action, Dictionary<string, string> fields)
    {
        b.Get(page);
        // Checking the form's action first means a page whose form has moved fails here, instead
        // of the test posting to an address the page no longer offers.
        Assert.Contains($"<form action=\"{action}\"", b.Html);
        return b.Post(action, fields);
    }

    /// <summary>
    /// The captcha answer is read through browser b, so the fields must be built with the same
    /// browser that posts them.
    /// </summary>
    static Dictionary<string, string> Forgot(Browser b, string name) => new() { ["username"] = name, ["chknum"] = b.Captcha() };

    /// <summary>The administrator ticks or clears a switch on the system settings page (admin/sys_paramter.aspx).</summary>
    void Switch(string checkbox, bool on)
    {
        var admin = site.Admin();
        // "on" ticks the checkbox and an empty value clears it; the button's name and value must
        // be posted so the save handler runs, and "更新成功" confirms the save.
        admin.PostBack("admin/sys_paramter.aspx", new Dictionary<string, string> { [checkbox] = on ? "on" : "", ["btn_submit"] = "保存设置" });
        Assert.Contains("更新成功", admin.Html);
    }

    /// <summary>The link to page in the newest mail to the address, as a path on this site (the mail names the configured host).</summary>
    string MailLink(string to, string page)
    {
        string mail = site.Mail(to);
        // Regex.Escape makes the page's dot literal, and only lowercase letters and digits are
        // accepted in the code; the match has no host, so b.Get resolves it against the site under
        // test. The mail text is the assertion message, so a failure shows what was sent.
        var link = Regex.Match(mail, Regex.Escape(page) + @"\?code=[0-9a-z]+");
        Assert.True(link.Success, mail);
        return link.Value;
    }

    [Fact]
    public void New_user_registers_logs_in_sees_their_name_and_logs_out()
    {
        var b = site.NewBrowser();
        string name = NewName();
        b.Get("register.aspx");
        Assert.Contains("<form action=\"mc/Default.aspx?act=reg\"", b.Html);
        Assert.Contains("<img src=\"RandomImg.aspx\"", b.Html);
        b.Register(name);
        // Row 53 is the success message; later logins use the same name.
        AssertMessage(b, 53, "注册成功,欢迎您的加入!");

        b.Login(name);
        Assert.EndsWith("/login.aspx", b.Url.ToString());
        Assert.Contains("欢迎您：" + name, b.Html);
        b.Get("AjaxPor/userlogin.aspx?act=chklogin");
        // The chklogin reply lists the login flag, 20 and the name in separate re elements.
        Assert.Contains($"<re>true</re><re>20</re><re>{name}</re>", b.Html);

        b.Get("login.aspx");
        Assert.Contains("<a href='AjaxPor/member_loginout.aspx'>退出登录</a>", b.Html);
        // After logout, chklogin reports false and the login page offers its login form again.
        b.Get("AjaxPor/member_loginout.aspx");
        b.Get("AjaxPor/userlogin.aspx?act=chklogin");
        Assert.Contains("<re>false</re>", b.Html);
        b.Get("login.aspx");
        Assert.Contains("<form action=\"mc/Default.aspx?act=login\"", b.Html);
    }

    [Fact]
    public void Registration_refusals_get_the_codes_messages()
    {
        string taken = NewName(), name = NewName();
        var b = site.NewBrowser();
        b.Register(taken);
        // Refusals run in a new browser, so the session that registered "taken" plays no part.
        b = site.NewBrowser();

        // Each call changes one field of an otherwise valid registration. Apart from this first
        // one, all use the free name, so any refusal that wrongly let the user through would be
        // caught by the chkusername check at the end.
        Reg(b, taken);
        AssertMessage(b, 23, "该用户名不能使用或已经被注册");
        Reg(b, name, ("chknum", "x"));
        AssertMessage(b, 17, "您输入的验证码不正确");
        Reg(b, name, ("password", ""), ("repassword", ""));
        AssertMessage(b, 26, "密码长度不能少于6位");
        Reg(b, name, ("repassword", "secret2"));
        AssertMessage(b, 27, "两次输入的密码不一致");
        Reg(b, name, ("chk_apply", ""));
        AssertMessage(b, 22, "您必须同意本站的服务条款才能注册");
        Reg(b, name, ("mail", taken + "@example.com"));
        AssertMessage(b, 25, "该邮箱已经被其他用户注册");
        // "我的小学" is the security question's own text (the recovery page shows it), and an answer
        // equal to the question is refused.
        Reg(b, name, ("answer", "我的小学"));
        AssertMessage(b, 24, "密码提示问题和答案不能相同");

        b.Get("AjaxPor/userlogin.aspx?act=chkusername&username=" + name);
        Assert.Contains("<re>true</re>", b.Html);
    }

    [Fact]
    public void With_registration_closed_the_form_and_its_target_refuse()
    {
        string name = NewName();
        // Registration is closed site-wide, so it is reopened in finally even if an assertion
        // fails.
        Switch("chk_AllowReg", false);
        try
        {
            var b = site.NewBrowser();
            b.Get("register.aspx");
            // The form page and its post target both refuse, with the same text from different
            // rows, 7 and 21.
            AssertMessage(b, 7, "本站暂时停止新用户注册");
            Reg(b, name);
            AssertMessage(b, 21, "本站暂时停止新用户注册");
        }
        finally { Switch("chk_AllowReg", true); }
        // A new browser, after registration is reopened, confirms that the refused post created no
        // user.
        var c = site.NewBrowser();
        c.Get("AjaxPor/userlogin.aspx?act=chkusername&username=" + name);
        Assert.Contains("<re>true</re>", c.Html);
    }

    [Fact]
    public void Register_form_checks_the_name_and_the_mail_as_they_are_typed()
    {
        string taken = NewName();
        var b = site.NewBrowser();
        b.Register(taken);
        b.Get("AjaxPor/userlogin.aspx?act=chkusername&username=" + taken);
        // The second re element carries the reason for a refusal, or "true" when the name is free.
        Assert.Contains("<root><re>false</re><re>该用户名已经被使用</re></root>", b.Html);
        b.Get("AjaxPor/userlogin.aspx?act=chkusername&username=admin");
        Assert.Contains("<re>false</re><re>系统帐户.禁止使用</re>", b.Html);
        // EscapeDataString percent-encodes the Chinese prefix as UTF-8; a name with this prefix is
        // refused as containing forbidden characters.
        b.Get("AjaxPor/userlogin.aspx?act=chkusername&username=" + Uri.EscapeDataString("站长" + taken));
        Assert.Contains("<re>false</re><re>该用户名有禁用的字符", b.Html);
        b.Get("AjaxPor/userlogin.aspx?act=chkusername&username=" + NewName());
        Assert.Contains("<root><re>true</re><re>true</re></root>", b.Html);

        b.Get($"AjaxPor/userlogin.aspx?act=chkemail&mail={taken}@example.com");
        Assert.Contains("<root><re>false</re></root>", b.Html);
        b.Get($"AjaxPor/userlogin.aspx?act=chkemail&mail={NewName()}@example.com");
        Assert.Contains("<root><re>true</re></root>", b.Html);
    }

    [Fact]
    public void Register_link_of_a_member_gives_that_member_the_intro_points()
    {
        string r = NewName();
        var referrer = site.NewMember(r);
        referrer.Get("login.aspx");
        // The "<" after the number stops 20 from also matching 200 or 205.
        Assert.Contains("您当前积分：20<", referrer.Html);

        var b = site.NewBrowser();
        // Registering through the referrer's link raises the referrer's points by 10: 20 becomes
        // 30.
        b.Get("register.aspx?r=" + r);
        b.Register(NewName());
        AssertMessage(b, 53, "注册成功");
        referrer.Get("login.aspx");
        Assert.Contains("您当前积分：30<", referrer.Html);
    }

    [Fact]
    public void Login_page_returns_to_its_address_and_refuses_a_wrong_password()
    {
        string name = NewName();
        site.NewBrowser().Register(name);
        var b = site.NewBrowser();
        b.Login(name, "wrong99");
        // A wrong password and an unknown user get the same row 1.
        AssertMessage(b, 1, "用户名、密码或验证码不正确");
        b.Login(NewName());
        AssertMessage(b, 1, "用户名、密码或验证码不正确");

        // The login page echoes an absolute return address in its hidden url field, and posting
        // that field makes a successful login land there; Regitem.aspx is recognised by its
        // "服务条款".
        string back = new Uri(b.BaseUri, "Regitem.aspx").ToString();
        b.Get("login.aspx?urlto=" + Uri.EscapeDataString(back));
        string url = Regex.Match(b.Html, "name=\"url\" type=\"hidden\" value='([^']*)'").Groups[1].Value;
        Assert.Equal(back, url);
        // Posted by hand rather than through Login, so that the url field is included.
        b.Post("mc/Default.aspx?act=login", new Dictionary<string, string>
        {
            ["username"] = name, ["password"] = Accounts.Password, ["timetype"] = "1", ["url"] = url,
        });
        Assert.Equal(back, b.Url.ToString());
        Assert.Contains("服务条款", b.Html);
        b.Get("login.aspx");
        Assert.Contains("欢迎您：" + name, b.Html);
    }

    /// <summary>After the login block's login the page runs loginbbs(user, pwd, url) (the forum is on), which goes to url.</summary>
    static void FollowForumLogin(Browser b)
    {
        // The script call's third argument is the address it would navigate to; the test follows
        // it with Get.
        var m = System.Text.RegularExpressions.Regex.Match(b.Html, @"loginbbs\('[^']*','[^']*','([^']*)'\)");
        Assert.True(m.Success, b.Html);
        b.Get(m.Groups[1].Value);
    }

    [Fact]
    public void Login_block_logs_in_on_the_page_it_sits_on()
    {
        string name = NewName();
        site.NewBrowser().Register(name);
        var b = site.NewBrowser();
        // The home page's login block is a server form, so it is posted back to default.aspx
        // itself.
        b.PostBack("default.aspx", new Dictionary<string, string> { ["txt_username"] = name, ["txt_pwd"] = "wrong99", ["btn_login"] = "登录" });
        AssertMessage(b, 1, "用户名、密码或验证码不正确");
        b.PostBack("default.aspx", new Dictionary<string, string> { ["txt_username"] = name, ["txt_pwd"] = Accounts.Password, ["btn_login"] = "登录" });
        FollowForumLogin(b);
        Assert.EndsWith("/default.aspx", b.Url.ToString());
        Assert.Contains($"欢迎您，<b>{name}</b>", b.Html);
        Assert.Contains("<a href=\"AjaxPor/member_loginout.aspx\">退出</a>", b.Html);
    }

    [Fact]
    public void With_the_home_page_cache_on_each_visitor_sees_their_own_login_box_and_it_logs_in()
    {
        string name = NewName();
        var member = site.NewMember(name);
        var admin = site.Admin();
        // A refresh time of 10 turns on the home page cache: a logged-in member still gets a page
        // with their name, while an anonymous visitor is sent to /index.html. Setting it to 0 in
        // finally turns the cache off again.
        admin.PostBack("admin/sys_paramter.aspx", new Dictionary<string, string> { ["txtRefrushDefaultTime"] = "10", ["btn_submit"] = "保存设置" });
        try
        {
            member.Get("default.aspx");
            Assert.Contains($"欢迎您，<b>{name}</b>", member.Html);
            var b = site.NewBrowser();
            b.Get("default.aspx");
            Assert.EndsWith("/index.html", b.Url.ToString());
            Assert.DoesNotContain("欢迎您", b.Html);
            // The login box on the cached page still logs the visitor in.
            b.PostForm(new Dictionary<string, string> { ["txt_username"] = name, ["txt_pwd"] = Accounts.Password, ["btn_login"] = "登录" });
            FollowForumLogin(b);
            Assert.Contains($"欢迎您，<b>{name}</b>", b.Html);
        }
        finally { admin.PostBack("admin/sys_paramter.aspx", new Dictionary<string, string> { ["txtRefrushDefaultTime"] = "0", ["btn_submit"] = "保存设置" }); }
    }

    [Fact]
    public void With_the_login_captcha_on_both_login_forms_ask_for_it()
    {
        string name = NewName();
        site.NewBrowser().Register(name);
        Switch("chk_HasLoginNumber", true);
        try
        {
            var b = site.NewBrowser();
            b.Get("login.aspx");
            Assert.Contains("<input id=\"chknum\" name=\"chknum\"", b.Html);
            // With the captcha switch on, the login page refuses a wrong code with row 17.
            b.Post("mc/Default.aspx?act=login", new Dictionary<string, string> { ["username"] = name, ["password"] = Accounts.Password, ["chknum"] = "x" });
            AssertMessage(b, 17, "您输入的验证码不正确");
            b.Login(name);
            Assert.Contains("欢迎您：" + name, b.Html);

            b = site.NewBrowser();
            b.Get("default.aspx");
            // A captcha is fetched before the wrong code is posted. The home page block answers a
            // wrong code with row 1, the same as for a wrong password, not with 17.
            b.Captcha();
            b.PostForm(new Dictionary<string, string> { ["txt_username"] = name, ["txt_pwd"] = Accounts.Password, ["txt_chknum"] = "x", ["btn_login"] = "登录" });
            AssertMessage(b, 1, "用户名、密码或验证码不正确");
            b.Get("default.aspx");
            // The page is reloaded and a fresh captcha is fetched, whose answer is posted.
            string code = b.Captcha();
            b.PostForm(new Dictionary<string, string> { ["txt_username"] = name, ["txt_pwd"] = Accounts.Password, ["txt_chknum"] = code, ["btn_login"] = "登录" });
            FollowForumLogin(b);
            Assert.Contains($"欢迎您，<b>{name}</b>", b.Html);
        }
        finally { Switch("chk_HasLoginNumber", false); }
    }

    [Fact]
    public void Forgotten_password_is_reset_by_answering_the_security_question()
    {
        string name = NewName();
        site.NewBrowser().Register(name);
        var b = site.NewBrowser();
        Submit(b, "forgetpwd.aspx", "mc/Default.aspx?act=forgetpwd", Forgot(b, name));
        Assert.EndsWith("/forgetpwdgetanswer.aspx", b.Url.ToString());
        // The recovery page shows the user's question; its correct answer is "实验小学".
        Assert.Contains("我的小学", b.Html);
        Assert.Contains("<form action=\"mc/Default.aspx?act=getanswer\"", b.Html);
        b.Post("mc/Default.aspx?act=getanswer", new Dictionary<string, string> { ["answer"] = "实验小学" });
        Assert.EndsWith("/getpassword.aspx", b.Url.ToString());
        Assert.Contains("<form action=\"mc/Default.aspx?act=setnewpwd\"", b.Html);
        b.Post("mc/Default.aspx?act=setnewpwd", new Dictionary<string, string> { ["password"] = "newpass1", ["repassword"] = "newpass1" });
        AssertMessage(b, 4, "您的密码已经修改成功");

        // The old password no longer works once the reset succeeds.
        b.Login(name);
        AssertMessage(b, 1, "用户名、密码或验证码不正确");
        b.Login(name, "newpass1");
        Assert.Contains("欢迎您：" + name, b.Html);
    }

    [Fact]
    public void Password_recovery_refusals()
    {
        string name = NewName();
        site.NewBrowser().Register(name);
        var b = site.NewBrowser();
        // An unknown user and the system account "admin" get the same refusal, 18.
        b.Post("mc/Default.aspx?act=forgetpwd", Forgot(b, NewName()));
        AssertMessage(b, 18, "该用户不存在或者不能使用找回密码功能");
        b.Post("mc/Default.aspx?act=forgetpwd", Forgot(b, "admin"));
        AssertMessage(b, 18, "该用户不存在或者不能使用找回密码功能");
        b.Post("mc/Default.aspx?act=forgetpwd", new Dictionary<string, string> { ["username"] = name, ["chknum"] = "x" });
        AssertMessage(b, 17, "您输入的验证码不正确");

        // the new password page is closed to one who has not answered the question
        b.Get("getpassword.aspx");
        // Without an answered question, the new password page sends the browser back to the start
        // of recovery.
        Assert.EndsWith("/forgetpwd.aspx", b.Url.ToString());
        Assert.Contains("<form action=\"mc/Default.aspx?act=forgetpwd\"", b.Html);

        b.Post("mc/Default.aspx?act=forgetpwd", Forgot(b, name));
        b.Post("mc/Default.aspx?act=getanswer", new Dictionary<string, string> { ["answer"] = "我的小学" });
        // Answering with the question's own text is wrong (row 3), and afterwards the answer page
        // also sends the browser back to the start, so recovery must begin again.
        AssertMessage(b, 3, "您输入的密码提示问题答案不正确");
        b.Get("forgetpwdgetanswer.aspx");
        Assert.EndsWith("/forgetpwd.aspx", b.Url.ToString());

        b.Post("mc/Default.aspx?act=forgetpwd", Forgot(b, name));
        b.Post("mc/Default.aspx?act=getanswer", new Dictionary<string, string> { ["answer"] = "实验小学" });
        b.Post("mc/Default.aspx?act=setnewpwd", new Dictionary<string, string> { ["password"] = "newpass1", ["repassword"] = "newpass2" });
        // Mismatched passwords newpass1 and newpass2 get this script alert. The password stays
        // unchanged, so the original password still logs in.
        Assert.Contains("alert('密码不能少于6个字符');history.back(-1);", b.Html);
        b.Login(name);
        Assert.Contains("欢迎您：" + name, b.Html);
    }

    [Fact]
    public void With_mail_activation_a_new_user_activates_by_the_mailed_link()
    {
        Switch("chkEmailReg", true);
        try
        {
            string name = NewName();
            var b = site.NewBrowser();
            b.Register(name);
            // With activation on, registration lands on mailreg.aspx and the account cannot log in
            // until the mailed link is opened.
            Assert.EndsWith("/mailreg.aspx", b.Url.ToString());
            string link = MailLink(name + "@example.com", "mailreg.aspx");
            b.Login(name);
            AssertMessage(b, 1, "用户名、密码或验证码不正确");

            b.Get(link);
            AssertMessage(b, 5, "您的帐号已经通过邮件激活");
            b.Login(name);
            Assert.Contains("欢迎您：" + name, b.Html);
        }
        finally { Switch("chkEmailReg", false); }
    }

    [Fact]
    public void Activation_mail_is_sent_again_on_request()
    {
        Switch("chkEmailReg", true);
        try
        {
            string name = NewName(), mail = name + "@example.com";
            var b = site.NewBrowser();
            b.Register(name);
            string first = MailLink(mail, "mailreg.aspx");
            Submit(b, "mailreg.aspx", "mailreg.aspx?act=regcode", new Dictionary<string, string> { ["txt_mail"] = mail });
            Assert.Contains("alert('邮件已发送,请您查收.", b.Html);
            // Asking again mails a new code, and the first link then fails with the "验证码错误" alert.
            string second = MailLink(mail, "mailreg.aspx");
            Assert.NotEqual(first, second);

            b.Get(first);
            Assert.Contains("alert('对不起.验证码错误.您可以尝试重新发送验证码')", b.Html);
            b.Post("mailreg.aspx?act=regcode", new Dictionary<string, string> { ["txt_mail"] = "no" + mail });
            // An address no user registered with gets row 6. Once the account is active, another
            // resend request answers row 5 instead of mailing again.
            AssertMessage(b, 6, "没有找到使用这个邮箱注册的用户");
            b.Get(second);
            AssertMessage(b, 5, "您的帐号已经通过邮件激活");
            b.Post("mailreg.aspx?act=regcode", new Dictionary<string, string> { ["txt_mail"] = mail });
            AssertMessage(b, 5, "您的帐号已经通过邮件激活");
        }
        finally { Switch("chkEmailReg", false); }
    }

    [Fact]
    public void With_mail_recovery_the_new_password_needs_the_mailed_code()
    {
        string name = NewName();
        site.NewBrowser().Register(name);
        Switch("chkEmailgetPwd", true);
        try
        {
            var b = site.NewBrowser();
            b.Post("mc/Default.aspx?act=forgetpwd", Forgot(b, name));
            b.Post("mc/Default.aspx?act=getanswer", new Dictionary<string, string> { ["answer"] = "实验小学" });
            // With mail recovery on, a correct answer mails a code instead of opening the new
            // password page.
            AssertMessage(b, 19, "找回密码的邮件已经发送到您的注册邮箱");
            string link = MailLink(name + "@example.com", "getpassword.aspx");
            b.Get(link);
            // The code is everything after the link's "=", and the page opened from the link
            // prefills it in the emailcode field.
            string code = link.Substring(link.IndexOf('=') + 1);
            Assert.Contains($"name=\"emailcode\" type=\"text\" value='{code}'", b.Html);

            b.Post("mc/Default.aspx?act=setnewpwd", new Dictionary<string, string> { ["password"] = "newpass1", ["repassword"] = "newpass1", ["emailcode"] = "x" });
            // A wrong mailed code is refused with row 20, and the correct one completes the reset
            // with row 4.
            AssertMessage(b, 20, "邮件中的验证码不正确");
            b.Post("mc/Default.aspx?act=setnewpwd", new Dictionary<string, string> { ["password"] = "newpass1", ["repassword"] = "newpass1", ["emailcode"] = code });
            AssertMessage(b, 4, "您的密码已经修改成功");
            b.Login(name, "newpass1");
            Assert.Contains("欢迎您：" + name, b.Html);
        }
        finally { Switch("chkEmailgetPwd", false); }
    }
}
