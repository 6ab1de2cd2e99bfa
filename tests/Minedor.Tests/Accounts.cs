namespace Minedor.Tests;

/// <summary>What a person does to get in: register, log in, log in as the administrator.</summary>
public static class Accounts
{
    public const string Password = "secret1";

    /// <summary>Registers through the registration form's target, mc/Default.aspx?act=reg, with the captcha read from the image.</summary>
    public static string Register(this Browser b, string name, string password = Password, string mail = null)
    {
        string code = b.Captcha();
        return b.Post("mc/Default.aspx?act=reg", new Dictionary<string, string>
        {
            ["username"] = name, ["password"] = password, ["repassword"] = password,
            ["mail"] = mail ?? name + "@example.com", ["question"] = "我的小学", ["answer"] = "实验小学",
            ["sex"] = "1", ["chk_apply"] = "1", ["chknum"] = code,
        });
    }

    /// <summary>Logs in through the login box's target, mc/Default.aspx?act=login.</summary>
    public static string Login(this Browser b, string name, string password = Password) =>
        b.Post("mc/Default.aspx?act=login", new Dictionary<string, string>
        {
            ["username"] = name, ["password"] = password, ["chknum"] = b.Captcha(),
        });

    /// <summary>A new member, registered and logged in.</summary>
    public static Browser NewMember(this SiteFixture site, string name)
    {
        var b = site.NewBrowser();
        b.Register(name);
        b.Login(name);
        return b;
    }

    /// <summary>Logs in on admin/login.aspx as the seeded administrator.</summary>
    public static string AdminLogin(this Browser b, string name = "admin", string password = "admin")
    {
        b.Get("admin/login.aspx");
        string code = b.Captcha();
        return b.PostForm(new Dictionary<string, string>
        {
            ["txtUsername"] = name, ["txtPassword"] = password, ["txtValidNum"] = code,
            ["ibtnLogin.x"] = "5", ["ibtnLogin.y"] = "5",
        });
    }
}
