/*
 * Checks that the questions a member asked and answered are listed in their own centre and on the
 * public per-user pages. Anonymous questions are hidden from the public pages. It also covers
 * favourites: they are added through the AJAX endpoint, listed on the centre home and favourites
 * page, and removed with the checkbox delete.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Minedor.Tests;

/// <summary>My questions and answers, the public per-user lists, and favourites.</summary>
[Collection("site")]
public class MemberQuestionTests(SiteFixture site)
{
    /// <summary>Answers through mc/Default.aspx?act=answer with the captcha.</summary>
    static void Answer(Browser b, string id, string text) =>
        b.Post("mc/Default.aspx?act=answer", new Dictionary<string, string>
        {
            ["answertext"] = text, ["reftext"] = "", ["iaskid"] = id, ["chknum"] = b.Captcha(),
        });

    [Fact]
    public void Questions_and_answers_are_listed_for_the_member_and_publicly()
    {
        string asker = NewName("m"), answerer = NewName("m");
        var a = site.NewMember(asker);
        var b = site.NewMember(answerer);
        // Both titles carry the asker's name so they stand apart from other tests' questions.
        string title = "如何给" + asker + "的表加索引", secret = "匿名提问" + asker;
        string id = Ask(a, title);
        Ask(a, secret, anonymous: true);
        Answer(b, id, "用 CREATE INDEX 语句");
        // A successful answer through mc lands on message page 42.
        Assert.Contains("sysinfo.aspx?id=42", b.Url.ToString());

        a.Get("member_index.aspx?u=myask");
        Assert.Contains("src=\"member_myask.aspx\"", a.Html);
        a.Get("member_myask.aspx");
        Assert.Contains($"iaskdetail.aspx?id={id}", a.Html);
        Assert.Contains(title, a.Html);
        // The member's own list includes the anonymous question.
        Assert.Contains(secret, a.Html);
        b.Get("member_myanswer.aspx");
        Assert.Contains(title, b.Html);
        // The answerer's list names the asker of each question.
        Assert.Contains(asker, b.Html);
        a.Get("member_myanswer.aspx");
        Assert.Contains("您还没有回答过问题", a.Html);

        // the public lists leave out anonymous questions
        var c = site.NewBrowser();
        c.Get("userask.aspx?u=" + asker);
        Assert.Contains(title, c.Html);
        Assert.DoesNotContain(secret, c.Html);
        c.Get("useranswer.aspx?u=" + answerer);
        Assert.Contains(title, c.Html);
        // The asker answered nothing, so the title must not appear in their public answer list.
        c.Get("useranswer.aspx?u=" + asker);
        Assert.DoesNotContain(title, c.Html);
    }

    [Fact]
    public void Favourite_is_listed_in_the_centre_and_removed()
    {
        string name = NewName("m");
        var a = site.NewMember(name);
        string title = "收藏的问题" + name;
        string id = Ask(site.NewMember(NewName("m")), title);
        // The title is URL-escaped because it holds Chinese text.
        a.Get($"AjaxPor/userlogin.aspx?act=addfav&askid={id}&title={Uri.EscapeDataString(title)}&objspan=fav");
        Assert.Contains("添加成功", a.Html);

        a.Get("member_userindex.aspx");
        Assert.Contains($"href=\"iaskdetail.aspx?id={id}\"", a.Html);
        Assert.Contains(title, a.Html);
        a.Get("member_userfav.aspx");
        Assert.Contains(title, a.Html);
        // With nothing ticked, the delete only warns and the favourite stays.
        a.PostForm(new Dictionary<string, string> { ["btn_del"] = "删除选中" });
        Assert.Contains("没有选中要删除的项", a.Html);
        Assert.Contains(title, a.Html);
        string box = Regex.Match(a.Html, "name=\"([^\"]*chksell)\"").Groups[1].Value;
        a.PostForm(new Dictionary<string, string> { [box] = "on", ["btn_del"] = "删除选中" });
        Assert.Contains("删除1条信息成功", a.Html);
        Assert.DoesNotContain(title, a.Html);
        // Once deleted from the list, it is gone from the centre home too.
        a.Get("member_userindex.aspx");
        Assert.DoesNotContain(title, a.Html);
    }
}
