/*
 * Exercises the admin's member pages end to end with two kinds of browser. One is an admin session
 * from the fixture. The other belongs to an ordinary member, whose login or page access shows
 * whether the admin's change took effect. Most tests make a member with a fresh name, find him
 * through a list's search, act on his row with RowField and then reload to confirm the change.
 * Uniqueness comes from NewName and from prefixes on role, key and grade names, so repeated runs
 * on the shared site do not clash. The complaint test puts a page into the test site before
 * posting, and the role test leaves its role in place because deletion is refused while it has a
 * member.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Minedor.Tests;

/// <summary>
/// The admin's member jobs: members, administrators, roles and their rights, right keys, grades, points,
/// messages, complaints, favourites; and the admin login's refusals.
/// </summary>
[Collection("site")]
public class AdminUserTests(SiteFixture site)
{
    /// <summary>The name of the role check box whose value is right.</summary>
    static string RightBox(string html, string right) =>
        Regex.Match(html, "name=\"([^\"]+)\" value=\"" + right + "\"").Groups[1].Value;

    [Fact]
    public void Admin_login_refuses_a_wrong_captcha_and_a_wrong_password_and_logout_ends_the_session()
    {
        var b = site.NewBrowser();
        b.Get("admin/login.aspx");
        // A captcha is fetched so that the session has one, and then "x" is sent in its place; the
        // page must answer with the captcha alert before it checks the password.
        b.Captcha();
        b.PostForm(F("txtUsername", "admin", "txtPassword", "admin", "txtValidNum", "x", "ibtnLogin.x", "5", "ibtnLogin.y", "5"));
        Assert.Contains("alert('验证码错误')", b.Html);
        // With the right captcha but a wrong password, the message label must report the password.
        b.AdminLogin(password: "wrong");
        Assert.Contains("<span id=\"lblMsg\">密码错误</span>", b.Html);

        b.AdminLogin();
        b.Get("admin/logout.aspx");
        // Logging out must land on the login page, and a later request for a protected page must
        // be redirected away from it.
        Assert.EndsWith("admin/login.aspx", b.Url.AbsolutePath);
        b.Get("admin/userlist.aspx");
        Assert.NotEqual("/admin/userlist.aspx", b.Url.AbsolutePath);
    }

    [Fact]
    public void Admin_finds_a_member_and_edits_him_and_an_unaudited_member_cannot_log_in()
    {
        string name = NewName();
        var member = site.NewMember(name);
        var b = site.Admin();
        // The search posts the name back to the list, which must then link to that member's detail
        // page.
        b.PostBack("admin/userlist.aspx", F("txtUsername", name, "btnSel", "查询"));
        Assert.Contains($"userdetail.aspx?username={name}", b.Html);

        b.Get($"admin/userdetail.aspx?username={name}");
        // Audit state 0 is saved along with the mail and QQ changes, which stops the member from
        // logging in further down.
        b.PostForm(F("txtMail", "edited@example.com", "txtQQ", "778899", "drpAuditState", "0", "btnPost", "保存"));
        Assert.Contains("编辑会员资料成功", b.Html);
        b.Get($"admin/userdetail.aspx?username={name}");
        Assert.Contains("value=\"edited@example.com\"", b.Html);
        Assert.Contains("value=\"778899\"", b.Html);
        // The password is never echoed: the field shows eight asterisks.
        Assert.Contains("value=\"********\" name=\"txtLoginPwd\"", b.Html);

        member.Login(name);
        // While unaudited, a login is expected to end on the system notice page with id 1. After
        // state 1 is saved the login must go elsewhere.
        Assert.Contains("sysinfo.aspx?id=1", member.Url.PathAndQuery);
        b.PostBack($"admin/userdetail.aspx?username={name}", F("drpAuditState", "1", "btnPost", "保存"));
        member.Login(name);
        Assert.DoesNotContain("sysinfo", member.Url.PathAndQuery);
    }

    [Fact]
    public void Admin_uploads_a_members_avatar_and_only_images_are_taken()
    {
        string name = NewName();
        site.NewMember(name);
        var b = site.Admin();
        b.Get($"admin/userdetail.aspx?username={name}");
        // A .txt upload must be refused with the allowed-formats message before the GIF is
        // accepted.
        b.PostFile(F("Button1", "上传"), "file_titlepic", "notes.txt", "text"u8.ToArray());
        Assert.Contains("只持格式:jpg,gif,png", b.Html);
        b.PostFile(F("Button1", "上传"), "file_titlepic", "face.gif", Gif);
        Assert.Contains("上传成功", b.Html);
        // The uploaded picture's stored name is all digits plus .gif, and is read back from the
        // hidden picture field.
        string pic = Regex.Match(b.Html, "value=\"([0-9]+\\.gif)\" name=\"txt_titlepic\"").Groups[1].Value;
        // The upload only fills the field, so the form is saved before the picture counts as the
        // member's.
        b.PostForm(F("btnPost", "保存"));

        b.Get($"admin/userdetail.aspx?username={name}");
        Assert.Contains($"src=\"../headpic/{pic}\"", b.Html);
        // The bytes served under headpic must be exactly the uploaded GIF.
        Assert.Equal(Gif, b.GetBytes("headpic/" + pic));
    }

    [Fact]
    public void Admin_adds_a_member_who_can_log_in_and_a_taken_name_is_refused()
    {
        string name = NewName();
        var b = site.Admin();
        // No registration time is posted; the list is then expected to show the column's default.
        b.PostBack("admin/userdetail.aspx", F("txtUsername", name, "txtLoginPwd", "pw12345", "drpAuditState", "1", "btnPost", "保存"));
        Assert.Contains("添加新会员成功", b.Html);
        b.PostBack("admin/userlist.aspx", F("txtUsername", name, "btnSel", "查询"));
        Assert.Contains("<td>2001-01-01 00:00</td>", Row(b.Html, name)); // no registration time: the column's default
        // Saving the same name again on a new detail form must be refused.
        b.PostBack("admin/userdetail.aspx", F("txtUsername", name, "btnPost", "保存"));
        Assert.Contains("该用户名已经存在，请换用其他名称", b.Html);

        var member = site.NewBrowser();
        // Logging in with the password the admin set, and not landing on a notice page, shows the
        // account is audited and usable.
        member.Login(name, "pw12345");
        Assert.DoesNotContain("sysinfo", member.Url.PathAndQuery);
    }

    [Fact]
    public void Member_list_recommends_and_deletes_the_checked_members()
    {
        string name = NewName();
        site.NewMember(name);
        var b = site.Admin();
        b.PostBack("admin/userlist.aspx", F("txtUsername", name, "btnSel", "查询"));
        // Both actions go through the row's check box. Recommending shows a yes in the row, and
        // deleting removes the detail link.
        b.PostForm(F(b.RowField(name, "ChkSel"), "on", "Button1", "推荐选中"));
        Assert.Contains("推荐选中用户成功", b.Html);
        Assert.Contains("<td>是</td>", b.Html);
        b.PostForm(F(b.RowField(name, "ChkSel"), "on", "btnDelete", "删除选中"));
        Assert.Contains("删除选中用户成功", b.Html);
        Assert.DoesNotContain($"username={name}", b.Html);
    }

    [Fact]
    public void A_role_with_two_rights_given_to_a_member_opens_those_pages_only()
    {
        // The role name is built from the member's fresh name so it cannot match an existing role.
        string name = NewName(), role = "组" + name;
        site.NewMember(name);
        var b = site.Admin();
        b.Get("admin/roledetail.aspx");
        // The two check boxes are found by their right keys, so the test does not depend on where
        // they sit in the form.
        b.PostForm(F("txtName", role, RightBox(b.Html, "userlist"), "userlist", RightBox(b.Html, "userdetail"), "userdetail", "btnPost", "保存"));
        Assert.Contains("添加角色成功", b.Html);
        b.Get("admin/rolelist.aspx");
        // The role id is read from the list link whose text is the role name, and is needed to
        // assign the role and to read the delete message.
        string roleId = Regex.Match(b.Html, "roledetail.aspx\\?roleid=(\\d+)\">" + role + "<").Groups[1].Value;
        Assert.Contains("<td>userlist,userdetail</td>", b.Html);

        // The member is given the role and the admin flag in one save; he then appears in the
        // administrator list with that role.
        b.PostBack($"admin/userdetail.aspx?username={name}", F("drpRuleID", roleId, "chkIsAdmin", "on", "btnPost", "保存"));
        b.PostBack("admin/adminlist.aspx", F("txtUsername", name, "btnSel", "查询"));
        Assert.Contains($"username={name}\"", b.Html);
        Assert.Contains($"<td>{role}</td>", b.Html);

        var m = site.NewBrowser();
        // The member logs into the admin area with the shared test password.
        m.AdminLogin(name, Accounts.Password);
        m.Get("admin/userlist.aspx");
        Assert.Contains("<span id=\"lblInfo\">用户管理</span>", m.Html);
        m.Get("admin/rolelist.aspx");
        // A page outside the role's two rights must redirect to the error page with the
        // no-permission text.
        Assert.EndsWith("admin/error.aspx", m.Url.AbsolutePath);
        Assert.Contains("您没有权限访问该页面", m.Html);
        // Each of these pages is outside the two rights and must also redirect to the error page.
        foreach (string page in new[] { "TaskCatList", "TaskCatDetail", "loglist", "userlodlist", "userloddetail", "usermsglist", "userfavlist" })
        {
            m.Get($"admin/{page}.aspx");
            Assert.EndsWith("admin/error.aspx", m.Url.AbsolutePath);
        }

        b.Get("admin/rolelist.aspx");
        b.PostForm(F(b.RowField(role, "ChkSel"), "on", "btnDelete", "删除选中"));
        // Deleting a role that still has a member is refused and names the role id, so this role
        // stays in the site.
        Assert.Contains($"删除用户组{roleId}失败,该用户组内有会员", b.Html);
    }

    [Fact]
    public void A_new_right_key_is_listed_and_offered_to_roles_and_can_be_deleted()
    {
        string key = "zz" + NewName();
        var b = site.Admin();
        // An empty key must be refused even when a name is given.
        b.PostBack("admin/rightdetail.aspx", F("txtRight", "", "txtName", "x", "btnPost", "保存"));
        Assert.Contains("权限名称或权限关键字不能为空", b.Html);
        b.PostBack("admin/rightdetail.aspx", F("txtRight", key, "txtName", "测试权限", "btnPost", "保存"));
        Assert.Contains("添加权限关键字成功", b.Html);
        b.Get("admin/rightlist.aspx");
        Assert.Contains($"{key}</a></td><td>测试权限</td>", b.Html);
        b.Get("admin/roledetail.aspx");
        // A new key must be offered as a check box value on the role form straight away.
        Assert.Contains($"value=\"{key}\"", b.Html);

        b.Get("admin/rightlist.aspx");
        b.PostForm(F(b.RowField(key, "ChkSel"), "on", "btnDelete", "删除选中"));
        // Deleting through the row's check box must remove the key from the reloaded list.
        Assert.DoesNotContain(key, b.Html);
    }

    [Fact]
    public void A_new_grade_is_listed_edited_and_deleted()
    {
        string grade = "级" + NewName();
        var b = site.Admin();
        // An empty grade name must be refused before any picture is uploaded.
        b.PostBack("admin/usergradedetail.aspx", F("txtName", "", "txtPoint", "1", "btnPost", "保存"));
        Assert.Contains("等级名称不能为空", b.Html);
        b.Get("admin/usergradedetail.aspx");
        // The picture is uploaded on a fresh form, and its stored path is read from the hidden
        // grade picture field before the grade is saved.
        b.PostFile(F("Button1", "上传"), "file_titlepic", "sign.gif", Gif);
        string pic = Regex.Match(b.Html, "value=\"([^\"]+)\" name=\"txt_gradepic\"").Groups[1].Value;
        b.PostForm(F("txtName", grade, "txtPoint", "88000", "btnPost", "保存"));
        Assert.Contains("新增用户等级成功", b.Html);
        // The grade picture is served at the path in that field, with the uploaded bytes.
        Assert.Equal(Gif, b.GetBytes(pic));
        b.Get("admin/usergradelist.aspx");
        string id = Regex.Match(b.Html, "gradeid=(\\d+)\">" + grade + "<").Groups[1].Value;
        Assert.Contains($"<td>{pic}</td>", b.Html);
        // Only the point value is posted for the edit; the list must then show 99000 next to the
        // grade's name.
        b.PostBack($"admin/usergradedetail.aspx?gradeid={id}", F("txtPoint", "99000", "btnPost", "保存"));
        b.Get("admin/usergradelist.aspx");
        Assert.Contains($"{grade}</a></td><td>99000</td>", b.Html);
        b.PostForm(F(b.RowField(grade, "ChkSel"), "on", "btnDelete", "删除选中"));
        Assert.DoesNotContain(grade, b.Html);
    }

    [Fact]
    public void Points_given_to_a_member_are_listed_and_counted_for_him()
    {
        string name = NewName();
        var member = site.NewMember(name);
        int before = Points(member);
        var b = site.Admin();
        // Three refusals come first: an unknown user, a non-numeric amount and zero. Each leaves
        // the member's points untouched.
        b.PostBack("admin/userpoint.aspx", F("txtUserName2", "nobody" + name, "txtpoint", "5", "Button2", "添加"));
        Assert.Contains("用户不存在", b.Html);
        b.PostForm(F("txtUserName2", name, "txtpoint", "五", "Button2", "添加"));
        Assert.Contains("积分格式不正确", b.Html);
        b.PostForm(F("txtUserName2", name, "txtpoint", "0", "Button2", "添加"));
        Assert.Contains("积分不能为0", b.Html);

        // The award is listed with name, amount and reason, but the member's balance is checked
        // only after the process button is pressed.
        b.PostBack($"admin/userpoint.aspx?username={name}", F("txtUserName2", name, "txtpoint", "50", "drpresult", "管理员奖励", "Button2", "添加"));
        Assert.Contains("添加成功", b.Html);
        Assert.Contains($"<td>{name}</td><td>50</td><td>管理员奖励</td>", b.Html);
        b.PostForm(F("WebButton1", "x"));
        Assert.Contains("处理成功", b.Html);
        // Worked: a new member's balance plus the 50 awarded, for example 20 + 50 = 70.
        Assert.Equal(before + 50, Points(member));
    }

    [Fact]
    public void Admin_reads_searches_and_deletes_a_members_messages()
    {
        string from = NewName(), to = NewName();
        site.NewMember(to);
        // The message body carries markup on purpose; the admin list must show it escaped, with
        // the unread column set to no.
        site.NewMember(from).Post("mc/Default.aspx?act=sendmsg", F("msgto", to, "msgtitle", "问候" + from, "msgtext", "你好 <b>朋友</b>"));
        var b = site.Admin();
        b.Get($"admin/usermsglist.aspx?uid={to}");
        Assert.Contains($"<td>{from}</td><td>{to}</td><td>问候{from}</td><td>你好 &lt;b&gt;朋友&lt;/b&gt;</td><td>否</td>", b.Html);
        // The recipient filter is cleared and the sender is searched with the read state set to 1,
        // which must hide this unread message; state 0 must show it.
        b.PostForm(F("txtUsername", "", "txtUsernameFrom", from, "drpIsBrowsered", "1", "btnSearch", "查询"));
        Assert.DoesNotContain("问候" + from, b.Html);
        b.PostForm(F("drpIsBrowsered", "0", "btnSearch", "查询"));
        Assert.Contains("问候" + from, b.Html);
        b.PostForm(F(b.RowField("问候" + from, "ChkSel"), "on", "btnDelete", "删除选中"));
        Assert.Contains("删除成功", b.Html);
        Assert.DoesNotContain("问候" + from, b.Html);
    }

    [Fact]
    public void Admin_handles_a_complaint_once_and_a_handled_complaint_is_closed()
    {
        string name = NewName(), loded = NewName();
        site.NewMember(loded);
        var member = site.NewMember(name);
        // The complaint page must exist before the member posts to it.
        UserLodStandIn();
        // The complaint needs a fresh captcha from the complaining member's own session.
        member.Post("userlod.aspx?act=lodmsg", F("username", loded, "msgtext", "他骂人 " + name, "chknum", member.Captcha()));
        var b = site.Admin();
        b.Get($"admin/userlodlist.aspx?uid={name}");
        string id = Regex.Match(b.Html, "userloddetail.aspx\\?id=(\\d+)").Groups[1].Value;
        Assert.Contains($"<td>{name}</td><td>{loded}</td>", b.Html);
        Assert.Contains("<td>未处理</td>", b.Html);

        b.Get($"admin/userloddetail.aspx?id={id}");
        Assert.Contains("他骂人 " + name, b.Html);
        // Saving the state the complaint already has (0) is refused. State 2 with a remark handles
        // it.
        b.PostForm(F("drpAuditState", "0", "btnPost", "处理"));
        Assert.Contains("请选择不同的处理状态", b.Html);
        b.PostForm(F("drpAuditState", "2", "txtRemarkAdd", "已警告被投诉人", "btnPost", "处理"));
        Assert.Contains("处理成功", b.Html);
        Assert.Contains("处理意见：已警告被投诉人", b.Html);
        b.Get($"admin/userloddetail.aspx?id={id}");
        // A handled complaint's detail page no longer offers the handle button, so it can be
        // handled only once.
        Assert.DoesNotContain("name=\"btnPost\"", b.Html);
        member.Get($"member_lodview.aspx?lodid={id}");
        // The complainant sees the admin's remark on his own view page.
        Assert.Contains("处理意见：已警告被投诉人<br>", member.Html);
        b.Get($"admin/userlodlist.aspx?uid={name}");
        Assert.Contains("<td>已处理</td>", b.Html);
    }

    /// <summary>
    /// userlod.aspx, the complaint form, is the public pages' markup (issue 8). Until it is in web/, this puts in the
    /// test site's copy a page that runs its code-behind (Minedor.UICode.UserLod), which takes the posted complaint.
    /// </summary>
    void UserLodStandIn()
    {
        // Both files live in the fixture's copy of the site, not in the source tree.
        string page = Path.Combine(site.WebRoot, "userlod.aspx"), control = Path.Combine(site.WebRoot, "template", "default", "userlod.ascx");
        // An existing page is left alone, so the files are written only on the first run against a
        // given site copy.
        if (File.Exists(page)) return;
        File.WriteAllText(page, "<%@ Page Language=\"C#\" Inherits=\"TransUI\" %>");
        // The control is written only if it is not already there, so an existing template is kept.
        if (!File.Exists(control)) File.WriteAllText(control, "<%@ Control Language=\"C#\" Inherits=\"Minedor.UICode.UserLod\" %>");
    }

    [Fact]
    public void Admin_deletes_a_members_favourite()
    {
        string name = NewName();
        var member = site.NewMember(name);
        // Question id 7 is used as it stands, with no check that such a question exists. The
        // favourite's title is escaped for the query string.
        member.Get("AjaxPor/userlogin.aspx?act=addfav&askid=7&title=" + Uri.EscapeDataString("收藏" + name) + "&objspan=s");
        Assert.Contains("添加成功", member.Html);
        var b = site.Admin();
        b.Get($"admin/userfavlist.aspx?uid={name}");
        // The admin list links the favourite back to its question page and shows its title.
        Assert.Contains($"href=\"../iaskdetail.aspx?id=7\" target=\"_blank\">收藏{name}</a>", b.Html);
        b.PostForm(F(b.RowField("收藏" + name, "ChkSel"), "on", "btnDelete", "删除选中"));
        Assert.Contains("删除成功", b.Html);
        Assert.DoesNotContain("收藏" + name, b.Html);
    }
}
