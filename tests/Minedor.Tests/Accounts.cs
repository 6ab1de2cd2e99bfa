global using static Minedor.Tests.Accounts;
using System.Text.RegularExpressions;

namespace Minedor.Tests;

/// <summary>What a person does to get in: register, log in, log in as the administrator; new names, a member's points.</summary>
public static class Accounts
{
    public const string Password = "secret1";

    /// <summary>A name not used yet: prefix and six random digits.</summary>
    public static string NewName(string prefix = "u") => prefix + Random.Shared.Next(100000, 999999);

    /// <summary>Registers through the registration form's target, mc/Default.aspx?act=reg, with the captcha read from the image.</summary>
    public static string Register(this Browser b, string name, string password = Password, string mail = null) =>
        Reg(b, name, ("password", password), ("repassword", password), ("mail", mail ?? name + "@example.com"));

    /// <summary>Posts the registration form, filled in right but for the changed fields.</summary>
    public static string Reg(Browser b, string name, params (string field, string value)[] changed)
    {
        var f = new Dictionary<string, string>
        {
            ["username"] = name, ["password"] = Password, ["repassword"] = Password,
            ["mail"] = name + "@example.com", ["question"] = "我的小学", ["answer"] = "实验小学",
            ["sex"] = "1", ["chk_apply"] = "1", ["chknum"] = b.Captcha(),
        };
        foreach (var (field, value) in changed) f[field] = value;
        return b.Post("mc/Default.aspx?act=reg", f);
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

    /// <summary>A browser logged in on admin/login.aspx as the seeded administrator.</summary>
    public static Browser Admin(this SiteFixture site)
    {
        var b = site.NewBrowser();
        b.AdminLogin();
        return b;
    }

    /// <summary>The member's points (User_Mst.EPoint) as the login block's AJAX act reports them.</summary>
    public static int Points(Browser b) =>
        int.Parse(Regex.Matches(b.Get("AjaxPor/userlogin.aspx?act=chklogin"), "<re>([^<]*)</re>")[1].Groups[1].Value);
}
