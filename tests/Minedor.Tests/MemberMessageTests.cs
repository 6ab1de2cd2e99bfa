/*
 * Checks private messages and complaints between members on the running site, each test
 * registering fresh members through the shared site fixture. Messages are sent through the member
 * send form or through the box on the public profile that posts to mc/Default.aspx. They are then
 * followed through the sender's sent box and the recipient's inbox, view page and delete.
 * Complaints go through userlod.aspx with the captcha value the browser reads. The accused member
 * replies to the complaint and the accuser then withdraws it. Third members are used to check that
 * neither a message nor a complaint shows to anyone else.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Minedor.Tests;

/// <summary>Private messages between members, and complaints against a member.</summary>
[Collection("site")]
public class MemberMessageTests(SiteFixture site)
{
    /// <summary>
    /// Builds the send form's fields together with its send button, so each call posts one message
    /// attempt.
    /// </summary>
    static Dictionary<string, string> Msg(string to, string title, string content) => new()
    {
        ["txtmailto"] = to, ["txt_title"] = title, ["txt_content"] = content, ["btn_post"] = "发送",
    };

    [Fact]
    public void Message_is_unread_in_the_inbox_then_read_and_deleted()
    {
        string from = NewName("m"), to = NewName("m");
        var a = site.NewMember(from);
        var b = site.NewMember(to);
        a.PostBack("Member_sendmsg.aspx?name=" + to, Msg(to, "你好" + to, "周末一起爬山"));
        Assert.Contains("消息已发送成功", a.Html);
        a.Get("Member_msgsend.aspx");
        Assert.Contains("你好" + to, a.Html);

        b.Get("member_index.aspx");
        // The member index shows the unread count next to the inbox until the message is viewed.
        Assert.Contains("收件箱(1)", b.Html);
        b.Get("member_msgresived.aspx");
        Assert.Contains("你好" + to, b.Html);
        Assert.Contains("<b>未读</b>", b.Html);
        // Takes the id of the first message link in the inbox, which is the only message this new
        // member has.
        string id = Regex.Match(b.Html, @"member_msgview\.aspx\?msgid=(\d+)").Groups[1].Value;

        string third = NewName("m");
        var c = site.NewMember(third);
        // The third member's view attempt must neither show the text nor change the unread mark
        // the recipient sees next.
        c.Get("member_msgview.aspx?msgid=" + id);
        Assert.DoesNotContain("周末一起爬山", c.Html);   // a third member can't read it, nor mark it read
        b.Get("member_msgresived.aspx");
        Assert.Contains("<b>未读</b>", b.Html);

        b.Get("member_msgview.aspx?msgid=" + id);
        Assert.Contains("周末一起爬山", b.Html);
        Assert.Contains($"Member_sendmsg.aspx?name={from}", b.Html);
        b.Get("member_msgresived.aspx");
        Assert.DoesNotContain("未读", b.Html);
        b.Get("member_index.aspx");
        Assert.DoesNotContain("收件箱(", b.Html);

        b.Get("member_msgresived.aspx");
        b.PostForm(new Dictionary<string, string> { ["btn_del"] = "删除选中" });
        Assert.Contains("没有选中要删除的项", b.Html);
        // The checkbox's generated name is found by its chksell suffix, since each list row
        // carries its own.
        string box = Regex.Match(b.Html, "name=\"([^\"]*chksell)\"").Groups[1].Value;
        b.PostForm(new Dictionary<string, string> { [box] = "on", ["btn_del"] = "删除选中" });
        Assert.Contains("删除1条信息成功", b.Html);
        Assert.DoesNotContain("你好" + to, b.Html);

        // the recipient typed in the form, not the one the link named
        a.PostBack("Member_sendmsg.aspx?name=" + to, Msg(third, "转给" + third, "改了收件人"));
        c.Get("member_msgresived.aspx");
        Assert.Contains("转给" + third, c.Html);
    }

    [Fact]
    public void Message_form_refuses_bad_recipients_and_empty_text()
    {
        string me = NewName("m"), other = NewName("m");
        site.NewMember(other);
        var a = site.NewMember(me);
        (string to, string title, string content, string error)[] cases =
        {
            ("", "t", "c", "请输入收信人"), ("nobody" + other, "t", "c", "该收信人不存在"), ("admin", "t", "c", "该收信人不存在"),
            (me, "t", "c", "不能给自己发送信件"), (other, "", "c", "内容和标题不能为空"), (other, "t", "", "内容和标题不能为空"),
        };
        foreach (var c in cases)
        {
            a.PostBack("Member_sendmsg.aspx", Msg(c.to, c.title, c.content));
            Assert.Contains(c.error, a.Html);
        }
        a.Get("Member_msgsend.aspx");
        // None of the refused attempts was stored, so the sender's sent box is empty.
        Assert.Contains("没有消息", a.Html);
    }

    [Fact]
    public void Send_box_of_the_public_profile_posts_to_mc()
    {
        string from = NewName("m"), to = NewName("m");
        var b = site.NewMember(to);
        var a = site.NewMember(from);
        a.Get("userinfo.aspx?u=" + to);
        Assert.Contains("action=\"mc/Default.aspx?act=sendmsg\"", a.Html);
        Assert.Contains($"value=\"{to}\" name=\"msgto\"", a.Html);

        // Text of only a space is refused with message page 44, and a message to oneself with page
        // 47.
        a.Post("mc/Default.aspx?act=sendmsg", new Dictionary<string, string> { ["msgtext"] = " ", ["msgto"] = to });
        Assert.Contains("sysinfo.aspx?id=44", a.Url.ToString());
        a.Post("mc/Default.aspx?act=sendmsg", new Dictionary<string, string> { ["msgtext"] = "hi", ["msgto"] = from });
        Assert.Contains("sysinfo.aspx?id=47", a.Url.ToString());
        a.Post("mc/Default.aspx?act=sendmsg", new Dictionary<string, string> { ["msgtext"] = "我想请教一个关于数据库索引设计的问题，能否指点一下", ["msgto"] = to });
        Assert.Contains("sysinfo.aspx?id=45", a.Url.ToString());
        // A second message to the same member right after the first goes to page 43 and is not
        // delivered, as the inbox check below confirms.
        a.Post("mc/Default.aspx?act=sendmsg", new Dictionary<string, string> { ["msgtext"] = "again", ["msgto"] = to });
        Assert.Contains("sysinfo.aspx?id=43", a.Url.ToString());

        b.Get("member_msgresived.aspx");
        Assert.Contains(">我想请教一个关于数据库索引设计的问题，能</a>", b.Html);   // the title is the first 20 characters
        Assert.DoesNotContain("again", b.Html);
    }

    /// <summary>
    /// Builds the complaint form's fields, with the captcha answer in chknum.
    /// </summary>
    static Dictionary<string, string> Lod(string user, string text, string code) => new()
    {
        ["username"] = user, ["msgtext"] = text, ["chknum"] = code,
    };

    [Fact]
    public void Complaint_is_seen_answered_and_withdrawn()
    {
        string accuser = NewName("m"), accused = NewName("m");
        var b = site.NewMember(accused);
        var a = site.NewMember(accuser);
        a.Get("userlod.aspx?user=" + accused);
        Assert.Contains($"value=\"{accused}\"", a.Html);
        a.Post("userlod.aspx?act=lodmsg", Lod(accused, "在问题12345的回答里发广告链接", a.Captcha()));
        Assert.Contains("投诉已发出", a.Html);

        b.Get("Member_lodresived.aspx");
        // The received complaints list shows the first 10 characters of the reason together with
        // the accuser's name.
        Assert.Contains("在问题12345的回答里发广告链接".Substring(0, 10), b.Html);
        Assert.Contains(accuser, b.Html);
        Assert.Contains("未处理", b.Html);
        string id = Regex.Match(b.Html, @"member_lodview\.aspx\?lodid=(\d+)").Groups[1].Value;
        b.Get("member_lodsend.aspx");
        // The complaint is not in the accused member's own sent list.
        Assert.DoesNotContain("lodid=" + id + "\"", b.Html);

        var c = site.NewMember(NewName("m"));
        c.Get("member_lodview.aspx?lodid=" + id);
        Assert.DoesNotContain("发广告链接", c.Html);   // nobody else sees it
        b.PostBack("member_lodview.aspx?lodid=" + id, new Dictionary<string, string> { ["txtReply"] = "那是正常的参考链接", ["Button1"] = "回复" });
        Assert.Contains("被投诉人已回复", b.Html);

        a.Get("member_lodsend.aspx");
        Assert.Contains("被投诉人已回复", a.Html);
        a.Get("member_lodview.aspx?lodid=" + id);
        Assert.Contains("那是正常的参考链接", a.Html);
        // Withdrawal is done by the accuser on the same view page, and the new status shows to
        // both sides.
        a.PostForm(new Dictionary<string, string> { ["Button2"] = "撤消投诉" });
        Assert.Contains("已撤消", a.Html);
        b.Get("Member_lodresived.aspx");
        Assert.Contains("已撤消", b.Html);
    }

    [Fact]
    public void Complaint_form_refuses_bad_input()
    {
        string me = NewName("m"), other = NewName("m");
        site.NewMember(other);
        var a = site.NewMember(me);
        a.Get("userlod.aspx");
        a.Post("userlod.aspx?act=lodmsg", Lod(other, " ", a.Captcha()));
        Assert.Contains("投诉原因不能为空", a.Html);
        // Empty, administrator, own and unregistered names all get the same user-does-not-exist
        // message.
        foreach (var user in new[] { "", "admin", me, "nob" + other.Substring(1, 5) })
        {
            a.Post("userlod.aspx?act=lodmsg", Lod(user, "理由", a.Captcha()));
            Assert.Contains("该用户不存在", a.Html);
        }
        string code = a.Captcha();
        // Sends a code sure to differ from the current captcha: 1111 when the captcha is 0000,
        // otherwise 0000.
        a.Post("userlod.aspx?act=lodmsg", Lod(other, "理由", code == "0000" ? "1111" : "0000"));
        Assert.Contains("验证码错误", a.Html);
        a.Post("userlod.aspx?act=lodmsg", Lod(other, "理由", a.Captcha()));
        Assert.Contains("投诉已发出", a.Html);
        // A second complaint by the same member against the same member is refused.
        a.Post("userlod.aspx?act=lodmsg", Lod(other, "理由", a.Captcha()));
        Assert.Contains("您已投诉过", a.Html);
    }
}
