/*
 * Checks that logins can be checked against an outside user table. OutsideUsersSite starts its own
 * site copy whose web.config appSettings gain userdatatype 0 and keys naming a database file, a
 * table, its user name, password and email columns, and md5-16 for encrypt. The test logs in with
 * a wrong password and then the right one.
 */
using Xunit;

namespace Minedor.Tests;

/// <summary>The site with web.config pointing logins at the forum's user table (userdatatype and the keys beside it).</summary>
public sealed class OutsideUsersSite() : SiteFixture(config => config.Replace("</appSettings>",
    "<add key=\"userdatatype\" value=\"0\" /><add key=\"userdatasource\" value=\"~/App_Data/dvbbs.db\" />"
    + "<add key=\"userdatabase\" value=\"Dv_User\" /><add key=\"username\" value=\"UserName\" />"
    + "<add key=\"password\" value=\"UserPassword\" /><add key=\"encrypt\" value=\"md5-16\" />"
    + "<add key=\"email\" value=\"UserEmail\" /></appSettings>"));

/// <summary>
/// Every class marked [Collection("outside users")] shares one OutsideUsersSite, which is started
/// apart from the "site" collection's copy.
/// </summary>
[CollectionDefinition("outside users")]
public class OutsideUsersCollection : ICollectionFixture<OutsideUsersSite> { }

[Collection("outside users")]
public class OutsideUserTableTests(OutsideUsersSite site)
{
    [Fact]
    public void A_forum_member_logs_in_with_the_forums_password_and_becomes_a_member()
    {
        var b = site.NewBrowser();
        b.Login("dvforum1", "wrong99");
        // A wrong password does not log the browser in; it ends on the sysinfo.aspx?id=1 page.
        Assert.EndsWith("sysinfo.aspx?id=1", b.Url.ToString());
        b.Login("dvforum1", "dvpass1");
        Assert.Contains("欢迎您：dvforum1", b.Html);
        // The login check reply has three re values, and the third is the forum user's name.
        Assert.Contains("<re>true</re><re>20</re><re>dvforum1</re>", b.Get("AjaxPor/userlogin.aspx?act=chklogin"));
    }
}
